/// <summary>
/// Damage taken -Moderator.
/// </summary>
public class DamageDecrease : MonsterSkill {
	public override float AdjustTotalDamagePower(float damage) {
		return damage * (1 - mod);
	}
}
