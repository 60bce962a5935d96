/*
 * Loads coin box groups from a CSV asset into a dictionary keyed by group ID, once per instance.
 * The dictionary sits behind a singleton that survives scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterCoinBoxManager : MonoBehaviour
{
	public class MonsterCoinBoxInfo
	{
		public int GroupID;
		public int GroupNameID;
	}
	
	private bool isInited = false;
	
	private Dictionary<int, MonsterCoinBoxInfo> _monsterCoinBoxInfoDict = new Dictionary<int, MonsterCoinBoxInfo>();
	public Dictionary<int, MonsterCoinBoxInfo> monsterCoinBoxInfoDict
	{
		get { return _monsterCoinBoxInfoDict; }
	}
	
	/// <summary>
	/// Keyed by group ID despite the parameter name; an unknown ID throws KeyNotFoundException.
	/// </summary>
	public MonsterCoinBoxInfo this[int itemID]
	{
		get
		{
			return monsterCoinBoxInfoDict[ itemID ];
		}
	}
	
	static MonsterCoinBoxManager _instance = null;
	
	public static MonsterCoinBoxManager Instance
	{
		get
		{
			if (_instance == null) {
				_instance = ( new GameObject("MonsterCoinBoxManager")).AddComponent<MonsterCoinBoxManager>();
			}
			return _instance;
		}
	}
	
	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void Awake()
	{
		DontDestroyOnLoad (this);
	}
	
	void OnApplicationQuit()
	{
		Destroy (_instance);
	}
	
	public void SetCSVInfo(TextAsset csvFile)
	{
		if( isInited )
			return ;

		string[,] grid = CSVReader.Instance.SplitCsvGrid( csvFile );
		SetCsvData( grid );
		isInited = true;
	}
	
	void SetCsvData( string[,] grid )
	{			
		int infoDex = 0;
		// Only columns 0 and 1 are read, as GroupID and GroupNameID, from rows 1 through
		// GetUpperBound(1) minus 1. A repeated GroupID keeps the first row.
		for (int y = 1; y < grid.GetUpperBound(1); y++) 
		{
			infoDex = 0;
			MonsterCoinBoxInfo info = new MonsterCoinBoxInfo();

			info.GroupID = int.Parse ( grid [ infoDex, y ] );
			infoDex++;
			info.GroupNameID = int.Parse ( grid [ infoDex, y ] );
			infoDex++;

			if( !monsterCoinBoxInfoDict.ContainsKey( info.GroupID ) )
				monsterCoinBoxInfoDict.Add( info.GroupID, info );
		}		
	}
}
