/// <summary>
/// Cuts the damage taken by Moderator.
/// </summary>
public class ReduceDamageByPercent : MonsterSkill {
	public override float AdjustTotalDamagePower(float damage) {
		return damage * (1 - mod);
	}
}
