/// <summary>
/// Once fired in defence, the attacker's attack power stays cut by Moderator for the rest of the fight.
/// </summary>
public class PermanentlyOppenentAttackPowerReduceByPercent : MonsterSkill {
	public override float AdjustReduceOppenentAttackPower(int attackMonAlignment, float attackPower_) {
		return attackPower_ * (1 - mod);
	}
	
	public override void DoSomething() {
		if (!isUserSkill) {
			BattleBuffManager.Instance.setBuffSkill(false, 0, SkillID, this);
			return;
		}
		for (int i = 0; i < 3; i++) {
			BattleBuffManager.Instance.setBuffSkill(true, i, SkillID, this);
		}
	}
}
