/// <summary>
/// Cuts critical damage taken by Moderator.
/// </summary>
public class ReduceCriticalDamage : MonsterSkill {
	public override float AdjustCriticalDamagePowerWhenDefence(float damage) {
		return damage * (1 - mod);
	}
}
