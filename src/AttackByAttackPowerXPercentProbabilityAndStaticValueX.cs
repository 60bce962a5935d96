/// <summary>
/// Attacks with Moderator of the attack power plus Moderator2 (flat).
/// </summary>
public class AttackByAttackPowerXPercentProbabilityAndStaticValueX : MonsterSkill {
	public override float AdjustAttackPower(float attackPower_) {
		return attackPower_ * mod + info.Moderator2;
	}
}
