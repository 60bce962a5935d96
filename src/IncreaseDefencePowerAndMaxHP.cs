/// <summary>
/// Defence +Moderator, max HP +Moderator2.
/// </summary>
public class IncreaseDefencePowerAndMaxHP : MonsterSkill {
	public override float AdjustDefencePower(float defencePower) {
		return defencePower * (1 + mod);
	}
	
	public override float AdjustMaxHP(float maxHP) {
		return maxHP * (1 + mod2);
	}
}
