/*
 * Keeps the buff skills active in a battle for the three user party slots and the enemy, each in a
 * dictionary keyed by skill ID, and answers stat queries by passing a base value through every
 * stored skill's matching Adjust method in turn. Skills enter through setBuffSkill, through
 * setBuffSkillClone, or by a merge from the public pre-stock dictionaries, and each replaces any
 * entry with the same key. At each turn over, only skills whose skill table row has Passive equal
 * to 1 survive. At battle end the enemy buffs are cleared, and the party buffs too if asked.
 * Separate public flags and reset methods hold battle state such as stun, acceleration,
 * provocation and the last attack values.
 */
using UnityEngine;
using System.Collections.Generic;

//전투 씬에서 유저 양측에 버프 스킬을 관리할 클래스 ( 지속시간 지정이 가능함) 
//전투를 마칠때 다시 clear 호출 
public class BattleBuffManager : MonoBehaviour {
	public enum BattleEventState{
		UserAttack,
		UserDefence,
		EnemyAttack,
		EnemyDefence,
		TurnOver,
	};
	
	/// <summary>
	/// Live buffs of user party slot 0, keyed by the ID passed to the setter, which need not equal
	/// the stored skill's SkillID. getLeaderMonsterBuffDict hands out this same dictionary, so
	/// outside changes to it affect every later query.
	/// </summary>
	Dictionary<int, MonsterSkill> partySlot0BuffDict = new Dictionary<int, MonsterSkill>();
	Dictionary<int, MonsterSkill> partySlot1BuffDict = new Dictionary<int, MonsterSkill>();
	Dictionary<int, MonsterSkill> partySlot2BuffDict = new Dictionary<int, MonsterSkill>();
	
	/// <summary>
	/// The enemy side has a single dictionary, and every enemy query and setter uses it whatever
	/// partySlot value is passed.
	/// </summary>
	Dictionary<int, MonsterSkill> enemyBuffDict = new Dictionary<int, MonsterSkill>();
	
	/// <summary>
	/// Public battle values written by other code; nothing in this class sets or resets them.
	/// </summary>
	public float lastestEnemyAttackDamage = 0;
	public int lastedEnemyAttackedUserSlot = 0;
	
	public bool isEnemyProvoked = false;
	/// <summary>
	/// Starts at 0, but setDefaultProvokedInfo resets it to -1, a value outside the valid slot
	/// range 0 to 2.
	/// </summary>
	public int provokeUserMonsterPartySlot = 0;
	
	/// <summary>
	/// Staging dictionaries filled by other code. Their entries reach the live buff dictionaries
	/// only when setBuffManagerPreStockSkillDict copies them over, and only
	/// clearBuffManagerPreStockSkillDict empties them.
	/// </summary>
	public Dictionary<int, MonsterSkill> partySlot0BuffPreStockDict = new Dictionary<int, MonsterSkill>();
	public Dictionary<int, MonsterSkill> partySlot1BuffPreStockDict = new Dictionary<int, MonsterSkill>();
	public Dictionary<int, MonsterSkill> partySlot2BuffPreStockDict = new Dictionary<int, MonsterSkill>();
	public Dictionary<int, MonsterSkill> enemyBuffPreStockDict = new Dictionary<int, MonsterSkill>();
	
	/// <summary>
	/// setUserStunned and setEnemyStunned set these to true, and setDefaultStunData resets all four
	/// together.
	/// </summary>
	public bool isUserStunnedSlot0 = false;
	public bool isUserStunnedSlot1 = false;
	public bool isUserStunnedSlot2 = false;
	public bool isEnemyStunned = false;
	
	/// <summary>
	/// Only setDefaultAccelData touches these here, clearing all four at once.
	/// </summary>
	public bool isUserSlot0Accel = false;
	public bool isUserSlot1Accel = false;
	public bool isUserSlot2Accel = false;
	public bool isEnemyAccel = false;
	
	/// <summary>
	/// Both start at -1, and setDefaultCopyCatInformation restores -1.
	/// </summary>
	public int lastestUserAttackSkillID = -1;
	public float lastestUserAttackDamage = -1.0f;
	
	public bool isEnemyEntireAttack = false;
	
