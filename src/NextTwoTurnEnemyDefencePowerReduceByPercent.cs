/// <summary>
/// Cuts the opponent's defence by Moderator (for Moderator2 turns, see lifeCycle).
/// </summary>
public class NextTwoTurnEnemyDefencePowerReduceByPercent : MonsterSkill {
	public override float AdjustDefencePower(float defencePower) {
		return defencePower * (1 - mod);
	}
	
	public override void DoSomething() {
		cloneBuff(!isUserSkill, SkillDetail.NextTwoTurnEnemyDefencePowerReduceByPercent, false);
	}
}
