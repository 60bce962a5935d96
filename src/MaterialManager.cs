/*
 * Loads material rows from a CSV asset into a dictionary keyed by material ID, behind a singleton
 * that survives scene loads. Unlike the other table managers it keeps no loaded flag, so each
 * SetCSVInfo call parses the asset again.
 */
using UnityEngine;
using System.Collections.Generic;

public class MaterialManager : MonoBehaviour 
{

	/// <summary>
	/// Column indexes into the CSV grid, 0 for MaterialID through 14 for MonType.
	/// </summary>
	private enum Minfo
	{
		MaterialID,
		Rarity,
		MaterialType,
		Tier,
		ElementelType,
		Alignment,
		Species,
		Name,
		Description,
		NameID,
		DescID,
		EXP,
		EXPBonus,
		CoinPos,
		MonType,
	}


	private Dictionary<int, MaterialInfo> _materialInfoDict = new Dictionary<int, MaterialInfo>();
	public Dictionary<int, MaterialInfo> materialInfoDict
	{
		get { return _materialInfoDict; }
	}

	/// <summary>
	/// Returns null instead of throwing when the ID was not loaded, so callers must check the
	/// result.
	/// </summary>
	public MaterialInfo this[int MaterialID]
	{
		get
		{
			if(materialInfoDict.ContainsKey( MaterialID ) == false)
				return null;

			return materialInfoDict[ MaterialID ];
		}
	}



	static MaterialManager _instance = null;
	public static MaterialManager Instance
	{
		get
		{
			if (_instance == null) {
				_instance = ( new GameObject("MaterialManager")).AddComponent<MaterialManager>();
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

	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}           

	/// <summary>
	/// A repeated call re-parses the asset. Existing IDs keep their first entry because SetCsvData
	/// only adds missing keys, while new IDs are added.
	/// </summary>
	public void SetCSVInfo(TextAsset csvFile)
	{
		string[,] grid = CSVReader.Instance.SplitCsvGrid( csvFile );
		SetCsvData( grid );
	}
	
	void SetCsvData( string[,] grid )
	{
		// Reads rows 1 through GetUpperBound(1) minus 1. int.Parse throws on a non-numeric cell,
		// leaving the earlier rows loaded.
		for (int y = 1; y < grid.GetUpperBound(1); y++) 
		{
			MaterialInfo info = new MaterialInfo();
			info.MaterialID = int.Parse ( grid [ (int)Minfo.MaterialID, y ] );
			info.Rarity = int.Parse ( grid [ (int)Minfo.Rarity, y ] );
			info.MaterialType = int.Parse ( grid [ (int)Minfo.MaterialType, y ] );
			info.Tier = int.Parse ( grid [ (int)Minfo.Tier, y ] );
			info.ElementelType = int.Parse ( grid [ (int)Minfo.ElementelType, y ] );
			info.Alignment = int.Parse ( grid [ (int)Minfo.Alignment, y ] );
			info.Species = int.Parse ( grid [ (int)Minfo.Species, y ] );
			info.Name = grid [ (int)Minfo.Name, y ];
			info.Description = grid [ (int)Minfo.Description, y ];
			info.NameID = int.Parse ( grid [ (int)Minfo.NameID, y ] );
			info.DescID = int.Parse ( grid [ (int)Minfo.DescID, y ] );
			info.EXP = int.Parse ( grid [ (int)Minfo.EXP, y ] );
			info.EXPBonus = int.Parse ( grid [ (int)Minfo.EXPBonus, y ] );
			info.CoinPos = int.Parse ( grid [ (int)Minfo.CoinPos, y ] );
			info.MonType = int.Parse ( grid [ (int)Minfo.MonType, y ] );

			if( !materialInfoDict.ContainsKey( info.MaterialID ) )
			{
				materialInfoDict.Add( info.MaterialID, info );
			}
		}		
	}
	

	/// <summary>
	/// Gives the same answer as checking the indexer's result for null.
	/// </summary>
	public bool isExistMaterialClassID(int classID)
	{
		if (materialInfoDict.ContainsKey (classID)) 
		{
			return true;
		} 
		else 
		{
			return false;		
		}
	}
}
