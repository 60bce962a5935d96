/// <summary>
/// Attack power +Moderator, max HP +Moderator2.
/// </summary>
public class IncreaseAttackPowerAndMaxHP : MonsterSkill {
	public override float AdjustAttackPower(float attackPower_) {
		return attackPower_ * (1 + mod);
	}
	
	public override float AdjustMaxHP(float maxHP) {
		return maxHP * (1 + mod2);
	}
}