	/// <summary>
	/// Returns the live dictionary itself, not a copy.
	/// </summary>
	public Dictionary<int, MonsterSkill> getEnemyBuffDict(){
		return enemyBuffDict;
	}
	
	public Dictionary<int, MonsterSkill>  getLeaderMonsterBuffDict(){
		return partySlot0BuffDict;
	}
	
	/// <summary>
	/// Checks keys through the static Instance but removes them from this object's own
	/// dictionaries; on the singleton it behaves like removeLeaderSkill.
	/// </summary>
	public void isAnyMonsterHasAlreadyHasLeaderSkillRemove(int leaderSkillID){
		if(Instance.partySlot0BuffDict.ContainsKey(leaderSkillID)){
			partySlot0BuffDict.Remove(leaderSkillID);
		}
		
		if(Instance.partySlot1BuffDict.ContainsKey(leaderSkillID)){
			partySlot1BuffDict.Remove(leaderSkillID);
		}
		
		if(Instance.partySlot2BuffDict.ContainsKey(leaderSkillID)){
			partySlot2BuffDict.Remove(leaderSkillID);
		}
	}
	
	/// <summary>
	/// Removes the key from all three party slots and leaves the enemy dictionary alone.
	/// Dictionary.Remove returns false on a missing key, so the ContainsKey checks only skip that
	/// call.
	/// </summary>
	public void removeLeaderSkill(int leaderSkillID){
		if(partySlot0BuffDict.ContainsKey(leaderSkillID)){
			partySlot0BuffDict.Remove(leaderSkillID);
		}
		
		if(partySlot1BuffDict.ContainsKey(leaderSkillID)){
			partySlot1BuffDict.Remove(leaderSkillID);
		}
		
		if(partySlot2BuffDict.ContainsKey(leaderSkillID)){
			partySlot2BuffDict.Remove(leaderSkillID);
		}
	}
	
    /// <summary>
    /// Builds a new skill object from the factory, with the skill detail as the type and addSkillID
    /// as the ID. It then tags the object with side, slot, life cycle and a status label made from
    /// addSkillID cast to SkillDetail. A user skill whose slot is outside 0 to 2 is created but
    /// stored nowhere.
    /// </summary>
    public void setBuffSkillClone(bool isUserSkill, int partySlot, int addSkillID , SkillDetail _skillDetail, int lifeCycle_){
        MonsterSkill skillObj = MonsterSkillFactoryManager.Instance.getSkillTypeClass((int)_skillDetail, addSkillID);
        skillObj.isUserSkill = isUserSkill;
        skillObj.partySlot = partySlot;
        skillObj.skillStatus = "CLONE : " + ((SkillDetail)addSkillID).ToString();
        skillObj.lifeCycle = lifeCycle_;
        
        if(!isUserSkill){
            // Remove comes before Add because Dictionary.Add throws on a duplicate key, so a
            // recast replaces the older entry.
            if(enemyBuffDict.ContainsKey(addSkillID)){
                enemyBuffDict.Remove(addSkillID);
            }
            enemyBuffDict.Add(addSkillID, skillObj);
        }else{
            if(partySlot == 0){
                if(partySlot0BuffDict.ContainsKey(addSkillID)){
                    partySlot0BuffDict.Remove(addSkillID);
                }
                partySlot0BuffDict.Add(addSkillID, skillObj);
            }else if(partySlot == 1){
                if(partySlot1BuffDict.ContainsKey(addSkillID)){
                    partySlot1BuffDict.Remove(addSkillID);
                }
                partySlot1BuffDict.Add(addSkillID, skillObj);
            }else if(partySlot == 2){
                if(partySlot2BuffDict.ContainsKey(addSkillID)){
                    partySlot2BuffDict.Remove(addSkillID);
                }
                partySlot2BuffDict.Add(addSkillID, skillObj);
            }
        }
    }
	
