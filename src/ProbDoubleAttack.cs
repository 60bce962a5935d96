/// <summary>
/// Attacks a second time this turn (the battle repeats the attack when the accel flag is set).
/// </summary>
public class ProbDoubleAttack : MonsterSkill {
	public override void DoSomething() {
		BattleBuffManager bbm = BattleBuffManager.Instance;
		if (!isUserSkill) {
			bbm.isEnemyAccel = true;
		} else if (partySlot == 0) {
			bbm.isUserSlot0Accel = true;
		} else if (partySlot == 1) {
			bbm.isUserSlot1Accel = true;
		} else if (partySlot == 2) {
			bbm.isUserSlot2Accel = true;
		}
	}
}
