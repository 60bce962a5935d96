/// <summary>
/// Adds Moderator of the target's current HP to the attack; the factory makes the whole attack ignore defence.
/// </summary>
public class HPPercentReduce : MonsterSkill {
	protected override float extraDamage(float power) {
		return sideHP(!isUserSkill, targetSlot, false) * mod;
	}
}