	/// <summary>
	/// Unlike setBuffSkillClone, the factory gets the passed skill's own skillDetail and SkillID
	/// while the key is addSkillID, so the key and the stored SkillID can differ. No life cycle or
	/// status label is set here.
	/// </summary>
	public void setBuffSkill(bool isUserSkill, int partySlot, int addSkillID, MonsterSkill _passiveSkill){
		MonsterSkill skillObj =  MonsterSkillFactoryManager.Instance.getSkillTypeClass((int)_passiveSkill.skillDetail, _passiveSkill.SkillID );
		skillObj.isUserSkill = isUserSkill;
		skillObj.partySlot = partySlot;
		
		if( !isUserSkill ){
		 	if(enemyBuffDict.ContainsKey(addSkillID)){
				enemyBuffDict.Remove(addSkillID);
			}
			enemyBuffDict.Add(addSkillID, skillObj);
			
		}else{
			if(partySlot == 0){
				if(partySlot0BuffDict.ContainsKey(addSkillID)){
					partySlot0BuffDict.Remove(addSkillID);
				}
			 	 partySlot0BuffDict.Add(addSkillID, skillObj);
			}else if(partySlot == 1){
				if(partySlot1BuffDict.ContainsKey(addSkillID)){
					partySlot1BuffDict.Remove(addSkillID);
				}
			 	partySlot1BuffDict.Add(addSkillID, skillObj);
			}else if(partySlot == 2){
				if(partySlot2BuffDict.ContainsKey(addSkillID)){
					partySlot2BuffDict.Remove(addSkillID);
				}
				partySlot2BuffDict.Add(addSkillID, skillObj);
			}
		}
	}
	
	/// <summary>
	/// Returns with no change when no friend is selected. Otherwise it removes the entry keyed by
	/// the friend's SkillID plus 1000000 from each party slot (SkillID 25 removes key 1000025),
	/// leaving the enemy side untouched.
	/// </summary>
	public void clearFriendBuffSkill(){
		if(UserManager.Instance.battleSelectedFriendInfo == null){
			return;
		}
		int addSkillID = UserManager.Instance.battleSelectedFriendInfo.SkillID;
		if(partySlot0BuffDict.ContainsKey( addSkillID + 1000000 )){
			partySlot0BuffDict.Remove(addSkillID + 1000000);
		}
		
		if(partySlot1BuffDict.ContainsKey( addSkillID + 1000000 )){
			partySlot1BuffDict.Remove(addSkillID + 1000000);
		}
		
		if(partySlot2BuffDict.ContainsKey( addSkillID + 1000000 )){
			partySlot2BuffDict.Remove(addSkillID + 1000000);
		}
	}
						
	/// <summary>
	/// Enemy buffs are always cleared, but party buffs only when userClearFlag is true. Staging
	/// dictionaries and status flags are not reset here.
	/// </summary>
	public void clearAllBuffDictWhenEndBattle(bool userClearFlag){
		if(userClearFlag){
			partySlot0BuffDict.Clear();
			partySlot1BuffDict.Clear();
			partySlot2BuffDict.Clear();
		}
		enemyBuffDict.Clear();
	}
	
	/// <summary>
	/// Runs the passive filter over all four live dictionaries; staging dictionaries and flags are
	/// untouched.
	/// </summary>
	public void clearAllBuffDictWhenTurnOver(){
		clearBuffDictIfSkillIsNOTPermanent(partySlot0BuffDict);
		clearBuffDictIfSkillIsNOTPermanent(partySlot1BuffDict);
		clearBuffDictIfSkillIsNOTPermanent(partySlot2BuffDict);
		clearBuffDictIfSkillIsNOTPermanent(enemyBuffDict);
	}
	
	//Turn Over 때마다 Nontmal 스킬 있으면 지워버림 ( 지속스킬이 아닌 경우 ) 
	void clearBuffDictIfSkillIsNOTPermanent(Dictionary< int, MonsterSkill> dict){
		// Iterates a copied list because removing from a Dictionary while enumerating it directly
		// throws InvalidOperationException.
		foreach(KeyValuePair<int, MonsterSkill> kvp in new List<KeyValuePair<int, MonsterSkill>>(dict)){
			// An entry survives only if its value is non-null and the SkillTableManager row for
			// the stored object's SkillID (not the dictionary key) has Passive equal to 1. Null
			// values and all other Passive values are removed.
			if(kvp.Value != null  && SkillTableManager.Instance[kvp.Value.SkillID].Passive == 1 ){ 
			}else{
				dict.Remove(kvp.Key);
			}
		}
	}
	
