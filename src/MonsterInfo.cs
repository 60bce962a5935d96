/// <summary>
/// Plain data holder for one monster row, which MonsterInfoManager fills column by column from the
/// CSV and stores under MonsterID.
/// </summary>
public class MonsterInfo
{
	/// <summary>
	/// Key in MonsterInfoManager's dictionary; a later row with the same value is dropped.
	/// </summary>
	public int MonsterID { get; set; }
	public int Rarity { get; set; }
	public int Species { get; set; }
	public int Alignment { get; set; }
	public int Tier { get; set; }
	public int PotentialType { get; set; }
	/// <summary>
	/// Name and MonDescription are the only strings, copied from their CSV cells without parsing.
	/// </summary>
	public string Name { get; set; }
	public int ATK { get; set; }
	public int DEF { get; set; }
	public int HP { get; set; }
	public int PotentialATK { get; set; }
	public int PotentialDEF { get; set; }
	public int PotentialHP { get; set; }
	public int SCFire { get; set; }
	public int SCEarth { get; set; }
	public int SCAir { get; set; }
	public int SCWater { get; set; }
	public int SCSoul { get; set; }
	public int SummonTime { get; set; }
	public int AttackType { get; set; }
	public string MonDescription { get; set; }
	public int Skill1ID { get; set; }
	public int Skill2ID { get; set; }
	public int Skill3ID { get; set; }
	public int LeaderSkill { get; set; }
	public int ECFire { get; set; }
	public int ECEarth { get; set; }
	public int ECAir { get; set; }
	public int ECWater { get; set; }
	public int ECSoul { get; set; }
	public int ET { get; set; }
	public int EM { get; set; }
	public int EnhanceTime { get; set; }
	public int EVCFire { get; set; }
	public int EVCEarth { get; set; }
	public int EVCAir { get; set; }
	public int EVCWater { get; set; }
	public int EVCSoul { get; set; }
	public int EVT { get; set; }
	public int EVMElder { get; set; }
	public int EVMMaster { get; set; }
	public int EvolutionTime { get; set; }
	/// <summary>
	/// The only floating-point field, parsed with the invariant culture.
	/// </summary>
	public float SAEXP { get; set; }
	public int EXPTYPE { get; set; }
	public int RewardWhenDeleted { get; set; }
	public int MonNameTextID { get; set; }
	public int MonDescriptionID { get; set; }
	/// <summary>
	/// CoinPos, CoinPosType and SpriteNumber are overwritten by the _US columns when those columns
	/// exist and the service type is USA.
	/// </summary>
	public int CoinPos { get; set; }
	public int CoinPosType { get; set; }
	public int SpriteNumber { get; set; }
	public int TCFire { get; set; }
	public int TCEarth { get; set; }
	public int TCAir { get; set; }
	public int TCWater { get; set; }
	public int TCSoul { get; set; }
	public int MonType { get; set; }
	public int Rebirth_Count { get; set; }
	public int Rebirth_1 { get; set; }
	public int Rebirth_2 { get; set; }
	public int Rebirth_3 { get; set; }
	public int Rebirth_4 { get; set; }
	public int Rebirth_5 { get; set; }
}
