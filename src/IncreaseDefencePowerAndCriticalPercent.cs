/// <summary>
/// Defence +Moderator, critical chance +Moderator2 (1/10000).
/// </summary>
public class IncreaseDefencePowerAndCriticalPercent : MonsterSkill {
	public override float AdjustDefencePower(float defencePower) {
		return defencePower * (1 + mod);
	}
	
	public override float AdjustCriticalDamageRate(float criticalRate) {
		return criticalRate + info.Moderator2;
	}
}
