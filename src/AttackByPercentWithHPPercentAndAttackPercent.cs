/// <summary>
/// Attacks with Moderator of its max HP plus Moderator2 of its attack power.
/// </summary>
public class AttackByPercentWithHPPercentAndAttackPercent : MonsterSkill {
	public override float AdjustAttackPower(float attackPower_) {
		return sideHP(isUserSkill, partySlot, true) * mod + attackPower_ * mod2;
	}
}
