/// <summary>
/// Critical damage taken -Moderator.
/// </summary>
public class CriticalDamageDecrease : MonsterSkill {
	public override float AdjustCriticalDamagePowerWhenDefence(float damage) {
		return damage * (1 - mod);
	}
}
