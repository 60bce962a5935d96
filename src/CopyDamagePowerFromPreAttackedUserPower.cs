using UnityEngine;

/// <summary>
/// Adds Moderator of the damage of its side's previous hit; the factory makes the attack ignore defence.
/// </summary>
public class CopyDamagePowerFromPreAttackedUserPower : MonsterSkill {
	protected override float extraDamage(float power) {
		BattleBuffManager bbm = BattleBuffManager.Instance;
		return Mathf.Max(0f, isUserSkill ? bbm.lastestUserAttackDamage : bbm.lastestEnemyAttackDamage) * mod;
	}
}
