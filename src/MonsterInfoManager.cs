/*
 * Loads the monster definition table from a CSV asset once into a dictionary keyed by MonsterID,
 * then answers lookups and small classification questions. SetCSVInfo splits the asset with
 * CSVReader and hands the grid to SetCsvData, which builds one MonsterInfo per data row by reading
 * columns at the positions given by the MInfo enum. On the USA service, three display columns come
 * from their _US variants when the grid has them. Instance lazily creates a scene-surviving
 * holder, and the indexer and isExistMonsterCoinClassID report missing IDs without throwing.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterInfoManager : MonoBehaviour {
	/// <summary>
	/// Set only after a load finishes; if parsing throws, a later SetCSVInfo call tries again, and
	/// rows already added stay because duplicate IDs are skipped.
	/// </summary>
	private bool isInited = false;
	
	/// <summary>
	/// Each member's value is its column index in the CSV, counted from 0, so inserting, removing
	/// or reordering a member shifts every column read after it. Several members, such as Sum,
	/// Skill1Name or RebirthCost, are never read but still hold their position.
	/// </summary>
	private enum MInfo
	{
		MonsterID = 0,
		Rarity,
		Species,
		Alignment,
		Tier,
		PotentialType,
		Name,
		ATK,
		DEF,
		HP,
		Sum,
		BaseSumStandard,
		PotentialATK,
		PotentialDEF,
		PotentialHP,
		EvolutionBonus,
		MaxATK,
		MaxDEF,
		MaxHP,
		MaxSum,
		MaxEHATK,
		MaxEHDEF,
		MaxEHHP,
		MaxEHSum,
		SCFire,
		SCEarth,
		SCAir,
		SCWater,
		SCSoul,
		SCSUM,
		SummonTime,
		AttackType,
		MonDescription,
		Skill1ID,
		Skill2ID,
		Skill3ID,
		LeaderSkill,
		Skill1Name,
		Skill2Name,
		Skill3Name,
		LeaderSkillName,
		ECFire,
		ECEarth,
		ECAir,
		ECWater,
		ECSoul,
		ET,
		EM,
		EnhanceTime,
		EVCFire,
		EVCEarth,
		EVCAir,
		EVCWater,
		EVCSoul,
		EVT,
		EVMElder,
		EVMMaster,
		EvolutionTime,
		SAEXP,
		EXPTYPE,
		RewardWhenDeleted,
		MonNameTextID,
		MonDescriptionID,
		CoinPos,
		CoinPosType,
		SpriteNumber,
		Skill1Point,
		Skill2Point,
		Skill3Point,
		LeaderSkillpoint,
		SkillGrade,
		SkillBonus,
		TCFire,
		TCEarth,
		TCAir,
		TCWater,
		TCSoul,
		RebirthCost,
		NormalMax,
		ElderMax,
		MasterMax,
		MonType,
		Rebirth_Count,
		Rebirth_1,
		Rebirth_2,
		Rebirth_3,
		Rebirth_4,
		Rebirth_5,
		Potential,
		Strong_Birth,
		Drop_Tower,
		CoinPos_US,
		CoinPosType_US,
		SpriteNumber_US
	}
	private static MonsterInfoManager _instance = null;
	private Dictionary<int, MonsterInfo> _monsterInfoDict = new Dictionary<int, MonsterInfo>();
	public Dictionary<int, MonsterInfo> monsterInfoDict
	{
		get { return _monsterInfoDict; }
	}                

	/// <summary>
	/// Returns null for an unknown ID rather than throwing, unlike indexing monsterInfoDict
	/// directly.
	/// </summary>
	public MonsterInfo this[int classID] 
	{
		get
		{
			if (!monsterInfoDict.ContainsKey(classID))
				return null;
			
			return _monsterInfoDict[classID] ; 
		}
	}
	
	/// <summary>
	/// Created on first access as a new GameObject; Awake then marks it to survive scene loads.
	/// </summary>
	public static MonsterInfoManager Instance
	{
		get
		{
			if (_instance == null)
				_instance = new GameObject("MonsterInfoManager").AddComponent<MonsterInfoManager>();
			return _instance;
		}
	}
	
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	
	void OnApplicationQuit()
	{
		
		Destroy(_instance);
	}

	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

	public void SetCSVInfo(TextAsset csvFile)
	{
		if(isInited == true)
			return;
		string[,] grid = CSVReader.Instance.SplitCsvGrid(csvFile);
		
		SetCsvData(grid);
		isInited = true;
	}
	
	void SetCsvData(string[,] grid)
	{
		// The grid is indexed [column, row]; row 0 is treated as the header and the loop stops
		// before the last row index. Any empty or non-numeric cell in an int column makes
		// int.Parse throw and ends the load partway.
		for(int i = 1 ; i < grid.GetUpperBound(1); i++)
		{
			MonsterInfo monInfo = new MonsterInfo();
			monInfo.MonsterID 			= int.Parse( grid[(int)(MInfo.MonsterID),i]);
			monInfo.Rarity 				= int.Parse( grid[(int)(MInfo.Rarity),i]);
			monInfo.Species 			= int.Parse( grid[(int)(MInfo.Species),i]);		
			monInfo.Alignment 			= int.Parse( grid[(int)(MInfo.Alignment),i]);
			monInfo.Tier 				= int.Parse( grid[(int)(MInfo.Tier),i]);
			monInfo.Name				= grid[(int)(MInfo.Name),i];
			monInfo.ATK 				= int.Parse( grid[(int)(MInfo.ATK),i]);		
			monInfo.DEF 				= int.Parse( grid[(int)(MInfo.DEF),i]);
			monInfo.HP 					= int.Parse( grid[(int)(MInfo.HP),i]);
			monInfo.PotentialATK 		= int.Parse( grid[(int)(MInfo.PotentialATK),i]);
			monInfo.PotentialDEF 		= int.Parse( grid[(int)(MInfo.PotentialDEF),i]);
			monInfo.PotentialHP 		= int.Parse( grid[(int)(MInfo.PotentialHP),i]);
			monInfo.SCFire 				= int.Parse( grid[(int)(MInfo.SCFire),i]);
			monInfo.SCEarth 			= int.Parse( grid[(int)(MInfo.SCEarth),i]);
			monInfo.SCAir 				= int.Parse( grid[(int)(MInfo.SCAir),i]);
			monInfo.SCWater 			= int.Parse( grid[(int)(MInfo.SCWater),i]);
			monInfo.SCSoul				= int.Parse( grid[(int)(MInfo.SCSoul),i]);
			monInfo.SummonTime 			= int.Parse( grid[(int)(MInfo.SummonTime),i]);
			monInfo.AttackType 			= int.Parse( grid[(int)(MInfo.AttackType),i]);
			monInfo.MonDescription		= grid[(int)(MInfo.MonDescription),i];
			monInfo.Skill1ID 			= int.Parse( grid[(int)(MInfo.Skill1ID),i]);
			monInfo.Skill2ID 			= int.Parse( grid[(int)(MInfo.Skill2ID),i]);
			monInfo.Skill3ID 			= int.Parse( grid[(int)(MInfo.Skill3ID),i]);
			monInfo.LeaderSkill 		= int.Parse( grid[(int)(MInfo.LeaderSkill),i]);
			monInfo.ECFire 				= int.Parse( grid[(int)(MInfo.ECFire),i]);
			monInfo.ECEarth 			= int.Parse( grid[(int)(MInfo.ECEarth),i]);
			monInfo.ECAir 				= int.Parse( grid[(int)(MInfo.ECAir),i]);
			monInfo.ECWater 			= int.Parse( grid[(int)(MInfo.ECWater),i]);
			monInfo.ECSoul 				= int.Parse( grid[(int)(MInfo.ECSoul),i]);
			monInfo.ET 					= int.Parse( grid[(int)(MInfo.ET),i]);
			monInfo.EM 					= int.Parse( grid[(int)(MInfo.EM),i]);
			monInfo.EnhanceTime 		= int.Parse( grid[(int)(MInfo.EnhanceTime),i]);
			monInfo.EVCFire 			= int.Parse( grid[(int)(MInfo.EVCFire),i]);
			monInfo.EVCEarth 			= int.Parse( grid[(int)(MInfo.EVCEarth),i]);
			monInfo.EVCAir 				= int.Parse( grid[(int)(MInfo.EVCAir),i]);
			monInfo.EVCWater 			= int.Parse( grid[(int)(MInfo.EVCWater),i]);
			monInfo.EVCSoul 			= int.Parse( grid[(int)(MInfo.EVCSoul),i]);
			monInfo.EVT 				= int.Parse( grid[(int)(MInfo.EVT),i]);
			monInfo.EVMElder 			= int.Parse( grid[(int)(MInfo.EVMElder),i]);
			monInfo.EVMMaster 			= int.Parse( grid[(int)(MInfo.EVMMaster),i]);
			monInfo.EvolutionTime 		= int.Parse( grid[(int)(MInfo.EvolutionTime),i]);
			// float.Parse uses the invariant culture, so "1.5" reads the same in every
			// locale.
			monInfo.SAEXP 				= float.Parse( grid[(int)(MInfo.SAEXP),i], System.Globalization.CultureInfo.InvariantCulture);
			monInfo.EXPTYPE 			= int.Parse( grid[(int)(MInfo.EXPTYPE),i]);
			monInfo.RewardWhenDeleted 	= int.Parse( grid[(int)(MInfo.RewardWhenDeleted),i]);
			monInfo.MonNameTextID 		= int.Parse( grid[(int)(MInfo.MonNameTextID),i]);
			monInfo.MonDescriptionID	= int.Parse( grid[(int)(MInfo.MonDescriptionID),i]);
			monInfo.CoinPos 			= int.Parse( grid[(int)(MInfo.CoinPos),i]);
			monInfo.CoinPosType 		= int.Parse( grid[(int)(MInfo.CoinPosType),i]);
			monInfo.SpriteNumber 		= int.Parse( grid[(int)(MInfo.SpriteNumber),i]);
			monInfo.TCFire 				= int.Parse( grid[(int)(MInfo.TCFire),i]);
			monInfo.TCEarth 			= int.Parse( grid[(int)(MInfo.TCEarth),i]);
			monInfo.TCAir 				= int.Parse( grid[(int)(MInfo.TCAir),i]);
			monInfo.TCWater 			= int.Parse( grid[(int)(MInfo.TCWater),i]);
			monInfo.TCSoul 				= int.Parse( grid[(int)(MInfo.TCSoul),i]);
			monInfo.MonType 			= int.Parse( grid[(int)(MInfo.MonType),i]);
			monInfo.Rebirth_Count 		= int.Parse( grid[(int)(MInfo.Rebirth_Count),i]);
			monInfo.Rebirth_1 			= int.Parse( grid[(int)(MInfo.Rebirth_1),i]);
			monInfo.Rebirth_2 			= int.Parse( grid[(int)(MInfo.Rebirth_2),i]);
			monInfo.Rebirth_3 			= int.Parse( grid[(int)(MInfo.Rebirth_3),i]);
			monInfo.Rebirth_4 			= int.Parse( grid[(int)(MInfo.Rebirth_4),i]);
			monInfo.Rebirth_5 			= int.Parse( grid[(int)(MInfo.Rebirth_5),i]);
			
			// The length check lets a grid without the _US columns load without an index error;
			// SpriteNumber_US is the last member, so if it fits, CoinPos_US and CoinPosType_US do
			// too. Other services keep the base values.
			if (grid.GetLength(0) > (int)MInfo.SpriteNumber_US && MT2.Instance.serviceType == MT2.ServiceType.USA)
			{
				monInfo.CoinPos 		= int.Parse( grid[(int)(MInfo.CoinPos_US),i]);
				monInfo.CoinPosType 	= int.Parse( grid[(int)(MInfo.CoinPosType_US),i]);
				monInfo.SpriteNumber 	= int.Parse( grid[(int)(MInfo.SpriteNumber_US),i]);
			}
			// When a MonsterID repeats, the first row wins and later ones are silently dropped.
			if(!monsterInfoDict.ContainsKey(monInfo.MonsterID))
			{
				monsterInfoDict.Add(monInfo.MonsterID,monInfo);	
			}
		}
	}

	/// <summary>
	/// Maps 1 to 5 onto fixed labels; for example, 3 gives RARE, while 0 or 6 gives ERROR.
	/// </summary>
	public string getRarityName(int rarity)
	{
		switch(rarity)
		{
		case 1:
			return "COMMON";
		case 2:
			return "UNCOMMON";
		case 3:
			return "RARE";
		case 4:
			return "LEGEND";
		case 5:
			return "UNIQUE";
		}
		
		return "ERROR";
	}

	/// <summary>
	/// Same as ContainsKey on the loaded dictionary, so it is false for every ID until SetCSVInfo
	/// has run.
	/// </summary>
	public bool isExistMonsterCoinClassID(int classID)
	{
		if(!monsterInfoDict.ContainsKey(classID))
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Judged by ID range alone, without the loaded table: 70000 through 79999 give true, while
	/// 69999 and 80000 give false.
	/// </summary>
	public static bool isMaterialMonster(int monsterID)
	{
		if(monsterID >= 70000 
		   && monsterID < 80000)
		{
			return true;
		}
		
		return false;
	}
}
