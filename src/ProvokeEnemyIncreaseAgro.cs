/// <summary>
/// Draws the enemy's next attack onto this monster.
/// </summary>
public class ProvokeEnemyIncreaseAgro : MonsterSkill {
	public override void DoSomething() {
		if (isUserSkill) {
			BattleBuffManager.Instance.isEnemyProvoked = true;
			BattleBuffManager.Instance.provokeUserMonsterPartySlot = partySlot;
		}
	}
}
