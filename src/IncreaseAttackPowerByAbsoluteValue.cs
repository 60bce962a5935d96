/// <summary>
/// Attack power + Moderator (flat).
/// </summary>
public class IncreaseAttackPowerByAbsoluteValue : MonsterSkill {
	public override float AdjustAttackPower(float attackPower_) {
		return attackPower_ + info.Moderator;
	}
}
