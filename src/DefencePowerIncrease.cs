/// <summary>
/// Defence +Moderator.
/// </summary>
public class DefencePowerIncrease : MonsterSkill {
	public override float AdjustDefencePower(float defencePower) {
		return defencePower * (1 + mod);
	}
}
