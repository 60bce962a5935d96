/// <summary>
/// Defends with its defence raised by Moderator plus Moderator2 (flat).
/// </summary>
public class DefenceByDefencePowerXPercentProbabilityAndStaticValueX : MonsterSkill {
	public override float AdjustDefencePower(float defencePower) {
		return defencePower * (1 + mod) + info.Moderator2;
	}
}
