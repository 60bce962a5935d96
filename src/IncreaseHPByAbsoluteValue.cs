/// <summary>
/// Max HP + Moderator (flat).
/// </summary>
public class IncreaseHPByAbsoluteValue : MonsterSkill {
	public override float AdjustMaxHP(float maxHP) {
		return maxHP + info.Moderator;
	}
}
