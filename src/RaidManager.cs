/*
 * Loads raid definitions and their per-phase parts from two CSV assets into a dictionary keyed by
 * raid ID. SetCSVInfo must run before SetCSVInfoParts, because each part row is attached to the
 * RaidInfo already stored under its raid ID and rows for unknown raids are dropped. Each RaidInfo
 * keeps its parts under a "phase_partID" key, and GetPartInfo rebuilds that key for lookup. Raid
 * pairs a RaidInfo with a current phase, per-part HP and a remaining time.
 */
using System.Collections.Generic;
using UnityEngine;
using static MT2;

public class RaidManager : MonoBehaviour
{
	public const int MAX_PARTS = 4;
		
	#region Raid
	
		#region 데이터 정보

		public class RaidRewardInfo
		{
			public int rewardID;
			public int rewardGrade;
			public int monsterID;
			public int itemID;
			public int nameID;
			public int rewardTextID;
			public string name = string.Empty;
			public string rewardText = string.Empty;
		}
	
		public class RaidInfo
		{
			public int raidID;
			public int raidType;
			public int monsterID;
			public EvolutionType grade;
			public int rewardTableID0;
			public int rewardTableID1;
			public long timeLimit;
			public Dictionary<string, RaidPartInfo> parts = new Dictionary<string, RaidPartInfo>();		//	string은 phase_partId로 구성한다.

			/// <summary>
			/// Builds the same key that SetCsvDataParts stores, so phase 2, part 3 gives "2_3".
			/// Returns null when no part was loaded under that key.
			/// </summary>
			public RaidPartInfo GetPartInfo( int phase, int partID )
			{
				RaidPartInfo rInfo = null;
				if( parts.ContainsKey( string.Format("{0}_{1}", phase, partID) ) )
				{
					rInfo = parts[string.Format("{0}_{1}", phase, partID)];
				}
				else
				{
					// 伎伜籵阿하하...
				}
				return rInfo;
			}
		}
	
		public class RaidPartInfo
		{
			public int raidID;
			public int phase;
			public int partID;
			public long hp;
			public int exp;
			public int bpCoast;
			public string name;
			public string desc;
            public int formationID;
            public int formationDesc;
            public int atkUp;
            public int atkDown;
            public int hpRegen;
			public int conditionType;
			public int nameID;
			public int descID;
		}

		public class Raid
		{
		    public RaidInfo info;
		    public int raidIDX;
			public Type type = Type.Personal;
		    public byte phaseCurrent;
		    /// <summary>
		    /// Holds one HP slot per part, sized by MAX_PARTS (4), so only part indexes 0..3 fit.
		    /// </summary>
		    public long[] partsHP = new long[MAX_PARTS];
		    public long remainTime;
		}

		public enum Type
		{
			/// <summary>
			/// Guerrilla and NORMAL share the value 0, so the two names compare equal.
			/// </summary>
			Guerrilla			= 0,
			NORMAL				= 0,
			Personal			= 1,
			Friend				= 2,
			/// <summary>
			/// Max (3) is one past the largest value.
			/// </summary>
			Max					= 3
		}
		#endregion

	#endregion

	#region 정보 및 수행

	bool isInited = false;
	bool isPartsInited = false;
	
	private static RaidManager _instance = null;
	public static RaidManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("RaidManager").AddComponent<RaidManager>() as RaidManager;
			}
			return _instance;
		}
	}

	Dictionary<int, RaidInfo> _raidInfoDict = new Dictionary<int, RaidInfo>();
	public Dictionary<int, RaidInfo> raidInfoDict
	{
		get{ return _raidInfoDict;}
	}

	// get 페상위치 읽음
	public RaidInfo this[int classID]
	{
		get{ return _raidInfoDict[classID];}
	}

	void Awake() {
		DontDestroyOnLoad(this);
	}

	void OnApplicationQuit(){
		Destroy(_instance);
	}

	public void SetCSVInfo(TextAsset csvFile)
	{
		if( isInited ){
			return;
		}
		
		string[,] grid = CSVReader.Instance.SplitCsvGrid(csvFile);
		
		SetCsvData(grid);
		
		isInited = true;
	}

	public void SetCSVInfoParts(TextAsset csvFile)
	{
		if( isPartsInited ){
			return;
		}
		
		string[,] grid = CSVReader.Instance.SplitCsvGrid(csvFile);
		
		SetCsvDataParts(grid);
		
		// Set even when no part row matched a loaded raid, so calling again after SetCSVInfo does
		// not reparse. Load the raids first.
		isPartsInited = true;
	}

	private void SetCsvData(string[,] grid)
	{
		// Reads rows 1 up to, but not including, GetUpperBound(1) of the [column, row] grid,
		// taking columns 0..6 in order. When a raid ID repeats, the first row is kept.
		for( int i = 1; i < grid.GetUpperBound(1); ++i)
		{
			int j = 0;
			RaidInfo rInfo = new RaidInfo();
			rInfo.raidID = int.Parse(grid[j, i]); j++;
			rInfo.raidType = int.Parse(grid[j, i]); j++;
			rInfo.monsterID = int.Parse(grid[j, i]); j++;
			rInfo.grade = (EvolutionType)int.Parse(grid[j, i]); j++;
			rInfo.rewardTableID0 = int.Parse(grid[j, i]); j++;
			rInfo.rewardTableID1 = int.Parse(grid[j, i]); j++;
			rInfo.timeLimit = long.Parse(grid[j, i]); j++;

			if (!raidInfoDict.ContainsKey(rInfo.raidID)){
				raidInfoDict.Add(rInfo.raidID, rInfo);
			}
		}
	}

	private void SetCsvDataParts(string[,] grid)
	{
		for( int i = 1; i < grid.GetUpperBound(1); ++i)
		{
			int j = 0;
			RaidPartInfo rpInfo = new RaidPartInfo();
			rpInfo.raidID = int.Parse(grid[j, i]); j++;
			rpInfo.phase = int.Parse(grid[j, i]); j++;
			rpInfo.partID = int.Parse(grid[j, i]); j++;
			rpInfo.hp = long.Parse(grid[j, i]); j++;
			rpInfo.exp = int.Parse(grid[j, i]); j++;
			rpInfo.bpCoast = int.Parse(grid[j, i]); j++;
			rpInfo.name = grid[j, i]; j++;
			rpInfo.desc = grid[j, i]; j++;
			rpInfo.conditionType = int.Parse(grid[j, i]); j++;
			rpInfo.nameID = int.Parse(grid[j, i]); j++;
			// formationID, formationDesc, atkUp, atkDown and hpRegen have no column here and stay
			// 0.
			rpInfo.descID = int.Parse(grid[j, i]); j++;

			// parts
			if (raidInfoDict.ContainsKey(rpInfo.raidID)){
				string pIDX = string.Format("{0}_{1}", rpInfo.phase, rpInfo.partID);
				// Dictionary.Add throws ArgumentException if one raid lists the same phase and
				// part twice. Parsing stops there and isPartsInited stays false.
				raidInfoDict[rpInfo.raidID].parts.Add( pIDX, rpInfo );
			}
		}
	}
	#endregion
}
