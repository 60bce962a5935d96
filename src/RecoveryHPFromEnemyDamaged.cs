/// <summary>
/// Drains HP from the damage dealt (the battle applies Moderator of the damage itself).
/// </summary>
public class RecoveryHPFromEnemyDamaged : MonsterSkill {
}
