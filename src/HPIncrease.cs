/// <summary>
/// Max HP +Moderator.
/// </summary>
public class HPIncrease : MonsterSkill {
	public override float AdjustMaxHP(float maxHP) {
		return maxHP * (1 + mod);
	}
}
