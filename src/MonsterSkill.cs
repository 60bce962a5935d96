using UnityEngine;

/// <summary>
/// One battle skill: a row of the skill table (SkillID) acting for the party (partySlot 0 to 2) or the
/// enemy. The same object serves three uses:
/// - a fired skill: isActivated rolls Condition1 (in 1/10000), then userAttack / enemyAttack,
///   userDefence / enemyDefence or userTurnOver / enemyTurnOver resolve the hit or the heal, and the
///   skill's own Adjust* methods apply to that one action;
/// - a buff in a BattleBuffManager dictionary (passive rows, clones): the Adjust* methods change the
///   stats of the side owning the dictionary;
/// - the plain attack and defence (SkillID 0): every Adjust* is the identity.
/// Moderators are in 1/10000 unless the skill adds a flat value.
/// </summary>
public class MonsterSkill : MonoBehaviour {
	/// <summary>
	/// Values of the table's Condition2.
	/// </summary>
	public enum SkillActivateMoment {
		Attack = 1,
		Defence = 2,
		TurnEnd = 3,
	}
	
	const int CRITICAL_RATE = 1000;		// base critical chance, 1/10000
	const int AVOID_RATE = 500;			// base avoid chance, 1/10000
	const float CRITICAL_POWER = 1.5f;
	
	public SkillDetail skillDetail;
	public int SkillID;
	public string skillStatus;
	public SkillActivateMoment skillActivateMoment;
	public bool ignoreDefence;
	public bool isUserSkill;
	public int partySlot;
	/// <summary>
	/// Turns a clone is meant to last (Moderator2 of its row). The battle gives skills no turn
	/// hook, so clones last until the buffs are cleared (the next fight for the enemy's list, the
	/// end of the battle for the party's).
	/// </summary>
	public int lifeCycle;
	
	public Monster mInfo;
	public Tower tower;
	public bool isFirstAttack;
	public float attackPower;
	/// <summary>
	/// Damage added to attackPower that no defence reduces.
	/// </summary>
	public float attackPowerDefenceIgnore;
	public bool isCritical;
	/// <summary>
	/// Party slot hit by the enemy's current attack.
	/// </summary>
	protected int targetSlot;
	
	protected SkillTableManager.SkillTableInfo info { get { return SkillTableManager.Instance[SkillID]; } }
	protected float mod { get { return info.Moderator / 10000f; } }
	protected float mod2 { get { return info.Moderator2 / 10000f; } }
	protected bool isClone { get { return skillStatus != null && skillStatus.StartsWith("CLONE"); } }
	
	/// <summary>
	/// A passive row is a standing buff and never fires as an action.
	/// </summary>
	public bool isActivated() {
		SkillTableManager.SkillTableInfo row = info;
		return row.Passive != 1 && roll(row.Condition1);
	}
	
	/// <summary>
	/// Readies the plain attack or defence of a party slot (mInfo set) or of the enemy (slot -1).
	/// </summary>
	public void init(Monster _mInfo, Tower _tower, bool _isFirstAttack, int _partySlot) {
		init(_mInfo, _tower, 0, _isFirstAttack, _partySlot >= 0, _partySlot);
	}
	
	/// <summary>
	/// Readies a skill that fired. An enemy attack skill takes its effect here (the caller never
	/// calls DoSomething for the enemy); the party's attack skills get DoSomething from the caller.
	/// </summary>
	public void init(Monster _mInfo, Tower _tower, int _skillID, bool _isFirstAttack, bool _isUserSkill, int _partySlot) {
		mInfo = _mInfo;
		tower = _tower;
		SkillID = _skillID;
		isFirstAttack = _isFirstAttack;
		isUserSkill = _isUserSkill;
		partySlot = _partySlot;
		attackPower = 0;
		attackPowerDefenceIgnore = 0;
		isCritical = false;
		if (!isUserSkill && SkillID > 0) {
			DoSomething();
		}
	}
	
	/// <summary>
	/// The skill's effect on the battle state when it fires (stun, provoke, buffs it hands out).
	/// </summary>
	public virtual void DoSomething() {
	}
	
	public virtual void userAttack() {
		isUserSkill = true;
		attackPower = AdjustAttackPower(UserManager.Instance.getUserPartyMonsterEntireAttackPower(partySlot));
		isCritical = roll(AdjustCriticalDamageRate(CRITICAL_RATE + BattleBuffManager.Instance.totalAdjustedCriticalRateWhenUserAttack(partySlot)));
		attackPowerDefenceIgnore = extraDamage(attackPower);
	}
	
