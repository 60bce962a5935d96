using Nettention.Proud;

/// <summary>
/// Table values of MonsterInfo.Alignment, Rarity and Species (the same numbers as Monster's
/// e_alignment, e_rarity and e_species), and the host the requests go to.
/// </summary>
public static class Const
{
	public const HostID SERVERID = HostID.HostID_Server;

	public const int ALIGNMENT_LIGHT = 1;
	public const int ALIGNMENT_NEUTRAL = 2;
	public const int ALIGNMENT_DARK = 3;

	public const int RARITY_numOne = 1;
	public const int RARITY_numTwo = 2;
	public const int RARITY_numThree = 3;
	public const int RARITY_numFour = 4;
	public const int RARITY_numFive = 5;

	public const int SPECIES_HUMANOID = 1;
	public const int SPECIES_UNDEAD = 2;
	public const int SPECIES_wildbeast = 3;
	public const int SPECIES_IMMORTAL = 4;
	public const int SPECIES_PHANTOM = 5;
	public const int SPECIES_ANCIENT = 6;
}
