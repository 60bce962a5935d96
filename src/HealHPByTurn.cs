/// <summary>
/// Heals the monster itself by Moderator of its max HP at turn end.
/// </summary>
public class HealHPByTurn : MonsterSkill {
	protected override float healPower(float maxHP) {
		return maxHP * mod;
	}
}