	private static BattleBuffManager _instance = null;
	public static BattleBuffManager Instance{
		get{
			// On first access, creates a GameObject carrying this component; later calls return
			// that same object.
			if(_instance == null){
				_instance = new GameObject("BattleBuffManager").AddComponent<BattleBuffManager>();
			}return _instance;}
	}
	
	void Awake()
	{
		// Keeps the object, and every stored buff with it, alive across scene loads, so buffs
		// persist until one of the clear methods runs.
		DontDestroyOnLoad(this);
	}
	
	void OnApplicationQuit() {
		Destroy(_instance);
	}
	
	void Start(){}
	void Update(){}
	
	#region Get Adjust Value Methods
	
	//유저 버프 누계 상황 계산 
	public float totalAdjustedDamageWhenUserAttack(int partySlot, float _userAttackPower){
		// Picks the slot's dictionary and returns -1 for any slot outside 0 to 2, as do the other
		// slot-routing methods except the opponent-attack reduction. Callers must not take -1 for
		// a real value.
		if(partySlot == 0){			
			return totalAdjustedDamageWhenAttack(partySlot0BuffDict, _userAttackPower);
		}else if(partySlot == 1){			
			return totalAdjustedDamageWhenAttack(partySlot1BuffDict, _userAttackPower);
		}else if(partySlot == 2){			
			return totalAdjustedDamageWhenAttack(partySlot2BuffDict, _userAttackPower);
		}
		return -1;
	}
	
	//Enemy 버프 누계 상황 계산 
	public float totalAdjustedDamageWhenEnemyAttack( float _enemyAttackPower){
		return totalAdjustedDamageWhenAttack(enemyBuffDict, _enemyAttackPower);
	}
	
	/// <summary>
	/// Folds the base value through every stored skill. With entries A then B and a base of 100,
	/// the result is B.AdjustAttackPower(A.AdjustAttackPower(100)). The order is the dictionary's
	/// enumeration order, which Dictionary does not promise. An empty dictionary returns the base
	/// unchanged, and every value must be non-null.
	/// </summary>
	float totalAdjustedDamageWhenAttack(Dictionary<int, MonsterSkill> buffDict, float _userAttackPower){
		float result = _userAttackPower;
		foreach(KeyValuePair<int, MonsterSkill> kvp in buffDict){
			result = kvp.Value.AdjustAttackPower(result);
		}
		return result;
	}
	
	public float totalAdjustedDamageWhenUserDefence(int partySlot,float _userDefencePower ){
		if(partySlot == 0){
			return totalAdjustedDamageWhenDefence(partySlot0BuffDict, _userDefencePower);
		}else if(partySlot == 1){
			return totalAdjustedDamageWhenDefence(partySlot1BuffDict, _userDefencePower);
		}else if(partySlot == 2){
			return totalAdjustedDamageWhenDefence(partySlot2BuffDict, _userDefencePower);
		}
		return -1;
	}
	
	public float totalAdjustedDamageWhenEnemyDefence(float enemyDefencePower ){
		return totalAdjustedDamageWhenDefence(enemyBuffDict, enemyDefencePower);
	}
	
	/// <summary>
	/// Same fold as the attack version, using AdjustDefencePower.
	/// </summary>
	float totalAdjustedDamageWhenDefence(Dictionary<int, MonsterSkill> buffDict,float _DefencePower){
		float result = _DefencePower;
		foreach(KeyValuePair<int, MonsterSkill> kvp in buffDict){
			result = kvp.Value.AdjustDefencePower(result);
		}
		return result;
	}
	
	
	public float totalAdjustedHPWhenUserHPRecovery(int partySlot,float _userHPRecoveryPower ){
		if(partySlot == 0){
			return _totalAdjustedHPWhenHPRecovery(partySlot0BuffDict, _userHPRecoveryPower);
		}else if(partySlot == 1){
			return _totalAdjustedHPWhenHPRecovery(partySlot1BuffDict, _userHPRecoveryPower);
		}else if(partySlot == 2){
			return _totalAdjustedHPWhenHPRecovery(partySlot2BuffDict, _userHPRecoveryPower);
		}
		return -1;
	}
	
