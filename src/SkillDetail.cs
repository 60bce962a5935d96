/*
 * Skill effects as explicit ints: DEFAULT is 0, the effects run without gaps from 3000 to 3047,
 * and one member stands apart at 9999. Every value is written out, so members can be reordered
 * freely, but changing a number changes which member an int cast yields.
 */
using UnityEngine;

public enum SkillDetail : int
{
	DEFAULT = 0,
	AvoidProb = 3000,
	ReduceCriticalDamage = 3001,
	IncreaseCriticalProb = 3002,
	DoubleAttackPowerFromHPPercent = 3003,
	HPPercentReduce = 3004,
	ProbDoubleAttack = 3005,
	HealHPByTurn = 3006,
	MassAttackByPercent = 3007,
	AttackPowerMuliply = 3008,
	DamageReduceByPercent = 3009,
	PermanentlyOppenentAttackPowerReduceByPercent = 3010,
	NextTwoTurnEnemyDefencePowerReduceByPercent = 3011,
	IgnoreEnemyDefencePowerAttack = 3012,
	ReduceEnemyHealPowerByPercent	= 3013,
	AddAttackDamageByPercent = 3014,
	CopyDamagePowerFromPreAttackedUserPower = 3015,
	IgnoreDamageByPercent = 3016,
	CoverColleagueDamageByPercent = 3017,
	ProvokeEnemyIncreaseAgro = 3018,
	PowerfulMagicAttackByPercent = 3019,
	ReduceDamageByPercent = 3020,
	ConfuseEnemyAndOneTurnStun = 3021,
	IncreaseColleagueAvoidProbByPercent = 3022,
	IncreaseColleagueAttackPowerByPercent = 3023,
	DecreaseFirstAttackSelectRingSpeedByPercent = 3024,
	RecoveryHPFromEnemyDamaged = 3025,
	IncreaseAttackPowerByLeaderMonsterDecreaseAttackPower = 3026,
	
	DefencePowerIncrease = 3027,
	HPIncrease = 3028,
	DamageDecrease = 3029,
	CriticalPercentIncrease = 3030,
	CriticalDamageDecrease = 3031,

	IncreaseAttackPowerByAbsoluteValue = 3032,
	IncreaseDefencePowerByAbsoluteValue = 3033,
	IncreaseHPByAbsoluteValue = 3034,

	AttackByAttackPowerXPercentProbabilityAndStaticValueX = 3035,
	AttackByAttackPowerXPercent = 3036,
	RecoverByXPercentAndStaticValueX = 3037,
	AttackByPercentWithDefencePercentAndAttackPercent = 3038,
	AttackByPercentWithHPPercentAndAttackPercent = 3039,

	IncreaseAttackPowerAndDefencePower = 3040,
	IncreaseAttackPowerAndMaxHP = 3041,
	IncreaseAttackPowerAndAvoidPercent = 3042,
	IncreaseAttackPowerAndCriticalPercent = 3043,
	IncreaseDefencePowerAndMaxHP = 3044,
	IncreaseDefencePowerAndAvoidPercent = 3045,
	IncreaseDefencePowerAndCriticalPercent = 3046,
	/// <summary>
	/// 3047 is the highest effect in the run, and every number from 3000 to 3047 is taken, so a new
	/// effect would need 3048.
	/// </summary>
	DefenceByDefencePowerXPercentProbabilityAndStaticValueX = 3047,

	/// <summary>
	/// At 9999 this member sits far outside the 3000 to 3047 run, so any test for values in that
	/// run excludes it.
	/// </summary>
	ReduceEnemyHealPowerByPercentEffectClone = 9999
}
