/*
 * Loads the mix table from a CSV asset once into a dictionary of MonsterMixInfo keyed by MixID,
 * each entry naming two input monster IDs and a result ID. SetCSVInfo splits the asset with
 * CSVReader, SetCsvData reads four columns per data row in MixInfo order, and Instance lazily
 * creates the scene-surviving holder.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterMixManager : MonoBehaviour 
{
	private bool isInited = false;

	public class MonsterMixInfo
	{
		public int MixID { get; set; }
		public int MonID1 { get; set; }
		public int MonID2 { get; set; }
		public int ResultMonID { get; set; }
	}

	private enum MixInfo
	{
		MixID = 0,
		MonID1 = 1,
		MonID2 = 2,
		ResultMonID = 3
	}

	private static MonsterMixManager _instance = null;
	private Dictionary<int, MonsterMixInfo> _monsterInfoDict = new Dictionary<int, MonsterMixInfo>();
	public Dictionary<int, MonsterMixInfo> monsterInfoDict
	{
		get { return _monsterInfoDict; }
	}                
	
	/// <summary>
	/// Throws KeyNotFoundException for an unknown MixID; check monsterInfoDict.ContainsKey first.
	/// </summary>
	public MonsterMixInfo this[int MixID] 
	{
		get
		{
			return _monsterInfoDict[MixID] ; 
		}
	}

	public static MonsterMixManager Instance
	{
		get
		{
			if (_instance == null)
				_instance = new GameObject("MonsterMixManager").AddComponent<MonsterMixManager>();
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
		// Row 0 is skipped as the header and the loop stops before the last row index; a repeated
		// MixID keeps its first row.
		for(int i = 1 ; i < grid.GetUpperBound(1); i++)
		{
			MonsterMixInfo info = new MonsterMixInfo();
			info.MixID = int.Parse( grid[(int)(MixInfo.MixID),i]);
			info.MonID1 = int.Parse( grid[(int)(MixInfo.MonID1),i]);
			info.MonID2 = int.Parse( grid[(int)(MixInfo.MonID2),i]);
			info.ResultMonID = int.Parse( grid[(int)(MixInfo.ResultMonID),i]);

			if(!monsterInfoDict.ContainsKey(info.MixID))
			{
				monsterInfoDict.Add(info.MixID,info);	
			}
		}
	}
}