	public float totalAdjustedHPWhenEnemyHPRecovery(float _enemyHPRecoveryPower ){
		return _totalAdjustedHPWhenHPRecovery(enemyBuffDict, _enemyHPRecoveryPower);
	}
	
	/// <summary>
	/// Same fold, using AdjustHPRecovery.
	/// </summary>
	float _totalAdjustedHPWhenHPRecovery(Dictionary<int,MonsterSkill > buffDict,float _HPRecoveryPower){
		float result = _HPRecoveryPower;
		foreach(KeyValuePair<int, MonsterSkill> kvp in buffDict){
			result = kvp.Value.AdjustHPRecovery(result);
		}
		return result;
	}
	
	public float totalAdjustedAvoidRateWhenUserDefence(int partySlot, float _userAvoidRate ){
		if(partySlot == 0){
			return totalAdjustedAvoidRateWhenDefence(partySlot0BuffDict, _userAvoidRate);
		}else if(partySlot == 1){
			return totalAdjustedAvoidRateWhenDefence(partySlot1BuffDict, _userAvoidRate);
		}else if(partySlot == 2){
			return totalAdjustedAvoidRateWhenDefence(partySlot2BuffDict, _userAvoidRate);
		}
		return -1;
	}
	
	public float totalAdjustedAvoidRateWhenEnemyDefence(float enemyAvoidRate ){
		return totalAdjustedAvoidRateWhenDefence(enemyBuffDict, enemyAvoidRate);
	}
	
	/// <summary>
	/// Public, so any buff dictionary can be passed in, such as one from getEnemyBuffDict.
	/// </summary>
	public float totalAdjustedAvoidRateWhenDefence(Dictionary<int, MonsterSkill> buffDict, float _AvoidRate){
		float result = _AvoidRate;
		foreach(KeyValuePair<int, MonsterSkill> kvp in buffDict){
			result = kvp.Value.AdjustAvoidRate(result);
		}
		return result;
	}
	
	public float totalAdjustedCriticalRateWhenUserAttack( int partySlot){
		if(partySlot == 0){
			return totalAdjustedCriticalRate(partySlot0BuffDict);
		}else if(partySlot == 1){
			return totalAdjustedCriticalRate(partySlot1BuffDict);
		}else if(partySlot == 2){
			return totalAdjustedCriticalRate(partySlot2BuffDict);
		}
		return -1;
	}
	
	public float totalAdjustedCriticalRateWhenEnemyAttack(){
		return totalAdjustedCriticalRate(enemyBuffDict);
	}
	
	/// <summary>
	/// Starts from 0 rather than a passed base, so the result comes purely from the
	/// AdjustCriticalDamageRate chain; with no buffs it is 0.
	/// </summary>
	float totalAdjustedCriticalRate(Dictionary<int, MonsterSkill> buffDict){
		float result = 0;
		foreach(KeyValuePair<int, MonsterSkill> kvp in buffDict){
			result = kvp.Value.AdjustCriticalDamageRate(result);
		}
		return result;
	}
	
	/// <summary>
	/// Returns -1 for a slot outside 0 to 2 even when isCritical is false.
	/// </summary>
	public float totalAdjustedCritialDamageWhenUserDefence(bool isCritical, int partySlot, float totalDamage){
		if(partySlot == 0){
			return totalAdjustedCritialDamage(isCritical, partySlot0BuffDict, totalDamage);
		}else if(partySlot == 1){
			return totalAdjustedCritialDamage(isCritical, partySlot1BuffDict, totalDamage);
		}else if(partySlot == 2){
			return totalAdjustedCritialDamage(isCritical, partySlot2BuffDict, totalDamage);
		}
		return -1;
	}
	
	public float totalAdjustedCritialDamageWhenEnemyDefence(bool isCritical, float totalDamage){
		return totalAdjustedCritialDamage(isCritical, enemyBuffDict, totalDamage);
	}
	
