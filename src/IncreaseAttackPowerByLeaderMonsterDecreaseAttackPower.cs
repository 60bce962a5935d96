/// <summary>
/// Attack power +Moderator, while the clone it leaves on the leader cuts the leader's by Moderator2.
/// </summary>
public class IncreaseAttackPowerByLeaderMonsterDecreaseAttackPower : MonsterSkill {
	public override float AdjustAttackPower(float attackPower_) {
		return isClone ? attackPower_ * (1 - mod2) : attackPower_ * (1 + mod);
	}
	
	public override void DoSomething() {
		if (isUserSkill) {
			BattleBuffManager.Instance.setBuffSkillClone(true, 0, SkillID, SkillDetail.IncreaseAttackPowerByLeaderMonsterDecreaseAttackPower, 0);
		}
	}
}
