using System.Collections.Generic;

/// <summary>
/// One owned monster as the server sends it. The e_* values match the table columns
/// (Rarity, Species, Alignment, PotentialType, AttackType).
/// </summary>
public class Monster
{
	public enum e_rarity
	{
		COMMON = 1,
		UNCOMMON = 2,
		RARE = 3,
		LEGEND = 4,
		UNIQUE = 5,
	}

	/// <summary>
	/// Same order as the Species* ids of FormationBonusManager.
	/// </summary>
	public enum e_species
	{
		HUMANOID = 1,
		UNDEAD = 2,
		WILDBEAST = 3,
		IMOTAL = 4,
		SPIRIT = 5,
		ANCIENT = 6,
	}

	/// <summary>
	/// Same values as popupSelectionAlignment.Alignment (Light, Neutrality, Dark).
	/// </summary>
	public enum e_alignment
	{
		GOOD = 1,
		NEUTRAL = 2,
		EVIL = 3,
	}

	public enum e_potential
	{
		ATTACK = 1,
		DEFENCE = 2,
		BALANCE = 3,
	}

	public enum e_attack
	{
	}

	public System.Guid MonsterIDX;
	public int ClassID;
	public byte Tier;
	public int Atk;
	public int Def;
	public int Hp;
	// summon cost
	public short SCAir;
	public short SCEarth;
	public short SCFire;
	public short SCSoul;
	public short SCWater;
	public short SCToken;
	// training cost
	public short TCAir;
	public short TCEarth;
	public short TCFire;
	public short TCSoul;
	public short TCWater;
	// evolution cost
	public short EVCAir;
	public short EVCEarth;
	public short EVCFire;
	public short EVCSoul;
	public short EVCWater;
	public short EVCToken;
	public int EVCElderMaterial;
	public int EVCMasterMaterial;
	public int Skill1;
	public int Skill2;
	public int Skill3;
	public int LeaderSkill;
	public int SAExp;
	public byte EXPType;
	public int DeleteReward;
	/// <summary>
	/// Seconds left until the monster has recovered; 0 when ready.
	/// </summary>
	public int RegenTime;
	/// <summary>
	/// When the monster has recovered. The writer sends RegenDate - now as RegenTime.
	/// </summary>
	public System.DateTime RegenDate;
	public short Slot;
	public byte Position;
	public byte Reborn;
	public byte Evolution;
	public byte Enhance;
	public int CurrentHp;
	public short Level;
	public short MaxLevel;
	public long Exp;
	public e_rarity Rarity;
	public e_species Species;
	public e_alignment Alignment;
	public e_potential Potential;
	public e_attack AttackType;
	public int CoinPosition;
	public byte MonsterType;
	public List<Seed> Seeds = new List<Seed>();
}
