/// <summary>
/// Attack power +Moderator, critical chance +Moderator2 (1/10000).
/// </summary>
public class IncreaseAttackPowerAndCriticalPercent : MonsterSkill {
	public override float AdjustAttackPower(float attackPower_) {
		return attackPower_ * (1 + mod);
	}
	
	public override float AdjustCriticalDamageRate(float criticalRate) {
		return criticalRate + info.Moderator2;
	}
}
