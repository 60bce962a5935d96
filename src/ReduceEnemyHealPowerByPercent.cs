/// <summary>
/// Hands the opponent a clone that cuts its healing by Moderator.
/// </summary>
public class ReduceEnemyHealPowerByPercent : MonsterSkill {
	public override void DoSomething() {
		cloneBuff(!isUserSkill, SkillDetail.ReduceEnemyHealPowerByPercentEffectClone, false);
	}
}
