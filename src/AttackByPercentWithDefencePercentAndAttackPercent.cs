/// <summary>
/// Attacks with Moderator of its defence plus Moderator2 of its attack power.
/// </summary>
public class AttackByPercentWithDefencePercentAndAttackPercent : MonsterSkill {
	public override float AdjustAttackPower(float attackPower_) {
		float def = isUserSkill ? UserManager.Instance.getUserPartyMonsterEntireDefencePower(partySlot) : BattleBuffManager.Instance.totalAdjustedDamageWhenEnemyDefence(tower.Def);
		return def * mod + attackPower_ * mod2;
	}
}
