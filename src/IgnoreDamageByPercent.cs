/// <summary>
/// Ignores Moderator of the damage taken.
/// </summary>
public class IgnoreDamageByPercent : MonsterSkill {
	public override float AdjustTotalDamagePower(float damage) {
		return damage * (1 - mod);
	}
}
