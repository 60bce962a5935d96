/*
 * Loads material sets from a CSV asset, each a set ID with up to five material IDs, and counts how
 * often a material appears in a set. SetCSVInfo loads once per instance. getMaterialNeedCount
 * reads the resulting dictionary and returns 0 before loading.
 */
using UnityEngine;
using System.Collections.Generic;

public class MaterialSetManager : MonoBehaviour 
{
	private enum MInfo
	{
		MaterialSetID,
		Material0ID,
		Material1ID,
		Material2ID,
		Material3ID,
		Material4ID,
	}

	public class MaterialSetInfo
	{
		public int MaterialSetID { get; set; }
		/// <summary>
		/// Holds only positive IDs in column order, and may hold the same ID more than once.
		/// </summary>
		public List<int> MaterialIDList = new List<int>();
	}
	
	private bool isInited = false;

	private Dictionary<int, MaterialSetInfo> _materialSetInfoDict = new Dictionary<int, MaterialSetInfo>();
	public Dictionary<int, MaterialSetInfo> materialSetInfoDict
	{
		get { return _materialSetInfoDict; }
	}

	public MaterialSetInfo this[int MaterialSetID]
	{
		get
		{
			// Throws KeyNotFoundException for an unknown set ID, whereas getMaterialNeedCount
			// returns 0.
			return _materialSetInfoDict[MaterialSetID];
		}
	}
	
	static MaterialSetManager _instance = null;
	public static MaterialSetManager Instance
	{
		get
		{
			if (_instance == null) {
				_instance = ( new GameObject("MaterialSetManager")).AddComponent<MaterialSetManager>();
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
		for (int y = 1; y < grid.GetUpperBound(1); y++) 
		{
			MaterialSetInfo info = new MaterialSetInfo();
			info.MaterialSetID = int.Parse ( grid [ (int)MInfo.MaterialSetID, y ] );
			// A cell of 0 or below is left out, so the row 7,101,101,0,205,0 gives set 7 the list
			// 101, 101, 205.
			if(int.Parse ( grid [ (int)MInfo.Material0ID, y ] ) > 0 )
				info.MaterialIDList.Add( int.Parse ( grid [ (int)MInfo.Material0ID, y ] ) );
			if(int.Parse ( grid [ (int)MInfo.Material1ID, y ] ) > 0 )
				info.MaterialIDList.Add( int.Parse ( grid [ (int)MInfo.Material1ID, y ] ) );
			if(int.Parse ( grid [ (int)MInfo.Material2ID, y ] ) > 0 )
				info.MaterialIDList.Add( int.Parse ( grid [ (int)MInfo.Material2ID, y ] ) );
			if(int.Parse ( grid [ (int)MInfo.Material3ID, y ] ) > 0 )
				info.MaterialIDList.Add( int.Parse ( grid [ (int)MInfo.Material3ID, y ] ) );
			if(int.Parse ( grid [ (int)MInfo.Material4ID, y ] ) > 0 )
				info.MaterialIDList.Add( int.Parse ( grid [ (int)MInfo.Material4ID, y ] ) );

			if( !materialSetInfoDict.ContainsKey( info.MaterialSetID ) )
				materialSetInfoDict.Add( info.MaterialSetID, info );
		}
	}

	/// <summary>
	/// Counts matches in the set's list. With 101, 101, 205, material 101 gives 2 and material 300
	/// gives 0.
	/// </summary>
	public int getMaterialNeedCount(int materialSetID, int _materialID )
	{
		if( !materialSetInfoDict.ContainsKey( materialSetID ) )
		{
			return 0;
		}

		int returnCount = 0;

		foreach(int materialid in materialSetInfoDict[materialSetID].MaterialIDList )
		{
			if( materialid == _materialID )
				returnCount++;
		}

		return returnCount;
	}

	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
