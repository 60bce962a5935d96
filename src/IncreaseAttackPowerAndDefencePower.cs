/// <summary>
/// Attack power +Moderator, defence +Moderator2.
/// </summary>
public class IncreaseAttackPowerAndDefencePower : MonsterSkill {
	public override float AdjustAttackPower(float attackPower_) {
		return attackPower_ * (1 + mod);
	}
	
	public override float AdjustDefencePower(float defencePower) {
		return defencePower * (1 + mod2);
	}
}