	public virtual void enemyAttack(int defenceUserMonSlot) {
		isUserSkill = false;
		targetSlot = defenceUserMonSlot;
		float power = tower.Atk - tower.Atk * FormationBonusFactoryManager.Instance.totalOPP_ATK_DOWN / 10000f;
		power = BattleBuffManager.Instance.totalAdjustedDamageWhenEnemyAttack(power);
		power = BattleBuffManager.Instance.totalAdjustReduceEnemyAttackPowerByUserSkill(defenceUserMonSlot, tower.Alignment, power);
		attackPower = AdjustAttackPower(power);
		isCritical = roll(AdjustCriticalDamageRate(CRITICAL_RATE + BattleBuffManager.Instance.totalAdjustedCriticalRateWhenEnemyAttack()));
		attackPowerDefenceIgnore = extraDamage(attackPower);
	}
	
	/// <summary>
	/// Damage the party slot takes from the enemy's attack skill.
	/// </summary>
	public virtual int userDefence(MonsterSkill enemyAttackSkill) {
		isUserSkill = true;
		BattleBuffManager bbm = BattleBuffManager.Instance;
		float def = AdjustDefencePower(UserManager.Instance.getUserPartyMonsterEntireDefencePower(partySlot));
		float damage = hit(enemyAttackSkill, def, bbm.totalAdjustedAvoidRateWhenUserDefence(partySlot, AVOID_RATE));
		damage = bbm.totalAdjustedCritialDamageWhenUserDefence(enemyAttackSkill.isCritical, partySlot, damage);
		damage = defended(enemyAttackSkill, bbm.totalAdjustTotalDamagePowerUser(partySlot, damage));
		return (int)damage;
	}
	
	/// <summary>
	/// Damage the enemy takes from the party's attack skill.
	/// </summary>
	public virtual float enemyDefence(MonsterSkill userAttackSkill, Tower _tower) {
		isUserSkill = false;
		tower = _tower;
		BattleBuffManager bbm = BattleBuffManager.Instance;
		float def = tower.Def - tower.Def * FormationBonusFactoryManager.Instance.totalOPP_DEF_DOWN / 10000f;
		def = bbm.totalAdjustedDamageWhenEnemyDefence(def);
		def = bbm.totalAdjustAlignmentDefencePlusPowerWhenEnemyDefence(userAttackSkill.mInfo == null ? 0 : (int)userAttackSkill.mInfo.Alignment, def);
		float damage = hit(userAttackSkill, AdjustDefencePower(def), bbm.totalAdjustedAvoidRateWhenEnemyDefence(AVOID_RATE));
		damage = bbm.totalAdjustedCritialDamageWhenEnemyDefence(userAttackSkill.isCritical, damage);
		return defended(userAttackSkill, bbm.totalAdjustTotalDamagePowerEnemy(damage));
	}
	
	/// <summary>
	/// HP the turn-end skill restores, and the party slot it goes to.
	/// </summary>
	public virtual float userTurnOver(out int userSlot) {
		isUserSkill = true;
		userSlot = partySlot;
		return healPower(UserManager.Instance.getUserPartyMonsterMaxHP(userSlot));
	}
	
	public virtual float enemyTurnOver() {
		return healPower(sideHP(false, -1, true));
	}
	
	/// <summary>
	/// Leader bonus over the slot's own stat, as the battle log shows it.
	/// </summary>
	public int getLeaderSkillAtkPower() {
		float stat = UserManager.Instance.getUserPartyMonsterAtkOnly(partySlot);
		return (int)(AdjustAttackPower(stat) - stat);
	}
	
	public int getLeaderSkillDefPower() {
		float stat = UserManager.Instance.getUserPartyMonsterDefOnly(partySlot);
		return (int)(AdjustDefencePower(stat) - stat);
	}
	
	public int getLeaderSkillHP() {
		float stat = UserManager.Instance.getUserPartyMonsterHPOnly(partySlot);
		return (int)(AdjustMaxHP(stat) - stat);
	}
	
	#region Adjust methods (identity here; each skill changes its own)
	