	/// <summary>
	/// A non-critical hit returns the damage unchanged without looking at buffs. For a critical
	/// hit, only skills whose skillDetail is ReduceCriticalDamage or CriticalDamageDecrease are
	/// applied, and all other buffs are ignored.
	/// </summary>
	float totalAdjustedCritialDamage(bool isCritical, Dictionary<int, MonsterSkill> buffDict, float _criticalDamagePower){
		if(!isCritical){
			return _criticalDamagePower;
		}
		float result = _criticalDamagePower;
		
		foreach(KeyValuePair<int, MonsterSkill> kvp in buffDict){
			if(kvp.Value.skillDetail == SkillDetail.ReduceCriticalDamage||
					kvp.Value.skillDetail ==SkillDetail.CriticalDamageDecrease){
				result = kvp.Value.AdjustCriticalDamagePowerWhenDefence(result);
			}
		}

		return result;
	}
	
	public float totalAdjustAlignmentAttackPlusPowerWhenUserAttack(int partySlot,int defenceMonAlignment,float _alignmentAttackPower){
		if(partySlot == 0){
			return totalAdjustAlignmentAttackPlusPower(partySlot0BuffDict, defenceMonAlignment, _alignmentAttackPower);
		}else if(partySlot == 1){
			return totalAdjustAlignmentAttackPlusPower(partySlot1BuffDict, defenceMonAlignment, _alignmentAttackPower);
		}else if(partySlot == 2){
			return totalAdjustAlignmentAttackPlusPower(partySlot2BuffDict, defenceMonAlignment, _alignmentAttackPower);
		}
		return -1;
	}
	
	public float totalAdjustAlignmentAttackPlusPowerWhenEnemyAttack(int defenceMonAlignment, float _alignmentAttackPower){
		return totalAdjustAlignmentAttackPlusPower(enemyBuffDict, defenceMonAlignment, _alignmentAttackPower);
	}
	
	/// <summary>
	/// The empty check returns the same value the loop would. Each skill receives the defender's
	/// alignment along with the running value.
	/// </summary>
	float totalAdjustAlignmentAttackPlusPower(Dictionary<int, MonsterSkill> buffDict,int defenceMonAlignment,float _alignmentAttackPower){
		float result = _alignmentAttackPower;
		
		if(buffDict.Count == 0)
			return result;
		
		foreach(KeyValuePair<int, MonsterSkill> kvp in buffDict){
			result = kvp.Value.AdjustAlignmentAttackPlusPower(defenceMonAlignment, result);
		}
			
		return result;
	}
	
	public float totalAdjustAlignmentDefencePlusPowerWhenUserDefence(int partySlot, int attackMonAlignment,float _alignmentDefencePower){
		if(partySlot == 0){
			return totalAdjustAlignmentDefencePlusPower(partySlot0BuffDict, attackMonAlignment, _alignmentDefencePower);
		}else if(partySlot == 1){
			return totalAdjustAlignmentDefencePlusPower(partySlot1BuffDict, attackMonAlignment, _alignmentDefencePower);
		}else if(partySlot == 2){
			return totalAdjustAlignmentDefencePlusPower(partySlot2BuffDict, attackMonAlignment, _alignmentDefencePower);
		}
		return -1;
	}
	
	public float totalAdjustAlignmentDefencePlusPowerWhenEnemyDefence(int attackMonAlignment, float _alignmentDefencePower){
		return totalAdjustAlignmentDefencePlusPower(enemyBuffDict, attackMonAlignment, _alignmentDefencePower);
	}
	
	/// <summary>
	/// Each skill receives the attacker's alignment along with the running value.
	/// </summary>
	float totalAdjustAlignmentDefencePlusPower(Dictionary<int, MonsterSkill> buffDict, int attackMonAlignment, float _alignmentDefencePower){
		float result = _alignmentDefencePower;
		
		foreach(KeyValuePair<int, MonsterSkill> kvp in buffDict){
			result = kvp.Value.AdjustAlignmentDefencePlusPower(attackMonAlignment, result);
		}
		return result;
	}
	
