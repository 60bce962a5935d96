/// <summary>
/// Defence +Moderator, avoid chance +Moderator2 (1/10000).
/// </summary>
public class IncreaseDefencePowerAndAvoidPercent : MonsterSkill {
	public override float AdjustDefencePower(float defencePower) {
		return defencePower * (1 + mod);
	}
	
	public override float AdjustAvoidRate(float avoidRate) {
		return avoidRate + info.Moderator2;
	}
}
