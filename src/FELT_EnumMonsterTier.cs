/// <summary>
/// Monster tier as the Tier column of Monster_Table holds it.
/// </summary>
public enum FELT_EnumMonsterTier
{
	TIER_1 = 1,
	TIER_2 = 2,
	TIER_3 = 3,
	TIER_4 = 4,
	TIER_5 = 5,
	TIER_6 = 6,
	TIER_7 = 7,
	TIER_8 = 8,
	TIER_9 = 9,
}