	/// <summary>
	/// Unlike the other slot routers, an unknown slot returns the attack power unchanged instead of
	/// -1.
	/// </summary>
	public float totalAdjustReduceEnemyAttackPowerByUserSkill(int defenceUserMonSlot, int attackMonAlignment, float _oppenentAttackPower){
		if(defenceUserMonSlot == 0){
			_oppenentAttackPower = totalAdjustReduceOppenentAttackPower(partySlot0BuffDict, attackMonAlignment, _oppenentAttackPower);
		}else if(defenceUserMonSlot == 1){
			_oppenentAttackPower = totalAdjustReduceOppenentAttackPower(partySlot1BuffDict, attackMonAlignment, _oppenentAttackPower);
		}else if(defenceUserMonSlot == 2){
			_oppenentAttackPower = totalAdjustReduceOppenentAttackPower(partySlot2BuffDict, attackMonAlignment, _oppenentAttackPower);
		}
		return _oppenentAttackPower;
	}
	
	public float totalAdjustReduceUserAttackPowerByEnemySkill(int attackMonAlignment, float _oppenentAttackPower ){
		return totalAdjustReduceOppenentAttackPower(enemyBuffDict, attackMonAlignment, _oppenentAttackPower);
	}
	
	/// <summary>
	/// Passes the opponent's attack power through the defending side's
	/// AdjustReduceOppenentAttackPower chain, together with the attacker's alignment.
	/// </summary>
	float totalAdjustReduceOppenentAttackPower(Dictionary<int, MonsterSkill> buffDict, int attackMonAlignment, float _oppenentAttackPower){
		float result = _oppenentAttackPower;
		foreach(KeyValuePair<int, MonsterSkill> kvp in buffDict){
			result = kvp.Value.AdjustReduceOppenentAttackPower(attackMonAlignment, result );
		}
		return result;
	}
	
	 /// <summary>
	 /// The separate ifs act like else-if because each branch returns. There is no enemy
	 /// counterpart for this query.
	 /// </summary>
	 public float totalAdjustFirstAttackSelectCoinSpeedWhenUserAttack(int partySlot,float _coinSpeed){
        if(partySlot == 0){
            return totalAdjustFirstAttackSelectCoinSpeed(partySlot0BuffDict, _coinSpeed);
        }if(partySlot == 1){
            return totalAdjustFirstAttackSelectCoinSpeed(partySlot1BuffDict, _coinSpeed);
        }if(partySlot == 2){
            return totalAdjustFirstAttackSelectCoinSpeed(partySlot2BuffDict, _coinSpeed);
        }
        return -1;
    }
	
	 public float totalAdjustFirstAttackSelectCoinSpeed(Dictionary<int,MonsterSkill> buffDict,float _coinSpeed){
        float result = _coinSpeed;
			
        foreach(KeyValuePair<int, MonsterSkill> kvp in buffDict){
            result = kvp.Value.AdjustFirstAttackSelectCoinSpeed(result);
        }
        return result;
    }
	
	
	
	public float totalAdjustMaxHPUser(int partySlot,int _maxHP){
		if(partySlot == 0){
			return totalAdjustMaxHP(partySlot0BuffDict, _maxHP);
		}else if(partySlot == 1){
			return totalAdjustMaxHP(partySlot1BuffDict, _maxHP);
		}else if(partySlot == 2){
			return totalAdjustMaxHP(partySlot2BuffDict, _maxHP);
		}
		return -1;
	}
	
	public float totalAdjustMaxHPEnemy(int _maxHP){
		return totalAdjustMaxHP(enemyBuffDict, _maxHP);
	}
	
	/// <summary>
	/// The integer max HP is widened to float before the fold, and the result stays a float.
	/// </summary>
	float totalAdjustMaxHP(Dictionary<int,MonsterSkill> buffDict,int _maxHP ){
		float result = _maxHP;
		foreach(KeyValuePair<int , MonsterSkill> kvp in buffDict){
			result = kvp.Value.AdjustMaxHP(result);
		}
		return result;
	}
	
	
	
	public float totalAdjustTotalDamagePowerUser(int partySlot, float _totalDamagePower){
		if(partySlot == 0){
			return totalAdjustTotalDamagePower(partySlot0BuffDict, _totalDamagePower);
		}else if(partySlot == 1){
			return totalAdjustTotalDamagePower(partySlot1BuffDict, _totalDamagePower);
		}else if(partySlot == 2){
			return totalAdjustTotalDamagePower(partySlot2BuffDict, _totalDamagePower);
		}
		return -1;
	}
	
