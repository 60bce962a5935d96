/// <summary>
/// An attack that ignores defence (the factory sets ignoreDefence).
/// </summary>
public class IgnoreEnemyDefencePowerAttack : MonsterSkill {
}
