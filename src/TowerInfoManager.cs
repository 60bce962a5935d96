/*
 * Loads tower floor data from CSV text assets into lookup tables and answers floor and tower
 * queries over them. One instance is created on first access to Instance and kept across scene
 * loads. The CSV loaders must run before the indexer or the query methods, which read only what
 * has been loaded. Regular tower rows are grouped into one list per tower ID, event tower rows go
 * into EventTowerInfoDict, and a separate table maps tower IDs to floor counts. The indexer looks
 * in the regular table first and falls back to the event table; GetTowerEventType combines the
 * event table with EventManager's event table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class TowerInfoManager : MonoBehaviour
{
    bool isInited = false;
	
	/// <summary>
	/// Column positions of the tower CSV: each member's value is the column index SetCsvData reads,
	/// so the CSV column order must match this order. Reference, DropItem3ID through Item5DropRate,
	/// and MonEXP are not read by SetCsvData.
	/// </summary>
	private enum TInfo
	{
		TowerID,              // 0
		Floor,                // 1
		MonID,                // 2
		Grade,                // 3
		Reference,            // 4
		ATK,                  // 5
		DEF,                  // 6
		HP,                   // 7
		DropMonID,            // 8
		MonDropRate,          // 9
		DropItem1ID,          // 10
		Item1DropRate,        // 11
		DropItem2ID,          // 12
		Item2DropRate,        // 13
		DropItem3ID,          // 14
		Item3DropRate,        // 15
		DropItem4ID,          // 16
		Item4DropRate,        // 17
		DropItem5ID,          // 18
		Item5DropRate,        // 19
		Skill0ID,             // 20
		Skill1ID,             // 21
		Skill2ID,             // 22
		Skill3ID,             // 23
		Skill4ID,             // 24  
		EXP,                  // 25
		BPCost,               // 26
		BarSpeed,             // 27
		BarWidth,             // 28
        RaidRate,             // 29
        RaidID,               // 30
        CBattle,              // 31
        UCBattle,             // 32
        RBattle,              // 33
        LBattle,              // 34
        Rarity,               // 35
        MonEXP,                // 36
        TowerAlignment      //37
    }
	
	private static TowerInfoManager _instance = null;
	
	/// <summary>
	/// TutorialTier has the same value as Tower1, 1000, which is also the starting ID in SetCsvData
	/// and the lowest result of getLastTowerID.
	/// </summary>
	public enum TowerID
	{
		Tower1 = 1000,
		Tower2 = 1001,
		Tower3 = 1002,
		Tower4 = 1003,
		Tower5 = 1004,
		Tower6 = 1005,
		Tower7 = 1006,
		Tower8 = 1007,
		TutorialTier = Tower1,
	}
	
	void Start()
	{
				
	}
	
	void Awake()
	{
		// Keeps the component, and the tables it has loaded, alive across scene changes.
		DontDestroyOnLoad(this);
	}
	
	void OnApplicationQuit()
	{
		Destroy(_instance);
	}
	
	void Update()
	{
				
	}
	
	/// <summary>
	/// Event tower floors keyed by tower ID; SetCsvDataEventTower clears and refills it, and the
	/// indexer reads it as a fallback.
	/// </summary>
	public Dictionary<int, List<TowerInfo>> EventTowerInfoDict = new Dictionary<int, List<TowerInfo>>();
	
    /// <summary>
    /// Maps tower ID to floor count, as read from the first two CSV columns by SetCsvDataTower.
    /// </summary>
    Dictionary<int, int> _towerDict = new Dictionary<int, int>();

    public Dictionary<int, int> towerDict
    {
        get
        {
            return _towerDict;
        }        
    }

	Dictionary<int, List<TowerInfo>> _towerInfoDict = new Dictionary<int, List<TowerInfo>>();
	
	Dictionary<int, List<TowerInfo>> towerInfoDict
	{
		get
		{
			return _towerInfoDict;
		}
		
	}
	
	/// <summary>
	/// Returns the floor rows for a tower ID from the regular table first, then from the event
	/// table, and null if neither has it. An ID present in both returns the regular list.
	/// </summary>
	public List<TowerInfo> this[int curTowerID]
	{
		get
		{
			if(_towerInfoDict.ContainsKey(curTowerID))
			{
				return _towerInfoDict[curTowerID];
			}
			else
			{
				if(EventTowerInfoDict.ContainsKey(curTowerID))
				{
					return EventTowerInfoDict[curTowerID];
				}
			}
			
			return null;        
		}
	}

	/// <summary>
	/// Creates a new GameObject carrying this component on first access; later accesses return that
	/// same instance.
	/// </summary>
	public static TowerInfoManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new GameObject("TowerInfoManager").AddComponent<TowerInfoManager>();
			}
			
			return _instance;
		}
	}
	
	public readonly float setTowerCoolTime = 0.3f;
	
	/// <summary>
	/// Only the first call parses. Later calls return at once, even with a different file, because
	/// isInited is never reset here.
	/// </summary>
	public void SetCSVInfo(TextAsset csvFile)
	{
		if(isInited == true) return;
		
		string[,] grid = CSVReader.Instance.SplitCsvGrid(csvFile);
		
		SetCsvData (grid);

        isInited = true;
    }
	
	/// <summary>
	/// Has no init guard, so each call rebuilds the table; SetCsvDataTower clears it first.
	/// </summary>
	public void SetCSVTower(TextAsset csvFile)
	{
		string[,] grid = CSVReader.Instance.SplitCsvGrid(csvFile);
		
		SetCsvDataTower(grid);
    }
	
	public void SetCSVInfoEventTower(TextAsset csvFile)
	{
		string[,] grid = CSVReader.Instance.SplitCsvGrid(csvFile);
		
        SetCsvDataEventTower(grid);
    }
	
	/// <summary>
	/// Groups consecutive rows with the same TowerID into one list. Each tower's rows must be
	/// contiguous; if an ID reappears after another ID, Add throws on the duplicate key. Example:
	/// IDs 1000, 1000, 1001 store a two-row list under 1000 when the third row arrives, and the
	/// final one-row list under 1001 after the loop.
	/// </summary>
	void SetCsvData(string[,] grid)
	{
		int curTowerID = 1000;

        int lastTowerID = 1000;

        List<TowerInfo> curTowerInfoList = new List<TowerInfo>();
		
		// Row 0 is the header; rows 1 through GetUpperBound(1) - 1 are read.
		for(int i = 1; i < grid.GetUpperBound(1); ++i)
		{
			TowerInfo info = new TowerInfo();
			
			info.TowerID = int.Parse(grid[(int)TInfo.TowerID, i]);
			info.Floor = int.Parse(grid[(int)TInfo.Floor, i]);
			info.MonID = int.Parse(grid[(int)TInfo.MonID, i]);
			info.Grade = int.Parse(grid[(int)TInfo.Grade, i]);
			info.ATK = int.Parse(grid[(int)TInfo.ATK, i]);
			info.DEF = int.Parse(grid[(int)TInfo.DEF, i]);
			info.HP = int.Parse(grid[(int)TInfo.HP, i]);
			info.DropMonID = int.Parse(grid[(int)TInfo.DropMonID, i]);
			info.MonDropRate = int.Parse(grid[(int)TInfo.MonDropRate, i]);
			info.DropItem1ID = int.Parse(grid[(int)TInfo.DropItem1ID, i]);
			info.Item1DropRate = int.Parse(grid[(int)TInfo.Item1DropRate, i]);
			info.DropItem2ID = int.Parse(grid[(int)TInfo.DropItem2ID, i]);
			info.Item2DropRate = int.Parse(grid[(int)TInfo.Item2DropRate, i]);
			info.Skill0ID = int.Parse(grid[(int)TInfo.Skill0ID, i]);
			info.Skill1ID = int.Parse(grid[(int)TInfo.Skill1ID, i]);
			info.Skill2ID = int.Parse(grid[(int)TInfo.Skill2ID, i]);
			info.Skill3ID = int.Parse(grid[(int)TInfo.Skill3ID, i]);
			info.Skill4ID = int.Parse(grid[(int)TInfo.Skill4ID, i]);
			info.EXP = int.Parse(grid[(int)TInfo.EXP, i]);
			info.BPCost = int.Parse(grid[(int)TInfo.BPCost, i]);
			// Invariant culture makes a decimal point parse the same under any device locale.
			info.BarSpeed = float.Parse(grid[(int)TInfo.BarSpeed, i], CultureInfo.InvariantCulture);
			info.BarWidth = int.Parse(grid[(int)TInfo.BarWidth, i]);
            info.RaidRate = int.Parse(grid[(int)TInfo.RaidRate, i]);
            info.RaidID = int.Parse(grid[(int)TInfo.RaidID, i]);
            info.CBattle = int.Parse(grid[(int)TInfo.CBattle, i]);
            info.UCBattle = int.Parse(grid[(int)TInfo.UCBattle, i]);
            info.RBattle = int.Parse(grid[(int)TInfo.RBattle, i]);
            info.LBattle = int.Parse(grid[(int)TInfo.LBattle, i]);
            info.Rarity = int.Parse(grid[(int)TInfo.Rarity, i]);
            info.TowerAlignment = int.Parse(grid[(int)TInfo.TowerAlignment, i]);

            lastTowerID = info.TowerID;
			
			// When the ID changes, the finished list is stored under the previous ID. An empty
			// list, which happens when the first row is not 1000, is not stored; only the current
			// ID moves on.
			if(info.TowerID != curTowerID)
			{
				if(curTowerInfoList.Count > 0)
				{
					towerInfoDict.Add(curTowerID, curTowerInfoList);
					
					curTowerInfoList = new List<TowerInfo>();
				}
				
				curTowerID = info.TowerID;				
			}
			
			curTowerInfoList.Add(info);
		}

        // Stores the last group, which the loop never flushes. With no data rows, this adds an
        // empty list under 1000.
        if (!towerInfoDict.ContainsKey(lastTowerID))
        {
            towerInfoDict.Add(lastTowerID, curTowerInfoList);
        }

    }
	
	void SetCsvDataTower(string[,] grid)
	{
		_towerDict.Clear();
		
		// Duplicate IDs keep the first floor count seen.
		for(int i = 1; i < grid.GetUpperBound(1); ++i)
		{
			int index = 0;
			
			int curTowerID = int.Parse(grid[index++, i]);
			int floorCount = int.Parse(grid[index++, i]);
			
            if (!_towerDict.ContainsKey(curTowerID))
            {
                _towerDict.Add(curTowerID, floorCount);
            }
		}
	}
	
	/// <summary>
	/// Reads columns with a running index in the same layout as TInfo. Rows are grouped by TowerID
	/// in any order, because an existing list is reused.
	/// </summary>
	void SetCsvDataEventTower(string[,] grid)
	{
		EventTowerInfoDict.Clear();
		
		for(int i = 1; i < grid.GetUpperBound(1); ++i)
		{
			TowerInfo info = new TowerInfo();
			int index = 0;
	        info.TowerID = int.Parse(grid[index++, i]);
	        info.Floor = int.Parse(grid[index++, i]);
	        info.MonID = int.Parse(grid[index++, i]);
	        info.Grade = int.Parse(grid[index++, i]);
	        // Skips column 4, Reference.
	        index++;// reference
	        // Parsed as a float and then truncated toward zero, so "12.7" becomes 12.
	        info.ATK = (int)float.Parse(grid[index++, i], CultureInfo.InvariantCulture);
	        info.DEF = (int)float.Parse(grid[index++, i], CultureInfo.InvariantCulture);
	        info.HP = (int)float.Parse(grid[index++, i], CultureInfo.InvariantCulture);
	        info.DropMonID = int.Parse(grid[index++, i]);
	        info.MonDropRate = int.Parse(grid[index++, i]);
	        info.DropItem1ID = int.Parse(grid[index++, i]);
	        info.Item1DropRate = int.Parse(grid[index++, i]);
	        info.DropItem2ID = int.Parse(grid[index++, i]);
	        info.Item2DropRate = int.Parse(grid[index++, i]);
	        // Steps over the six columns 14 to 19 (DropItem3ID to Item5DropRate), so Skill0ID is
	        // read from column 20.
	        index++;
	        index++;
	        index++;
	        index++;
	        index++;
	        index++;
			
			info.Skill0ID = int.Parse(grid[index++, i]);
	        info.Skill1ID = int.Parse(grid[index++, i]);
	        info.Skill2ID = int.Parse(grid[index++, i]);
	        info.Skill3ID = int.Parse(grid[index++, i]);
	        info.Skill4ID = int.Parse(grid[index++, i]);
	        info.EXP = int.Parse(grid[index++, i]);
	        info.BPCost = int.Parse(grid[index++, i]);
	        info.BarSpeed = float.Parse(grid[index++, i], CultureInfo.InvariantCulture);
	        info.BarWidth = int.Parse(grid[index++, i]);
            // The RaidRate and RaidID columns, 29 and 30, are stepped over. Both fields are fixed
            // to 0, as are Rarity and TowerAlignment.
            info.RaidRate = 0;
            index++;
            info.RaidID = 0;
            index++;
            info.CBattle = int.Parse(grid[index++, i]);
            info.UCBattle = int.Parse(grid[index++, i]);
            info.RBattle = int.Parse(grid[index++, i]);
            info.LBattle = int.Parse(grid[index++, i]);
            info.Rarity = 0;
            info.TowerAlignment = 0;
			
			List<TowerInfo> towerInfoList;
			
			if(EventTowerInfoDict.ContainsKey(info.TowerID))
			{
				towerInfoList = EventTowerInfoDict[info.TowerID];
			}
			else
			{
				towerInfoList = new List<TowerInfo>();
				if(EventTowerInfoDict.ContainsKey(info.TowerID) == false)
				EventTowerInfoDict.Add(info.TowerID, towerInfoList);				
			}
			
			towerInfoList.Add(info);
		}
	}
	
	/// <summary>
	/// Returns true when curFloor equals the number of rows loaded for the tower, so floors count
	/// from 1: with 10 rows, floor 10 is the last. An unknown ID throws KeyNotFoundException on the
	/// event path; on the other path the indexer returns null, so reading Count throws.
	/// </summary>
	public bool isLastFloorInCurrentTower(int curTowerID, int curFloor, bool isEventTower)
	{
		int count = 0;
		
		if(isEventTower)
		{
			count = EventTowerInfoDict[curTowerID].Count;			
		}
		else
		{	
			count = Instance[curTowerID].Count;
		}
						
		if(count == curFloor)
		{
			return true;
		}
		
		return false;
	}

    /// <summary>
    /// Returns the largest regular tower ID, never less than 1000. Event towers are not considered,
    /// and an empty table yields 1000.
    /// </summary>
    public int getLastTowerID()
    {
        int maxTowerID = 1000;     

        foreach (KeyValuePair<int, List<TowerInfo>> i in towerInfoDict)
        {
            if (i.Key > maxTowerID)
            {
                maxTowerID = i.Key;
            }
        }

        return maxTowerID;
    }

    /// <summary>
    /// Returns -1 unless the ID is an event tower and EventManager also has an entry for it;
    /// otherwise it returns that entry's type.
    /// </summary>
    public int GetTowerEventType(int towerID)
    {
        if (EventTowerInfoDict.ContainsKey(towerID) == false)
        {
            return -1;
        }

        if (EventManager.Instance.eventTableDict.ContainsKey(towerID) == false)
        {
            return -1;
        }

        return EventManager.Instance.eventTableDict[towerID].type;
    }
}