	public virtual float AdjustAttackPower(float attackPower_) { return attackPower_; }
	public virtual float AdjustDefencePower(float defencePower) { return defencePower; }
	public virtual float AdjustMaxHP(float maxHP) { return maxHP; }
	public virtual float AdjustHPRecovery(float recovery) { return recovery; }
	/// <summary>
	/// Avoid chance in 1/10000.
	/// </summary>
	public virtual float AdjustAvoidRate(float avoidRate) { return avoidRate; }
	/// <summary>
	/// Critical chance in 1/10000.
	/// </summary>
	public virtual float AdjustCriticalDamageRate(float criticalRate) { return criticalRate; }
	/// <summary>
	/// Critical damage taken.
	/// </summary>
	public virtual float AdjustCriticalDamagePowerWhenDefence(float damage) { return damage; }
	/// <summary>
	/// Damage taken by the side owning the buff.
	/// </summary>
	public virtual float AdjustTotalDamagePower(float damage) { return damage; }
	/// <summary>
	/// Attack power of the opponent attacking the side owning the buff.
	/// </summary>
	public virtual float AdjustReduceOppenentAttackPower(int attackMonAlignment, float attackPower_) { return attackPower_; }
	public virtual float AdjustAlignmentAttackPlusPower(int defenceMonAlignment, float attackPower_) { return attackPower_; }
	public virtual float AdjustAlignmentDefencePlusPower(int attackMonAlignment, float defencePower) { return defencePower; }
	/// <summary>
	/// Duration of the first-attack ring's sweep: longer is slower.
	/// </summary>
	public virtual float AdjustFirstAttackSelectCoinSpeed(float time) { return time; }
	
	#endregion
	
	/// <summary>
	/// Damage that ignores defence, added to an attack of the given power.
	/// </summary>
	protected virtual float extraDamage(float power) {
		return 0;
	}
	
	/// <summary>
	/// HP a turn-end heal restores to a monster with the given max HP.
	/// </summary>
	protected virtual float healPower(float maxHP) {
		return 0;
	}
	
	/// <summary>
	/// Current or max HP of a party slot (user) or of the enemy (its max less the formation's cut,
	/// as the battle caps it).
	/// </summary>
	protected float sideHP(bool user, int slot, bool max) {
		if (user) {
			return max ? UserManager.Instance.getUserPartyMonsterMaxHP(slot) : UserManager.Instance.getPartySlotMonsterCurrentHP(slot);
		}
		if (max) {
			return tower.Hp - tower.Hp * FormationBonusFactoryManager.Instance.totalOPP_HP_DOWN / 10000;
		}
		return PWManager.Instance.pwm.popupBattleMonster.GetComponent<popupBattleMonster>().getSelectedFloorInfoMonsterCurrentHP();
	}
	
	/// <summary>
	/// Hands a copy of a skill effect to one side: the enemy's list, or the party slots (all, or all
	/// but the caster's own).
	/// </summary>
	protected void cloneBuff(bool toUser, SkillDetail detail, bool otherSlotsOnly) {
		if (!toUser) {
			BattleBuffManager.Instance.setBuffSkillClone(false, 0, SkillID, detail, (int)info.Moderator2);
			return;
		}
		for (int i = 0; i < 3; i++) {
			if (!otherSlotsOnly || i != partySlot) {
				BattleBuffManager.Instance.setBuffSkillClone(true, i, SkillID, detail, (int)info.Moderator2);
			}
		}
	}
	
	/// <summary>
	/// Raw damage of an attack against a defence: nothing when avoided, half again on a critical.
	/// </summary>
	float hit(MonsterSkill attack, float def, float avoidRate) {
		if (roll(AdjustAvoidRate(avoidRate))) {
			return 0;
		}
		float power = attack.attackPower * (attack.isCritical ? CRITICAL_POWER : 1f);
		return Mathf.Max(0f, power - (attack.ignoreDefence ? 0f : def)) + attack.attackPowerDefenceIgnore;
	}
	
	/// <summary>
	/// Applies this defence skill's own damage cuts, then its effect when it is a fired skill.
	/// </summary>
	float defended(MonsterSkill attack, float damage) {
		if (attack.isCritical) {
			damage = AdjustCriticalDamagePowerWhenDefence(damage);
		}
		damage = AdjustTotalDamagePower(damage);
		if (SkillID > 0) {
			DoSomething();
		}
		return damage;
	}
	
	protected static bool roll(float rate) {
		return Random.Range(0, 10000) < rate;
	}
}
