/// <summary>
/// Raises the critical chance of the attack by Moderator (1/10000).
/// </summary>
public class IncreaseCriticalProb : MonsterSkill {
	public override float AdjustCriticalDamageRate(float criticalRate) {
		return criticalRate + info.Moderator;
	}
}
