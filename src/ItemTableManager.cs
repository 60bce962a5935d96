/*
 * Loads item rows from a CSV asset into a dictionary keyed by item ID, once per instance. The rows
 * are served through a lazily created singleton that survives scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemTableManager : MonoBehaviour
{
	public class ItemInfo
	{
		public int ItemID;
		public int ItemNameID;
		public int ItemDescID;
		public int typeFlag;
		public int TianaTextID;
	}
	
	private bool isInited = false;

	private Dictionary<int, ItemInfo> _itemInfoDict = new Dictionary<int, ItemInfo>();
	public Dictionary<int, ItemInfo> itemInfoDict
	{
		get { return _itemInfoDict; }
	}

	/// <summary>
	/// Throws KeyNotFoundException for an ID that was not loaded.
	/// </summary>
	public ItemInfo this[int itemID]
	{
		get
		{
			return itemInfoDict[ itemID ];
		}
	}

	static ItemTableManager _instance = null;

	public static ItemTableManager Instance
	{
		get
		{
			if (_instance == null) {
				_instance = ( new GameObject("ItemTableManager")).AddComponent<ItemTableManager>();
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
		// Walks one row's columns with a running index. Column 0 is the item ID, columns 1 and 2
		// are never read, and columns 3 to 6 fill ItemNameID, ItemDescID, typeFlag and
		// TianaTextID. The index returns to 0 before the next row.
		int infoDex = 0;
		for (int y = 1; y < grid.GetUpperBound(1); y++) 
		{
			ItemInfo info = new ItemInfo();

			info.ItemID = int.Parse ( grid [ infoDex, y ] );
			infoDex++;
			infoDex++;
			infoDex++;
			info.ItemNameID = int.Parse ( grid [ infoDex, y ] );
			infoDex++;
			info.ItemDescID = int.Parse ( grid [ infoDex, y ] );
			infoDex++;
			info.typeFlag = int.Parse ( grid [ infoDex, y ] );
			infoDex++;
			info.TianaTextID = int.Parse ( grid [ infoDex, y ] );
			infoDex = 0;

			// A repeated item ID keeps the first row's data.
			if( !itemInfoDict.ContainsKey( info.ItemID ) )
				itemInfoDict.Add( info.ItemID, info );
		}		
	}
}
