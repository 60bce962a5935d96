using System.Collections.Generic;

/// <summary>
/// One tower floor (its enemy and rewards) as the server sends it.
/// </summary>
public class Tower
{
	public int TowerID;
	public short Floor;
	public int MonsterID;
	public byte Rarity;
	public byte Grade;
	public int Atk;
	public int Def;
	public int Hp;
	public int CurrentHp;
	public int DropMonster;
	public int DropItem1;
	public int DropItem2;
	public int MonsterDropRate;
	public int Item1DropRate;
	public int Item2DropRate;
	public int Skill1;
	public int Skill2;
	public int Skill3;
	public int Skill4;
	public int Skill5;
	public short Exp;
	public short BpCost;
	public float BarSpeed;
	public short BarWidth;
	public int CBattle;
	public int UCBattle;
	public int RBattle;
	public int LBattle;
	public byte Alignment;
	public List<int> SPMonster = new List<int>();
	/// <summary>
	/// Not sent; only the tower table fills these.
	/// </summary>
	public int RaidRate;
	public int RaidID;
}
