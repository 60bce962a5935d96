/// <summary>
/// At turn end, slows the first-attack ring by Moderator from the next turn on.
/// </summary>
public class DecreaseFirstAttackSelectRingSpeedByPercent : MonsterSkill {
	public override float AdjustFirstAttackSelectCoinSpeed(float time) {
		return time * (1 + mod);
	}
	
	public override float userTurnOver(out int userSlot) {
		BattleBuffManager.Instance.setBuffSkill(true, 0, SkillID, this);
		return base.userTurnOver(out userSlot);
	}
}
