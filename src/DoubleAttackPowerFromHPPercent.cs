/// <summary>
/// Below Moderator of its max HP the monster attacks with Moderator2 times the power.
/// </summary>
public class DoubleAttackPowerFromHPPercent : MonsterSkill {
	public override float AdjustAttackPower(float attackPower_) {
		float maxHP = sideHP(isUserSkill, partySlot, true);
		return maxHP > 0 && sideHP(isUserSkill, partySlot, false) < maxHP * mod ? attackPower_ * mod2 : attackPower_;
	}
}
