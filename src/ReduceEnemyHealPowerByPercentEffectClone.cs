/// <summary>
/// The clone ReduceEnemyHealPowerByPercent leaves with the opponent: its healing is cut by Moderator of the original row.
/// </summary>
public class ReduceEnemyHealPowerByPercentEffectClone : MonsterSkill {
	public override float AdjustHPRecovery(float recovery) {
		return recovery * (1 - mod);
	}
}
