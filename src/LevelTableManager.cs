/*
 * Loads per-level values from a CSV asset into a dictionary keyed by level number. It loads once
 * per instance, behind a singleton that survives scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelTableManager : MonoBehaviour 
{
	/// <summary>
	/// Lists the CSV columns in order, 0 for Level through 6 for FeverID. SetCsvData reads the same
	/// positions with a running index rather than these values.
	/// </summary>
	enum LInfo
	{
		Level,
		Energy,
		BP,
		FriendLimit,
		Exp,
		AccumulatedExp,
		FeverID,
	}

	public class LevelInfo
	{
		public int level;
		public int energy;
		public int bp;
		public int friendLimit;
		/// <summary>
		/// Both experience columns are parsed as long, so they take values beyond the int range.
		/// </summary>
		public long exp;
		public long accumulatedExp;
		public int feverID;
	}
		
	private bool isInited = false;

	static LevelTableManager _instance = null;
	public static LevelTableManager Instance
	{
		get
		{
			if (_instance == null) {
				_instance = ( new GameObject("LevelTableManager")).AddComponent<LevelTableManager>();
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		DontDestroyOnLoad (this);
	}
	
	void OnApplicationQuit()
	{
		Destroy (_instance);
	}

	private Dictionary<int, LevelInfo> _levelInfoDict = new Dictionary<int, LevelInfo>();
	public Dictionary<int, LevelInfo> levelInfoDict
	{
		get { return _levelInfoDict; }
	}

	/// <summary>
	/// Keyed by the level from column 0; a missing level throws KeyNotFoundException.
	/// </summary>
	public LevelInfo this[int classID]
	{
		get
		{
			return _levelInfoDict[ classID ];
		}
	}

	public void SetCSVInfo(TextAsset csvFile)
	{
		if( isInited )
			return ;

		string[,] grid = CSVReader.Instance.SplitCsvGrid( csvFile );
		SetCsvData( grid );
		isInited = true;
	}

	void SetCsvData(string[,] grid )
	{
		// Reads rows 1 through GetUpperBound(1) minus 1; a repeated level keeps the first row.
		for (int y = 1; y < grid.GetUpperBound(1); y++) 
		{
			int infoDex = 0;
			LevelInfo info = new LevelInfo();
			info.level = int.Parse ( grid [ infoDex, y ] );
			infoDex++;
			info.energy = int.Parse ( grid [ infoDex, y ] );
			infoDex++;
			info.bp = int.Parse ( grid [ infoDex, y ] );
			infoDex++;
			info.friendLimit = int.Parse ( grid [ infoDex, y ] );
			infoDex++;
			info.exp = long.Parse ( grid [ infoDex, y ] );
			infoDex++;
			info.accumulatedExp = long.Parse ( grid [ infoDex, y ] );
			infoDex++;
			info.feverID = int.Parse ( grid [ infoDex, y ] );
			infoDex++;
			
			if( !levelInfoDict.ContainsKey( info.level ) )
				levelInfoDict.Add( info.level, info );
		}
	}
}
