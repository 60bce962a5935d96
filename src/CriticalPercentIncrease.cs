/// <summary>
/// Critical chance +Moderator (1/10000).
/// </summary>
public class CriticalPercentIncrease : MonsterSkill {
	public override float AdjustCriticalDamageRate(float criticalRate) {
		return criticalRate + info.Moderator;
	}
}
