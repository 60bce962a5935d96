/// <summary>
/// Attacks with Moderator of the attack power; the enemy's use hits the whole party.
/// </summary>
public class MassAttackByPercent : MonsterSkill {
	public override float AdjustAttackPower(float attackPower_) {
		return attackPower_ * mod;
	}
	
	public override void DoSomething() {
		if (!isUserSkill) {
			BattleBuffManager.Instance.setEnemyEntireAttack();
		}
	}
}
