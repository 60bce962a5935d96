using UnityEngine;

/// <summary>
/// Gives each tier's enhance cap as an int, from Common 40 to Unique 100, in uneven steps.
/// </summary>
public enum MaxEnhanceLevel{
	Common = 40,
	Uncommon = 60,
	Rare = 80,
	Legend = 90,
	Unique = 100,
}
