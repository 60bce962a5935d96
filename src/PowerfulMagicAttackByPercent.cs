/// <summary>
/// A magic attack of Moderator times the attack power.
/// </summary>
public class PowerfulMagicAttackByPercent : MonsterSkill {
	public override float AdjustAttackPower(float attackPower_) {
		return attackPower_ * mod;
	}
}
