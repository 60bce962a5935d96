/// <summary>
/// Multiplies the attack power by Moderator.
/// </summary>
public class AttackPowerMuliply : MonsterSkill {
	public override float AdjustAttackPower(float attackPower_) {
		return attackPower_ * mod;
	}
}
