/// <summary>
/// Attack power +Moderator, avoid chance +Moderator2 (1/10000).
/// </summary>
public class IncreaseAttackPowerAndAvoidPercent : MonsterSkill {
	public override float AdjustAttackPower(float attackPower_) {
		return attackPower_ * (1 + mod);
	}
	
	public override float AdjustAvoidRate(float avoidRate) {
		return avoidRate + info.Moderator2;
	}
}
