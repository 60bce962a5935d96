/// <summary>
/// Attacks with Moderator of the attack power.
/// </summary>
public class AttackByAttackPowerXPercent : MonsterSkill {
	public override float AdjustAttackPower(float attackPower_) {
		return attackPower_ * mod;
	}
}
