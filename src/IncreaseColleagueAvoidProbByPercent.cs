/// <summary>
/// Raises the avoid chance of the monster and its allies by Moderator (1/10000).
/// </summary>
public class IncreaseColleagueAvoidProbByPercent : MonsterSkill {
	public override float AdjustAvoidRate(float avoidRate) {
		return avoidRate + info.Moderator;
	}
	
	public override void DoSomething() {
		if (isUserSkill) {
			cloneBuff(true, SkillDetail.IncreaseColleagueAvoidProbByPercent, true);
		}
	}
}
