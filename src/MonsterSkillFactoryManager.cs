/*
 * Keeps one long-lived MonsterSkillFactoryManager component and uses it to turn a numeric skill
 * type plus a skill id into a MonsterSkill component. Instance creates the hosting GameObject on
 * first use, and Awake marks that object to survive scene loads. getSkillTypeClass then adds a
 * brand-new skill component to that same GameObject on every call. The int is matched against
 * SkillDetail values, and the matching subclass gets its skillDetail, SkillID and skillStatus
 * filled in; three types also get ignoreDefence set. DEFAULT, and any value with no matching case,
 * yield a plain MonsterSkill labelled "DEFAULT".
 */
using UnityEngine;

/// <summary>
/// Singleton MonoBehaviour whose own GameObject also hosts every skill component it creates. Those
/// components therefore live and die with that object, not with whatever object asked for them.
/// </summary>
public class MonsterSkillFactoryManager : MonoBehaviour
{
	//인스턴스
	private static MonsterSkillFactoryManager _instance= null;
	
	/// <summary>
	/// Lazy accessor. The first read builds a new root GameObject and attaches this component, and
	/// later reads return that same component.
	/// </summary>
	public static MonsterSkillFactoryManager Instance {
		get {
			// 게임 오브젝트를 찾을 수 없으면 
			if(_instance==null ) {
				//게임 오브젝트 생성
				GameObject go= new GameObject("MonsterSkillFactoryManager");	
				// 인스턴스 취함
				_instance= go.AddComponent<MonsterSkillFactoryManager>();
			}
			// Returns the cached component. The getter never searches the loaded scenes for an
			// existing one.
			return _instance ;
		}
	}
	void Start () {
	
	}
	

	void Update () {
	
	}
	void Awake ()
	{
		// Passing the component marks its whole GameObject. Instance creates that object as a root
		// with no parent, so it and every skill component added to it stay alive across scene
		// loads.
		DontDestroyOnLoad(this) ;
	}

	void OnApplicationQuit(){
		// Destroys only this component, not the GameObject hosting it, so the skill components
		// added by getSkillTypeClass remain on that object. Unity completes the destroy after the
		// current frame, and from then on Instance sees the field as null and would build a new
		// object if read again.
		Destroy(_instance);
	}
	
