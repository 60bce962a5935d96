/*
 * Values start at 1, so the default value 0 names no member.
 */
using UnityEngine;

public enum CommonMonsterType: int{
	TOWERMON = 1,
	EVENTMON = 2,
	MIXMON = 3,
	MATERIALMON = 4,
	RAIDMON = 5,
}