	public float totalAdjustTotalDamagePowerEnemy(float _totalDamagePower){
		return totalAdjustTotalDamagePower(enemyBuffDict, _totalDamagePower);
	}
	
	/// <summary>
	/// Same fold, using AdjustTotalDamagePower on the final damage.
	/// </summary>
	float totalAdjustTotalDamagePower(Dictionary<int, MonsterSkill> buffDict, float _totalDamagePower){
		float result = _totalDamagePower;
		foreach(KeyValuePair<int, MonsterSkill> kvp in buffDict){
			result = kvp.Value.AdjustTotalDamagePower(result);
		}
		return result;
	}
	
    #endregion
	
	//특정 몬스터 스턴 속성 On Off
	public void setUserStunned(int partySlot){
		// Only sets a flag, and a slot outside 0 to 2 is ignored. The flag stays true until
		// setDefaultStunData.
		if(partySlot == 0){
			isUserStunnedSlot0 = true;
		}else if(partySlot == 1){
			isUserStunnedSlot1 = true;
		}else if(partySlot == 2){
			isUserStunnedSlot2 = true;
		}
	}
	
	public void setEnemyStunned( ){
		isEnemyStunned = true;
	}
	
	public void setDefaultStunData(){
		isUserStunnedSlot0 = false;
		isUserStunnedSlot1 = false;
		isUserStunnedSlot2 = false;
		isEnemyStunned = false;
	}
	
	
	public void setDefaultAccelData(){
		isUserSlot0Accel = false;
		isUserSlot1Accel = false;
		isUserSlot2Accel = false;
		isEnemyAccel = false;
	}
	
	public void setEnemyEntireAttack(){
		isEnemyEntireAttack = true;
	}
	
	public void setDefaultEnemyEntireAttack(){
		isEnemyEntireAttack = false;
	}
	
	public void setDefaultCopyCatInformation(){
		lastestUserAttackDamage = -1;
		lastestUserAttackSkillID = -1;
	}
	
	/// <summary>
	/// Writes through Instance rather than through this object.
	/// </summary>
	public void setDefaultProvokedInfo(){
		Instance.isEnemyProvoked = false;
		Instance.provokeUserMonsterPartySlot = -1;
	}
	
	public void clearBuffManagerPreStockSkillDict(){
		enemyBuffPreStockDict.Clear();
		partySlot0BuffPreStockDict.Clear();
		partySlot1BuffPreStockDict.Clear();
		partySlot2BuffPreStockDict.Clear();
	}
	
	/// <summary>
	/// Copies each staging entry into the matching live dictionary, replacing entries with the same
	/// key. Live entries missing from staging stay. The staged values themselves are inserted, not
	/// new factory objects, and staging is not emptied, so a second call reinserts the same
	/// entries.
	/// </summary>
	public void setBuffManagerPreStockSkillDict(){
		foreach(KeyValuePair<int, MonsterSkill> kvp in enemyBuffPreStockDict){
			if(enemyBuffDict.ContainsKey(kvp.Key)){
				enemyBuffDict.Remove(kvp.Key);
			}
			enemyBuffDict.Add(kvp.Key, kvp.Value);
		}
		
		foreach(KeyValuePair<int, MonsterSkill> kvp in partySlot0BuffPreStockDict){
			if(partySlot0BuffDict.ContainsKey(kvp.Key)){
				partySlot0BuffDict.Remove(kvp.Key);
			}
			partySlot0BuffDict.Add(kvp.Key, kvp.Value);
		}
		
		foreach(KeyValuePair<int, MonsterSkill> kvp in partySlot1BuffPreStockDict){
			if(partySlot1BuffDict.ContainsKey(kvp.Key)){
				partySlot1BuffDict.Remove(kvp.Key);
			}
			partySlot1BuffDict.Add(kvp.Key, kvp.Value);
		}
		
		foreach(KeyValuePair<int, MonsterSkill> kvp in partySlot2BuffPreStockDict){
			if(partySlot2BuffDict.ContainsKey(kvp.Key)){
				partySlot2BuffDict.Remove(kvp.Key);
			}
			partySlot2BuffDict.Add(kvp.Key, kvp.Value);
		}
	}
    
    
}
