/*
 * Loads an experience table from a CSV asset once and serves it as a two-level lookup: level
 * first, then the type column within that level. SetCSVInfo splits the asset through CSVReader,
 * and SetCsvData turns each data row into a MonsterExpInfo and fills the dictionary that the
 * indexer and getMonsterExpInfo read. Instance lazily creates the single scene-surviving holder,
 * so data must be loaded through it before lookups find anything.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MonsterExpTableManager : MonoBehaviour
{
	private bool isInited = false;

	private enum ExpTable
	{
		Type = 0,
		Level =1,
		ExpRequires=2,
		AccExp = 3,
		RegenTime = 4
	}

	private static MonsterExpTableManager _instance = null;
	private Dictionary<int , Dictionary<int , MonsterExpInfo> > _monsterExpInfoDict = new Dictionary<int, Dictionary<int, MonsterExpInfo>>();
	public Dictionary<int , Dictionary<int , MonsterExpInfo> > monsterExpInfoDict
	{
		get { return _monsterExpInfoDict; }
	}                

	/// <summary>
	/// Throws KeyNotFoundException for a level that was never loaded; getMonsterExpInfo is the
	/// checked alternative.
	/// </summary>
	public Dictionary<int , MonsterExpInfo> this[int level] 
	{
		get { return _monsterExpInfoDict[level] ; } 
	}

	public MonsterExpInfo getMonsterExpInfo(int level, int expType)
	{
		if (_monsterExpInfoDict.ContainsKey(level) )
		{
			var tDic =  _monsterExpInfoDict[level] ;
			
			if (tDic.ContainsKey(expType) )
				return tDic[expType];
		}
		
		// Level 0 is never a key, since loading starts keys at 1, so it gets a fresh all-zero
		// entry instead of null; any other miss returns null.
		if (level == 0)
		{
			return new MonsterExpInfo(){ Level = 0, AccExp = 0, ExpRequires = 0};
		}
		
		return null;
	}
	
    public static MonsterExpTableManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new GameObject("MonsterExpTableManager").AddComponent<MonsterExpTableManager>();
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

    void Start()
    {
	
    }
	
    void Update()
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
        int maxLevel = 0;

        // The grid is indexed [column, row]; row 0 is skipped as the header and the loop stops
        // before the last row index. A non-numeric Level cell makes int.Parse throw.
        for(int i = 1; i < grid.GetUpperBound(1); i++)
        {
            if(maxLevel < int.Parse(grid[(int)(ExpTable.Level),i]))
            {
                maxLevel = int.Parse(grid[(int)(ExpTable.Level),i]);
            }
        }

        Dictionary<int, MonsterExpInfo> [] tempDicts  = new Dictionary<int, MonsterExpInfo>[maxLevel];

        for(int i =0; i < maxLevel; i ++)
        {
            tempDicts[i] = new Dictionary<int, MonsterExpInfo>();
        }

        for(int i = 1 ; i < grid.GetUpperBound(1); i++)
        {
            MonsterExpInfo expInfo = new MonsterExpInfo();
            expInfo.Type 		 = int.Parse(grid[(int)(ExpTable.Type),i]);
            expInfo.Level 		 = int.Parse(grid[(int)(ExpTable.Level),i]);
            expInfo.ExpRequires  = int.Parse(grid[(int)(ExpTable.ExpRequires),i]);
            expInfo.AccExp 		 = int.Parse(grid[(int)(ExpTable.AccExp),i]);
            expInfo.RegenTime 	 = int.Parse(grid[(int)(ExpTable.RegenTime),i]);

            // The slot is Level - 1, so a Level of 0 or below throws IndexOutOfRangeException, and
            // a Type repeated within one level makes Add throw.
            if (tempDicts[expInfo.Level-1] == null)
                continue;
            
            tempDicts[expInfo.Level -1].Add(expInfo.Type,expInfo);
        }

        // Keys run 1..maxLevel with no gaps; for example, rows at levels 1 and 3 give keys 1, 2
        // and 3, with level 2 an empty dictionary.
        for(int i = 1 ; i <= maxLevel; i++)
        {
            monsterExpInfoDict.Add(i, tempDicts[i-1]);
        }

    }
}
