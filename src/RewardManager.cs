/*
 * Groups reward rows from a CSV asset by reward ID. Each ID maps to an ArrayList of RewardInfo
 * entries in file row order, so one reward table can hold several grade or rank-range entries.
 * SetCSVInfo parses once through CSVReader and then sets a flag that makes later calls return at
 * once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RewardManager : MonoBehaviour
{
	#region 데이터 정보

	public class RewardInfo
	{
		public int rewardID;
		public int rewardGrade;
		public int rankFrom;
		public int rankTo;
		public int monsterID;
		public int itemID;
		public string name = string.Empty;
		public string rewardText = string.Empty;
		public int nameID;
		public int rewardTextID;
	}

	#endregion
	
	#region 정보 및 수행
	
	private static RewardManager _instance = null;
	public static RewardManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("RewardManager").AddComponent<RewardManager>() as RewardManager;
			}
			return _instance;
		}
	}

	bool isInited = false;
	/// <summary>
	/// The list elements are untyped, so readers must cast each item back to RewardInfo.
	/// </summary>
	public Dictionary<int, ArrayList> rewardInfoDict = new Dictionary<int, ArrayList>();
	
	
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
	
	private void SetCsvData(string[,] grid)
	{
		// Reads rows 1 up to, but not including, GetUpperBound(1) of the [column, row] grid.
		// Unlike the other tables, rows that repeat an ID are all kept.
		for( int i = 1; i < grid.GetUpperBound(1); ++i)
		{
			int j = 0;
			RewardInfo rInfo = new RewardInfo();
			rInfo.rewardID = int.Parse(grid[j, i]); j++;
			rInfo.rewardGrade = int.Parse(grid[j, i]); j++;
			rInfo.rankFrom = int.Parse(grid[j, i]); j++;
			rInfo.rankTo = int.Parse(grid[j, i]); j++;
			
			// Columns 4 to 13 are skipped. Reading resumes at column 14 with monsterID, so the CSV
			// layout must keep that gap.
			j = 14;	
			rInfo.monsterID = int.Parse(grid[j, i]); j++;
			rInfo.itemID = int.Parse(grid[j, i]); j++;
			rInfo.name = grid[j, i]; j++;
			rInfo.rewardText = grid[j, i]; j++;
			rInfo.nameID = int.Parse(grid[j, i]); j++;
			rInfo.rewardTextID = int.Parse(grid[j, i]); j++;
		
			ArrayList rewardTable;
			// The first row for an ID creates and registers the list, and later rows with that ID
			// append to it.
			if(rewardInfoDict.ContainsKey(rInfo.rewardID))
			{
				rewardTable = rewardInfoDict[rInfo.rewardID];
			}
			else
			{
				rewardTable = new ArrayList();
				if(!rewardInfoDict.ContainsKey(rInfo.rewardID))
				{
					rewardInfoDict.Add(rInfo.rewardID, rewardTable);
				}				
			}

			rewardTable.Add(rInfo);			
		}
	}
	#endregion
}
