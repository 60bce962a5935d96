/*
 * Explicit values run from 1 to 4, so the enum's default value 0 names no member.
 */
using UnityEngine;

public enum ServerEventDataType : int
{
	USER_EXP_UP = 1,
	MONSTER_EXP_UP = 2,
	MONSTER_SKILL_UP = 3,
	ITEM_DROP_UP = 4
}