	/// <summary>
	/// Maps skillTypeID, an int compared against SkillDetail values, to a new component of the
	/// matching skill class attached to this manager's GameObject. Every call adds another
	/// component, even for the same arguments, so two identical calls return two separate objects.
	/// The return type is MonsterSkill, so every class created below must derive from it.
	/// AddComponent in turn requires it to be a Component.
	/// </summary>
	public MonsterSkill getSkillTypeClass(int skillTypeID, int skillID){
		
		// Case labels are SkillDetail members cast to int, so each is a compile-time constant and
		// no two may share a value. A SkillDetail member with no case here, or an int that matches
		// no member, drops to the default branch instead of raising an error.
		switch (skillTypeID) {
		case (int)SkillDetail.AvoidProb :
			// Any Awake or OnEnable on the skill class runs inside this AddComponent call, before
			// skillDetail, SkillID and skillStatus are assigned below. Only Start and later
			// callbacks see those values. The same holds in every case of this switch.
			AvoidProb classAvoidProb = gameObject.AddComponent<AvoidProb>();
			classAvoidProb.skillDetail = SkillDetail.AvoidProb;
			classAvoidProb.SkillID = skillID;
			// Casting the int back to SkillDetail and calling ToString yields the member name, so
			// skillStatus here becomes "AvoidProb". Every case uses this same expression, and it
			// always equals the name of the member in its own case label.
			classAvoidProb.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			// The caller receives the component typed as MonsterSkill and must cast to reach
			// subclass members. The object itself stays attached to the manager's GameObject.
			return classAvoidProb;
		case (int)SkillDetail.ReduceCriticalDamage:
			ReduceCriticalDamage classReduceCriticalDamage = gameObject.AddComponent<ReduceCriticalDamage>();
			classReduceCriticalDamage.skillDetail = SkillDetail.ReduceCriticalDamage;
			classReduceCriticalDamage.SkillID = skillID;
			classReduceCriticalDamage.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classReduceCriticalDamage;
		// All skills share the one manager object, so several components of the same class can sit
		// side by side on it. A lookup by type on that object finds one of them and cannot tell
		// them apart without comparing SkillID.
		case (int)SkillDetail.IncreaseCriticalProb:
			IncreaseCriticalProb classIncreaseCriticalProb = gameObject.AddComponent<IncreaseCriticalProb>();
			classIncreaseCriticalProb.skillDetail = SkillDetail.IncreaseCriticalProb;
			classIncreaseCriticalProb.SkillID = skillID;
			classIncreaseCriticalProb.skillStatus = ((SkillDetail)skillTypeID).ToString();

			return classIncreaseCriticalProb;
		case (int)SkillDetail.DoubleAttackPowerFromHPPercent:
			DoubleAttackPowerFromHPPercent classDoubleAttackPowerFromHPPercent = gameObject.AddComponent<DoubleAttackPowerFromHPPercent>();
			classDoubleAttackPowerFromHPPercent.skillDetail = SkillDetail.DoubleAttackPowerFromHPPercent;
			classDoubleAttackPowerFromHPPercent.SkillID = skillID;
			classDoubleAttackPowerFromHPPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();

			return classDoubleAttackPowerFromHPPercent;
		// HPPercentReduce is one of exactly three types this factory flags to ignore defence. The
		// other two, IgnoreEnemyDefencePowerAttack and CopyDamagePowerFromPreAttackedUserPower,
		// are flagged the same way further down. Every other type keeps whatever ignoreDefence
		// value its class starts with.
		case (int)SkillDetail.HPPercentReduce:
			HPPercentReduce classHPPercentReduce = gameObject.AddComponent<HPPercentReduce>();
			classHPPercentReduce.skillDetail = SkillDetail.HPPercentReduce;
			classHPPercentReduce.SkillID = skillID;
			//방어불가 체크
			classHPPercentReduce.ignoreDefence = true;
			classHPPercentReduce.skillStatus = ((SkillDetail)skillTypeID).ToString();

			return classHPPercentReduce;
		// All locals declared in the cases of one switch share a single scope, which is why each
		// case uses its own variable name. A new case must likewise pick a name not used anywhere
		// else in this switch.
		case (int)SkillDetail.ProbDoubleAttack:
			ProbDoubleAttack classProbDoubleAttack = gameObject.AddComponent<ProbDoubleAttack>();
			classProbDoubleAttack.skillDetail = SkillDetail.ProbDoubleAttack;
			classProbDoubleAttack.SkillID = skillID;
			classProbDoubleAttack.skillStatus = ((SkillDetail)skillTypeID).ToString();

			return classProbDoubleAttack;
		case (int)SkillDetail.HealHPByTurn:
			HealHPByTurn classHealHPByTurn = gameObject.AddComponent<HealHPByTurn>();
			classHealHPByTurn.skillDetail = SkillDetail.HealHPByTurn;
			classHealHPByTurn.SkillID = skillID;
			classHealHPByTurn.skillStatus = ((SkillDetail)skillTypeID).ToString();

			return classHealHPByTurn;
		case (int)SkillDetail.MassAttackByPercent:
			MassAttackByPercent classMassAttackByPercent = gameObject.AddComponent<MassAttackByPercent>();
			classMassAttackByPercent.skillDetail = SkillDetail.MassAttackByPercent;
			classMassAttackByPercent.SkillID = skillID;
			classMassAttackByPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classMassAttackByPercent;
		case (int)SkillDetail.AttackPowerMuliply:
			AttackPowerMuliply classAttackPowerMuliply = gameObject.AddComponent<AttackPowerMuliply>();
			classAttackPowerMuliply.skillDetail = SkillDetail.AttackPowerMuliply;
			classAttackPowerMuliply.SkillID = skillID;
			classAttackPowerMuliply.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classAttackPowerMuliply;
		case (int)SkillDetail.DamageReduceByPercent:
			DamageReduceByPercent classDamageReduceByPercent = gameObject.AddComponent<DamageReduceByPercent>();
			classDamageReduceByPercent.skillDetail = SkillDetail.DamageReduceByPercent;
			classDamageReduceByPercent.SkillID = skillID;
			classDamageReduceByPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classDamageReduceByPercent;
		// skillDetail repeats, as an enum value, the choice already made by the component's class.
		// Code holding only a MonsterSkill reference can branch on it without a type test.
		case (int)SkillDetail.PermanentlyOppenentAttackPowerReduceByPercent:
			PermanentlyOppenentAttackPowerReduceByPercent classPermanentlyOppenentAttackPowerReduceByPercent = gameObject.AddComponent<PermanentlyOppenentAttackPowerReduceByPercent>();
			classPermanentlyOppenentAttackPowerReduceByPercent.skillDetail = SkillDetail.PermanentlyOppenentAttackPowerReduceByPercent;
			classPermanentlyOppenentAttackPowerReduceByPercent.SkillID = skillID;
			classPermanentlyOppenentAttackPowerReduceByPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classPermanentlyOppenentAttackPowerReduceByPercent;
		case (int)SkillDetail.NextTwoTurnEnemyDefencePowerReduceByPercent:
			NextTwoTurnEnemyDefencePowerReduceByPercent classNextTwoTurnEnemyDefencePowerReduceByPercent = gameObject.AddComponent<NextTwoTurnEnemyDefencePowerReduceByPercent>();
			classNextTwoTurnEnemyDefencePowerReduceByPercent.skillDetail = SkillDetail.NextTwoTurnEnemyDefencePowerReduceByPercent;
			classNextTwoTurnEnemyDefencePowerReduceByPercent.SkillID = skillID;
			classNextTwoTurnEnemyDefencePowerReduceByPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classNextTwoTurnEnemyDefencePowerReduceByPercent;
			
		// Second of the three defence-ignoring types. Apart from the ignoreDefence line, it is
		// built like every other case.
		case (int)SkillDetail.IgnoreEnemyDefencePowerAttack:
			IgnoreEnemyDefencePowerAttack classIgnoreEnemyDefencePowerAttack = gameObject.AddComponent<IgnoreEnemyDefencePowerAttack>();
			classIgnoreEnemyDefencePowerAttack.skillDetail = SkillDetail.IgnoreEnemyDefencePowerAttack;
			classIgnoreEnemyDefencePowerAttack.SkillID = skillID;
			//방어불가 체크
			classIgnoreEnemyDefencePowerAttack.ignoreDefence = true;
			classIgnoreEnemyDefencePowerAttack.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classIgnoreEnemyDefencePowerAttack;
		case (int)SkillDetail.ReduceEnemyHealPowerByPercent:
			ReduceEnemyHealPowerByPercent classReduceEnemyHealPowerByPercent = gameObject.AddComponent<ReduceEnemyHealPowerByPercent>();
			classReduceEnemyHealPowerByPercent.skillDetail = SkillDetail.ReduceEnemyHealPowerByPercent;
			classReduceEnemyHealPowerByPercent.SkillID = skillID;
			classReduceEnemyHealPowerByPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classReduceEnemyHealPowerByPercent;
		case (int)SkillDetail.AddAttackDamageByPercent:
			AddAttackDamageByPercent classAddAttackDamageByPercent = gameObject.AddComponent<AddAttackDamageByPercent>();
			classAddAttackDamageByPercent.skillDetail = SkillDetail.AddAttackDamageByPercent;
			classAddAttackDamageByPercent.SkillID = skillID;
			classAddAttackDamageByPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classAddAttackDamageByPercent;
		// Last of the three cases that set ignoreDefence. Nothing after the switch sets that
		// field, so any new type that must bypass defence needs the same assignment in its own
		// case.
		case (int)SkillDetail.CopyDamagePowerFromPreAttackedUserPower:
			CopyDamagePowerFromPreAttackedUserPower classCopyDamagePowerFromPreAttackedUserPower = gameObject.AddComponent<CopyDamagePowerFromPreAttackedUserPower>();
			classCopyDamagePowerFromPreAttackedUserPower.skillDetail = SkillDetail.CopyDamagePowerFromPreAttackedUserPower;
			classCopyDamagePowerFromPreAttackedUserPower.SkillID = skillID;
			//방어불가 체크
			classCopyDamagePowerFromPreAttackedUserPower.ignoreDefence = true;
			classCopyDamagePowerFromPreAttackedUserPower.skillStatus = ((SkillDetail)skillTypeID).ToString();
			return classCopyDamagePowerFromPreAttackedUserPower;
		case (int)SkillDetail.IgnoreDamageByPercent:
			IgnoreDamageByPercent classIgnoreDamageByPercent = gameObject.AddComponent<IgnoreDamageByPercent>();
			classIgnoreDamageByPercent.skillDetail = SkillDetail.IgnoreDamageByPercent;
			classIgnoreDamageByPercent.SkillID = skillID;
			classIgnoreDamageByPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classIgnoreDamageByPercent;
		case (int)SkillDetail.CoverColleagueDamageByPercent:
			CoverColleagueDamageByPercent classCoverColleagueDamageByPercent = gameObject.AddComponent<CoverColleagueDamageByPercent>();
			classCoverColleagueDamageByPercent.skillDetail = SkillDetail.CoverColleagueDamageByPercent;
			classCoverColleagueDamageByPercent.SkillID = skillID;
			classCoverColleagueDamageByPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classCoverColleagueDamageByPercent;
		case (int)SkillDetail.ProvokeEnemyIncreaseAgro:
			ProvokeEnemyIncreaseAgro classProvokeEnemyIncreaseAgro = gameObject.AddComponent<ProvokeEnemyIncreaseAgro>();
			classProvokeEnemyIncreaseAgro.skillDetail = SkillDetail.ProvokeEnemyIncreaseAgro;
			classProvokeEnemyIncreaseAgro.SkillID = skillID;
			classProvokeEnemyIncreaseAgro.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classProvokeEnemyIncreaseAgro;
		case (int)SkillDetail.PowerfulMagicAttackByPercent:
			PowerfulMagicAttackByPercent classPowerfulMagicAttackByPercent = gameObject.AddComponent<PowerfulMagicAttackByPercent>();
			classPowerfulMagicAttackByPercent.skillDetail = SkillDetail.PowerfulMagicAttackByPercent;
			classPowerfulMagicAttackByPercent.SkillID = skillID;
			classPowerfulMagicAttackByPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classPowerfulMagicAttackByPercent;
		case (int)SkillDetail.ReduceDamageByPercent:
			ReduceDamageByPercent classReduceDamageByPercent = gameObject.AddComponent<ReduceDamageByPercent>();
			classReduceDamageByPercent.skillDetail = SkillDetail.ReduceDamageByPercent;
			classReduceDamageByPercent.SkillID = skillID;
			classReduceDamageByPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classReduceDamageByPercent;
		case (int)SkillDetail.ConfuseEnemyAndOneTurnStun:
			ConfuseEnemyAndOneTurnStun classConfuseEnemyAndOneTurnStun = gameObject.AddComponent<ConfuseEnemyAndOneTurnStun>();
			classConfuseEnemyAndOneTurnStun.skillDetail = SkillDetail.ConfuseEnemyAndOneTurnStun;
			classConfuseEnemyAndOneTurnStun.SkillID = skillID;
			classConfuseEnemyAndOneTurnStun.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classConfuseEnemyAndOneTurnStun;
		case (int)SkillDetail.IncreaseColleagueAvoidProbByPercent:
			IncreaseColleagueAvoidProbByPercent classIncreaseColleagueAvoidProbByPercent = gameObject.AddComponent<IncreaseColleagueAvoidProbByPercent>();
			classIncreaseColleagueAvoidProbByPercent.skillDetail = SkillDetail.IncreaseColleagueAvoidProbByPercent;
			classIncreaseColleagueAvoidProbByPercent.SkillID = skillID;
			classIncreaseColleagueAvoidProbByPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classIncreaseColleagueAvoidProbByPercent;
		case (int)SkillDetail.IncreaseColleagueAttackPowerByPercent:
			IncreaseColleagueAttackPowerByPercent classIncreaseColleagueAttackPowerByPercent = gameObject.AddComponent<IncreaseColleagueAttackPowerByPercent>();
			classIncreaseColleagueAttackPowerByPercent.skillDetail = SkillDetail.IncreaseColleagueAttackPowerByPercent;
			classIncreaseColleagueAttackPowerByPercent.SkillID = skillID;
			classIncreaseColleagueAttackPowerByPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classIncreaseColleagueAttackPowerByPercent;
		case (int)SkillDetail.DecreaseFirstAttackSelectRingSpeedByPercent:
			DecreaseFirstAttackSelectRingSpeedByPercent classDecreaseFirstAttackSelectRingSpeedByPercent = gameObject.AddComponent<DecreaseFirstAttackSelectRingSpeedByPercent>();
			classDecreaseFirstAttackSelectRingSpeedByPercent.skillDetail = SkillDetail.DecreaseFirstAttackSelectRingSpeedByPercent;
			classDecreaseFirstAttackSelectRingSpeedByPercent.SkillID = skillID;
			classDecreaseFirstAttackSelectRingSpeedByPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classDecreaseFirstAttackSelectRingSpeedByPercent;
		case (int)SkillDetail.RecoveryHPFromEnemyDamaged:
			RecoveryHPFromEnemyDamaged ClassRecoveryHPFromEnemyDamaged = gameObject.AddComponent<RecoveryHPFromEnemyDamaged>();
			ClassRecoveryHPFromEnemyDamaged.skillDetail = SkillDetail.RecoveryHPFromEnemyDamaged;
			ClassRecoveryHPFromEnemyDamaged.SkillID = skillID;
			ClassRecoveryHPFromEnemyDamaged.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return ClassRecoveryHPFromEnemyDamaged;
		case (int)SkillDetail.IncreaseAttackPowerByLeaderMonsterDecreaseAttackPower:

			IncreaseAttackPowerByLeaderMonsterDecreaseAttackPower classIncreaseAttackPowerByLeaderMonsterDecreaseAttackPower = gameObject.AddComponent<IncreaseAttackPowerByLeaderMonsterDecreaseAttackPower>();
			classIncreaseAttackPowerByLeaderMonsterDecreaseAttackPower.skillDetail = SkillDetail.IncreaseAttackPowerByLeaderMonsterDecreaseAttackPower;
			classIncreaseAttackPowerByLeaderMonsterDecreaseAttackPower.SkillID = skillID;
			classIncreaseAttackPowerByLeaderMonsterDecreaseAttackPower.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classIncreaseAttackPowerByLeaderMonsterDecreaseAttackPower;
		// The remaining cases follow the same four steps; only the component class and the enum
		// member change. When a block is copied to add a new type, both names must change
		// together, or the stored skillDetail will differ from the component's class.
		case (int)SkillDetail.DefencePowerIncrease:
			
			DefencePowerIncrease classDefencePowerIncrease = gameObject.AddComponent<DefencePowerIncrease>();
			classDefencePowerIncrease.skillDetail = SkillDetail.DefencePowerIncrease;
			classDefencePowerIncrease.SkillID = skillID;
			classDefencePowerIncrease.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classDefencePowerIncrease;
		case (int)SkillDetail.HPIncrease:
			
			HPIncrease classHPIncrease = gameObject.AddComponent<HPIncrease>();
			classHPIncrease.skillDetail = SkillDetail.HPIncrease;
			classHPIncrease.SkillID = skillID;
			classHPIncrease.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classHPIncrease;
		case (int)SkillDetail.DamageDecrease:
			
			DamageDecrease classDamageDecrease = gameObject.AddComponent<DamageDecrease>();
			classDamageDecrease.skillDetail = SkillDetail.DamageDecrease;
			classDamageDecrease.SkillID = skillID;
			classDamageDecrease.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classDamageDecrease;
		case (int)SkillDetail.CriticalPercentIncrease:
			
			CriticalPercentIncrease classCriticalPercentIncrease = gameObject.AddComponent<CriticalPercentIncrease>();
			classCriticalPercentIncrease.skillDetail = SkillDetail.CriticalPercentIncrease;
			classCriticalPercentIncrease.SkillID = skillID;
			classCriticalPercentIncrease.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classCriticalPercentIncrease;
		case (int)SkillDetail.CriticalDamageDecrease:
			
			CriticalDamageDecrease classCriticalDamageDecrease = gameObject.AddComponent<CriticalDamageDecrease>();
			classCriticalDamageDecrease.skillDetail = SkillDetail.CriticalDamageDecrease;
			classCriticalDamageDecrease.SkillID = skillID;
			classCriticalDamageDecrease.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classCriticalDamageDecrease;
		case (int)SkillDetail.IncreaseAttackPowerByAbsoluteValue:
			
			IncreaseAttackPowerByAbsoluteValue classIncreaseAttackPowerByAbsoluteValue = gameObject.AddComponent<IncreaseAttackPowerByAbsoluteValue>();
			classIncreaseAttackPowerByAbsoluteValue.skillDetail = SkillDetail.IncreaseAttackPowerByAbsoluteValue;
			classIncreaseAttackPowerByAbsoluteValue.SkillID = skillID;
			classIncreaseAttackPowerByAbsoluteValue.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classIncreaseAttackPowerByAbsoluteValue;
		case (int)SkillDetail.IncreaseDefencePowerByAbsoluteValue:
			
			IncreaseDefencePowerByAbsoluteValue classIncreaseDefencePowerByAbsoluteValue = gameObject.AddComponent<IncreaseDefencePowerByAbsoluteValue>();
			classIncreaseDefencePowerByAbsoluteValue.skillDetail = SkillDetail.IncreaseDefencePowerByAbsoluteValue;
			classIncreaseDefencePowerByAbsoluteValue.SkillID = skillID;
			classIncreaseDefencePowerByAbsoluteValue.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classIncreaseDefencePowerByAbsoluteValue;
		case (int)SkillDetail.IncreaseHPByAbsoluteValue:
			
			IncreaseHPByAbsoluteValue classIncreaseHPByAbsoluteValue = gameObject.AddComponent<IncreaseHPByAbsoluteValue>();
			classIncreaseHPByAbsoluteValue.skillDetail = SkillDetail.IncreaseHPByAbsoluteValue;
			classIncreaseHPByAbsoluteValue.SkillID = skillID;
			classIncreaseHPByAbsoluteValue.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classIncreaseHPByAbsoluteValue;
		case (int)SkillDetail.AttackByAttackPowerXPercentProbabilityAndStaticValueX:
			
			AttackByAttackPowerXPercentProbabilityAndStaticValueX classAttackByAttackPowerXPercentProbabilityAndStaticValueX = gameObject.AddComponent<AttackByAttackPowerXPercentProbabilityAndStaticValueX>();
			classAttackByAttackPowerXPercentProbabilityAndStaticValueX.skillDetail = SkillDetail.AttackByAttackPowerXPercentProbabilityAndStaticValueX;
			// The skill id is stored exactly as passed. The factory does no lookup or range check
			// with it, so zero, negative or duplicate ids go through unchanged.
			classAttackByAttackPowerXPercentProbabilityAndStaticValueX.SkillID = skillID;
			classAttackByAttackPowerXPercentProbabilityAndStaticValueX.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classAttackByAttackPowerXPercentProbabilityAndStaticValueX;
		case (int)SkillDetail.AttackByAttackPowerXPercent:
			
			AttackByAttackPowerXPercent classAttackByAttackPowerXPercent = gameObject.AddComponent<AttackByAttackPowerXPercent>();
			classAttackByAttackPowerXPercent.skillDetail = SkillDetail.AttackByAttackPowerXPercent;
			classAttackByAttackPowerXPercent.SkillID = skillID;
			classAttackByAttackPowerXPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classAttackByAttackPowerXPercent;
		case (int)SkillDetail.RecoverByXPercentAndStaticValueX:
			
			RecoverByXPercentAndStaticValueX classRecoverByXPercentAndStaticValueX = gameObject.AddComponent<RecoverByXPercentAndStaticValueX>();
			classRecoverByXPercentAndStaticValueX.skillDetail = SkillDetail.RecoverByXPercentAndStaticValueX;
			classRecoverByXPercentAndStaticValueX.SkillID = skillID;
			classRecoverByXPercentAndStaticValueX.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classRecoverByXPercentAndStaticValueX;
		case (int)SkillDetail.AttackByPercentWithDefencePercentAndAttackPercent:
			
			AttackByPercentWithDefencePercentAndAttackPercent classAttackByPercentWithDefencePercentAndAttackPercent = gameObject.AddComponent<AttackByPercentWithDefencePercentAndAttackPercent>();
			classAttackByPercentWithDefencePercentAndAttackPercent.skillDetail = SkillDetail.AttackByPercentWithDefencePercentAndAttackPercent;
			classAttackByPercentWithDefencePercentAndAttackPercent.SkillID = skillID;
			classAttackByPercentWithDefencePercentAndAttackPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classAttackByPercentWithDefencePercentAndAttackPercent;
		case (int)SkillDetail.AttackByPercentWithHPPercentAndAttackPercent:

			AttackByPercentWithHPPercentAndAttackPercent classAttackByPercentWithHPPercentAndAttackPercent = gameObject.AddComponent<AttackByPercentWithHPPercentAndAttackPercent>();
			classAttackByPercentWithHPPercentAndAttackPercent.skillDetail = SkillDetail.AttackByPercentWithHPPercentAndAttackPercent;
			classAttackByPercentWithHPPercentAndAttackPercent.SkillID = skillID;
			classAttackByPercentWithHPPercentAndAttackPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classAttackByPercentWithHPPercentAndAttackPercent;
		// This case and the ones up to IncreaseDefencePowerAndCriticalPercent set only the shared
		// three fields. Any further values these classes use must come from the class itself or be
		// set by the caller after this method returns.
		case (int)SkillDetail.IncreaseAttackPowerAndDefencePower:
			
			IncreaseAttackPowerAndDefencePower classIncreaseAttackPowerAndDefencePower = gameObject.AddComponent<IncreaseAttackPowerAndDefencePower>();
			
			classIncreaseAttackPowerAndDefencePower.skillDetail = SkillDetail.IncreaseAttackPowerAndDefencePower;
			classIncreaseAttackPowerAndDefencePower.SkillID = skillID;
			classIncreaseAttackPowerAndDefencePower.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classIncreaseAttackPowerAndDefencePower;
		case (int)SkillDetail.IncreaseAttackPowerAndMaxHP:
			
			IncreaseAttackPowerAndMaxHP classIncreaseAttackPowerAndMaxHP = gameObject.AddComponent<IncreaseAttackPowerAndMaxHP>();
			
			classIncreaseAttackPowerAndMaxHP.skillDetail = SkillDetail.IncreaseAttackPowerAndMaxHP;
			classIncreaseAttackPowerAndMaxHP.SkillID = skillID;
			classIncreaseAttackPowerAndMaxHP.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classIncreaseAttackPowerAndMaxHP;
		case (int)SkillDetail.IncreaseAttackPowerAndAvoidPercent:
			
			IncreaseAttackPowerAndAvoidPercent classIncreaseAttackPowerAndAvoidPercent = gameObject.AddComponent<IncreaseAttackPowerAndAvoidPercent>();
			
			classIncreaseAttackPowerAndAvoidPercent.skillDetail = SkillDetail.IncreaseAttackPowerAndAvoidPercent;
			classIncreaseAttackPowerAndAvoidPercent.SkillID = skillID;
			classIncreaseAttackPowerAndAvoidPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classIncreaseAttackPowerAndAvoidPercent;
		case (int)SkillDetail.IncreaseAttackPowerAndCriticalPercent:
			
			IncreaseAttackPowerAndCriticalPercent classIncreaseAttackPowerAndCriticalPercent = gameObject.AddComponent<IncreaseAttackPowerAndCriticalPercent>();
			
			classIncreaseAttackPowerAndCriticalPercent.skillDetail = SkillDetail.IncreaseAttackPowerAndCriticalPercent;
			classIncreaseAttackPowerAndCriticalPercent.SkillID = skillID;
			classIncreaseAttackPowerAndCriticalPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classIncreaseAttackPowerAndCriticalPercent;
		case (int)SkillDetail.IncreaseDefencePowerAndMaxHP:
			
			IncreaseDefencePowerAndMaxHP classIncreaseDefencePowerAndMaxHP = gameObject.AddComponent<IncreaseDefencePowerAndMaxHP>();
			
			classIncreaseDefencePowerAndMaxHP.skillDetail = SkillDetail.IncreaseDefencePowerAndMaxHP;
			classIncreaseDefencePowerAndMaxHP.SkillID = skillID;
			classIncreaseDefencePowerAndMaxHP.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classIncreaseDefencePowerAndMaxHP;
		case (int)SkillDetail.IncreaseDefencePowerAndAvoidPercent:
			
			IncreaseDefencePowerAndAvoidPercent classIncreaseDefencePowerAndAvoidPercent = gameObject.AddComponent<IncreaseDefencePowerAndAvoidPercent>();
			
			classIncreaseDefencePowerAndAvoidPercent.skillDetail = SkillDetail.IncreaseDefencePowerAndAvoidPercent;
			classIncreaseDefencePowerAndAvoidPercent.SkillID = skillID;
			classIncreaseDefencePowerAndAvoidPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classIncreaseDefencePowerAndAvoidPercent;
		case (int)SkillDetail.IncreaseDefencePowerAndCriticalPercent:
			
			IncreaseDefencePowerAndCriticalPercent classIncreaseDefencePowerAndCriticalPercent = gameObject.AddComponent<IncreaseDefencePowerAndCriticalPercent>();
			
			classIncreaseDefencePowerAndCriticalPercent.skillDetail = SkillDetail.IncreaseDefencePowerAndCriticalPercent;
			classIncreaseDefencePowerAndCriticalPercent.SkillID = skillID;
			classIncreaseDefencePowerAndCriticalPercent.skillStatus = ((SkillDetail)skillTypeID).ToString();
			
			return classIncreaseDefencePowerAndCriticalPercent;
		case (int)SkillDetail.DefenceByDefencePowerXPercentProbabilityAndStaticValueX:
			
			// As in most cases, ignoreDefence is not touched, so it stays at the class's starting
			// value.
			DefenceByDefencePowerXPercentProbabilityAndStaticValueX classDefenceByDefencePowerXPercentProbabilityAndStaticValueX = gameObject.AddComponent<DefenceByDefencePowerXPercentProbabilityAndStaticValueX>();
			classDefenceByDefencePowerXPercentProbabilityAndStaticValueX.skillDetail = SkillDetail.DefenceByDefencePowerXPercentProbabilityAndStaticValueX;
			classDefenceByDefencePowerXPercentProbabilityAndStaticValueX.SkillID = skillID;
			classDefenceByDefencePowerXPercentProbabilityAndStaticValueX.skillStatus = ((SkillDetail)skillTypeID).ToString();
			return classDefenceByDefencePowerXPercentProbabilityAndStaticValueX;
			
		// ReduceEnemyHealPowerByPercentEffectClone is its own component type with its own enum
		// member, separate from ReduceEnemyHealPowerByPercent above. Each label creates the class
		// named after it.
		case (int)SkillDetail.ReduceEnemyHealPowerByPercentEffectClone:
			ReduceEnemyHealPowerByPercentEffectClone classReduceEnemyHealPowerByPercentEffectClone = gameObject.AddComponent<ReduceEnemyHealPowerByPercentEffectClone>();
			
			classReduceEnemyHealPowerByPercentEffectClone.skillDetail = SkillDetail.ReduceEnemyHealPowerByPercentEffectClone;
			classReduceEnemyHealPowerByPercentEffectClone.SkillID = skillID;
			classReduceEnemyHealPowerByPercentEffectClone.skillStatus = ((SkillDetail)skillTypeID).ToString();
			return classReduceEnemyHealPowerByPercentEffectClone;

		// DEFAULT builds the base MonsterSkill itself and sets only skillStatus, written as a
		// literal. skillDetail and SkillID stay at whatever the component starts with, so the
		// skillID argument is dropped for this case.
		case (int)SkillDetail.DEFAULT:
			
			MonsterSkill classMonsterSkill = gameObject.AddComponent<MonsterSkill>();
			classMonsterSkill.skillStatus = "DEFAULT";
			return classMonsterSkill;
		// Any other int, such as a value no SkillDetail member has, ends up here. It still adds a
		// new component to the manager's object and gets the same result as DEFAULT, so
		// skillStatus alone cannot distinguish an unknown type from DEFAULT.
		default:

			MonsterSkill classMonsterSkill2 = gameObject.AddComponent<MonsterSkill>();
			classMonsterSkill2.skillStatus = "DEFAULT";
			return classMonsterSkill2;
		}
		
	}
}
