/// <summary>
/// Holds one tower floor's stats, drops, skills and battle settings as settable properties, built
/// from a Tower by ConvertTowerToTowerInfo. Each call returns a new instance and copies the values
/// one by one, renaming some: MonsterID becomes MonID and DropMonster becomes DropMonID. The skill
/// slots shift down by one, so tower.Skill1 lands in Skill0ID and tower.Skill5 in Skill4ID.
/// TowerAlignment is not copied and stays 0.
/// </summary>
public class TowerInfo
{
    public int TowerID { get; set; }
    public int Floor { get; set; }
    public int MonID { get; set; }
    public int Grade { get; set; }
    public int ATK { get; set; }
    public int DEF { get; set; }
    public int HP { get; set; }
    public int DropMonID { get; set; }
    public int MonDropRate { get; set; }
    public int DropItem1ID { get; set; }
    public int Item1DropRate { get; set; }
    public int DropItem2ID { get; set; }
    public int Item2DropRate { get; set; }
    public int Skill0ID { get; set; }
    public int Skill1ID { get; set; }
    public int Skill2ID { get; set; }
    public int Skill3ID { get; set; }
    public int Skill4ID { get; set; }
    public int EXP { get; set; }
    public int BPCost { get; set; }
    public float BarSpeed { get; set; }
    public int BarWidth { get; set; }
	public int RaidRate { get; set; }
    public int RaidID { get; set; }

	// 중간 보상 (몬스터와 아이템)
	public int CBattle { get; set; }
	// 수집 보상 (몬스터와 아이템)
	public int UCBattle { get; set; }
	public int RBattle { get; set; }
	// 리그 속성
	public int LBattle { get; set; }
	// 레어도
	public int Rarity { get; set; }

	// 속성
	public int TowerAlignment { get; set; }

	/// <summary>
	/// A null tower throws NullReferenceException on the first property read.
	/// </summary>
	public static TowerInfo ConvertTowerToTowerInfo(Tower tower)
	{
		return new TowerInfo()
		{
			TowerID = tower.TowerID,
			Floor = tower.Floor,
			MonID = tower.MonsterID,
			Grade = tower.Grade,
			ATK = tower.Atk,
			DEF = tower.Def,
			HP = tower.Hp,
			DropMonID = tower.DropMonster,
			MonDropRate = tower.MonsterDropRate,
			DropItem1ID = tower.DropItem1,
			Item1DropRate = tower.Item1DropRate,
			DropItem2ID = tower.DropItem2,
			Item2DropRate = tower.Item2DropRate,
			Skill0ID = tower.Skill1, 
			Skill1ID = tower.Skill2,
			Skill2ID = tower.Skill3,
			Skill3ID = tower.Skill4,
			Skill4ID = tower.Skill5,
			EXP = tower.Exp,
			BPCost = tower.BpCost,
			BarSpeed = tower.BarSpeed,
			BarWidth = tower.BarWidth,
			RaidRate = tower.RaidRate,
			RaidID = tower.RaidID,
			CBattle = tower.CBattle,
			UCBattle = tower.UCBattle,
			RBattle = tower.RBattle,
			LBattle = tower.LBattle,
			Rarity = tower.Rarity
		};  
	}
}
