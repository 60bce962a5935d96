/// <summary>
/// Raises the attack power of the monster and its allies by Moderator.
/// </summary>
public class IncreaseColleagueAttackPowerByPercent : MonsterSkill {
	public override float AdjustAttackPower(float attackPower_) {
		return attackPower_ * (1 + mod);
	}
	
	public override void DoSomething() {
		if (isUserSkill) {
			cloneBuff(true, SkillDetail.IncreaseColleagueAttackPowerByPercent, true);
		}
	}
}
