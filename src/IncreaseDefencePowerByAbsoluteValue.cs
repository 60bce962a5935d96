/// <summary>
/// Defence + Moderator (flat).
/// </summary>
public class IncreaseDefencePowerByAbsoluteValue : MonsterSkill {
	public override float AdjustDefencePower(float defencePower) {
		return defencePower + info.Moderator;
	}
}
