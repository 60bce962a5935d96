/*
 * Explicit ints that don't follow declaration order; TotalBundle sits at 3.
 */
using UnityEngine;

public enum CoinBoxBundleType: int{
	TOWERMON = 0,
	EVENTMON = 1,
	MIXMON = 2,
	EVOLUTIONITEM = 11,
	REINFORCEMENTITEM = 13,
	TRAININGITEM = 10,
	TotalBundle = 3,
	GOLD = 4,
}
