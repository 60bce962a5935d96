/// <summary>
/// Adds Moderator of the attack power as damage no defence reduces.
/// </summary>
public class AddAttackDamageByPercent : MonsterSkill {
	protected override float extraDamage(float power) {
		return power * mod;
	}
}
