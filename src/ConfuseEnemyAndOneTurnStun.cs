/// <summary>
/// Stuns the opponent for the rest of the turn: the enemy, or the party monster the enemy hits.
/// </summary>
public class ConfuseEnemyAndOneTurnStun : MonsterSkill {
	public override void DoSomething() {
		if (isUserSkill) {
			BattleBuffManager.Instance.setEnemyStunned();
		}
	}
	
	public override void enemyAttack(int defenceUserMonSlot) {
		base.enemyAttack(defenceUserMonSlot);
		BattleBuffManager.Instance.setUserStunned(defenceUserMonSlot);
	}
}
