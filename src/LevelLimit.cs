/*
 * Gives each tier's cap as an int, rising by ten per tier; (int)LevelLimit.Rare yields 50.
 */
using UnityEngine;

public enum LevelLimit{
	Common = 30,
	Uncommon = 40,
	Rare = 50,
	Legend = 60,
	Unique = 70,
}
