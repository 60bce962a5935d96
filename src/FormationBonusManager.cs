/*
 * Loads formation bonus rows from a CSV asset into a dictionary keyed by formation ID, then turns
 * chosen bonuses into display text. SetCSVInfo splits the asset with CSVReader and passes the grid
 * to SetCsvData, which fills the dictionary once, guarded by isInited. setFormationBonusDetailInfo
 * reads that dictionary and the text table to rebuild formationBonusDetailInfoText, so it must run
 * after loading or its lookups throw.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FormationBonusManager : MonoBehaviour 
{
	#region FormationBonus Enum
	/// <summary>
	/// Column indexes of the CSV grid, 0 for FormationID through 31 for DescID. The order here has
	/// to match the file's column order.
	/// </summary>
	enum FInfo
	{
		FormationID,
		FormationType,
		PrevID,
		Condition1,
		Condition2,
		Condition3,
		Condition4,
		Condition5,
		Condition6,
		Con1Desc,
		Con2Desc,
		Con3Desc,
		Con4Desc,
		Con5Desc,
		Con6Desc,
		MonID1,
		MonID2,
		MonID3,
		MonID4,
		MonID5,
		MonID6,
		FormationName,
		Description,
		ATK_UP,
		DEF_UP,
		HP_UP,
		OPP_ATK_DOWN,
		OPP_DEF_DOWN,
		OPP_HP_DOWN,
		SUMVALUE,
		NameID,
		DescID,
	}
	#endregion // Enum

	/// <summary>
	/// Values after None are implicit: RarityCommon is 1, Tier1 is 15, Tier8 is 22, SameLevel is 26
	/// and Tier9 is 27. Inserting a member shifts every later value except MonsterID, which is
	/// fixed at 99.
	/// </summary>
	public enum FormationDataID
	{
		None	= 0,	// 없을때
		
		// grade
		RarityCommon,
		RarityUnCommon,
		RarityRare,
		RarityLegend,
		RarityUnique,
		
		// Species
		SpeciesHumanoid,
		SpeciesUndead,
		SpeciesWildBeast,
		SpeciesImmortal,
		SpeciesSpirit,
		SpeciesAncient,
		
		// Alignment
		AlignmentGood,
		AlignmentNeutral,
		AlignmentEvil,
		
		// Actint
		Tier1,
		Tier2,
		Tier3,
		Tier4,
		Tier5,
		Tier6,
		Tier7,
		Tier8,
		
		// PotentialTypeAttack
		PotentialTypeAttack,
		PotentialTypeDefence,
		PotentialTypeHP,
		
		// etc
		SameLevel,
		
		Tier9,
		
		MonsterID	= 99,
	}

	/// <summary>
	/// One parsed CSV row. Each of the three arrays has six slots, filled in column order.
	/// </summary>
	public class FormationBonusInfo
	{
		public int FormationID { get; set; }
		public int FormationType { get; set; }
		public int PrevID { get; set; }
		
		public int[] Conditions = new int[6];
		public string[] ConDescs = new string[6];
		public int[] MonIDs = new int[6];
		public string FormationName { get; set; }
		public string Description { get; set; }

		public int ATK_UP { get; set; }
		public int DEF_UP { get; set; }
		public int HP_UP { get; set; }

		public int OPP_ATK_DOWN { get; set; }
		public int OPP_DEF_DOWN { get; set; }
		public int OPP_HP_DOWN { get; set; }

		public int SUMVALUE { get; set; }

		public int NameID { get; set; }

		public int DescID { get; set; }
	}

	/// <summary>
	/// Set only after a full parse succeeds. If int.Parse throws partway, the flag stays false and
	/// the rows already added stay in the dictionary.
	/// </summary>
	private bool isInited = false;

	private Dictionary<int, FormationBonusInfo> _formationBonusInfoDict = new Dictionary<int, FormationBonusInfo>();
	/// <summary>
	/// Returns the live dictionary, so changes made by any caller are seen by all users of the
	/// manager.
	/// </summary>
	public Dictionary<int, FormationBonusInfo> formationBonusDict
	{
		get { return _formationBonusInfoDict; }
	}
	
	/// <summary>
	/// An ID that was not loaded throws KeyNotFoundException rather than returning null.
	/// </summary>
	public FormationBonusInfo this[int FormationID]
	{
		get
		{
			return _formationBonusInfoDict[ FormationID ];
		}
	}
	
	static FormationBonusManager _instance = null;

	public static FormationBonusManager Instance
	{
		get
		{
			if (_instance == null) {
				_instance = (new GameObject("FormationBonusManager")).AddComponent<FormationBonusManager>();
			}
			return _instance;
		}
	}

	public const int FORMATION_SMALL_CHECK = 3;
	public const int FORMATION_FULL_CHECK = 6;
	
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
	/// A second call returns at once, even with a different asset, so only the first CSV loaded is
	/// used.
	/// </summary>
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
		// The grid is indexed [column, row]. Row 0 is never read, and the loop stops before
		// GetUpperBound(1), so rows 1 through GetUpperBound(1) minus 1 are parsed.
		for (int y = 1; y < grid.GetUpperBound(1); y++) 
		{
			FormationBonusInfo info = new FormationBonusInfo();
			info.FormationID = int.Parse ( grid [ (int)FInfo.FormationID, y ] );
			info.FormationType = int.Parse ( grid [ (int)FInfo.FormationType, y ] );
			info.PrevID = int.Parse ( grid [ (int)FInfo.PrevID, y ] );

			info.Conditions[ 0 ] = int.Parse( grid[ (int)FInfo.Condition1, y ] );
			info.Conditions[ 1 ] = int.Parse( grid[ (int)FInfo.Condition2, y ] );
			info.Conditions[ 2 ] = int.Parse( grid[ (int)FInfo.Condition3, y ] );
			info.Conditions[ 3 ] = int.Parse( grid[ (int)FInfo.Condition4, y ] );
			info.Conditions[ 4 ] = int.Parse( grid[ (int)FInfo.Condition5, y ] );
			info.Conditions[ 5 ] = int.Parse( grid[ (int)FInfo.Condition6, y ] );

			info.ConDescs[ 0 ] = grid[ (int)FInfo.Con1Desc, y ];
			info.ConDescs[ 1 ] = grid[ (int)FInfo.Con2Desc, y ];
			info.ConDescs[ 2 ] = grid[ (int)FInfo.Con3Desc, y ];
			info.ConDescs[ 3 ] = grid[ (int)FInfo.Con4Desc, y ];
			info.ConDescs[ 4 ] = grid[ (int)FInfo.Con5Desc, y ];
			info.ConDescs[ 5 ] = grid[ (int)FInfo.Con6Desc, y ];

			info.MonIDs[ 0 ] = int.Parse( grid[ (int)FInfo.MonID1, y ] );
			info.MonIDs[ 1 ] = int.Parse( grid[ (int)FInfo.MonID2, y ] );
			info.MonIDs[ 2 ] = int.Parse( grid[ (int)FInfo.MonID3, y ] );
			info.MonIDs[ 3 ] = int.Parse( grid[ (int)FInfo.MonID4, y ] );
			info.MonIDs[ 4 ] = int.Parse( grid[ (int)FInfo.MonID5, y ] );
			info.MonIDs[ 5 ] = int.Parse( grid[ (int)FInfo.MonID6, y ] );

			info.FormationName = grid[ (int)FInfo.FormationName, y ];
			info.Description = grid[ (int)FInfo.Description, y ];

			info.ATK_UP = int.Parse( grid[ (int)FInfo.ATK_UP, y ] );
			info.DEF_UP = int.Parse( grid[ (int)FInfo.DEF_UP, y ] );
			info.HP_UP = int.Parse( grid[ (int)FInfo.HP_UP, y ] );

			info.OPP_ATK_DOWN = int.Parse( grid[ (int)FInfo.OPP_ATK_DOWN, y ] );
			info.OPP_DEF_DOWN = int.Parse( grid[ (int)FInfo.OPP_DEF_DOWN, y ] );
			info.OPP_HP_DOWN = int.Parse( grid[ (int)FInfo.OPP_HP_DOWN, y ] );

			info.SUMVALUE = int.Parse( grid[ (int)FInfo.SUMVALUE, y ] );

			info.NameID = int.Parse( grid[ (int)FInfo.NameID, y ] );

			info.DescID = int.Parse( grid[ (int)FInfo.DescID, y ] );
			
			// On a repeated FormationID the first row is kept and later rows are dropped.
			if( !formationBonusDict.ContainsKey( info.FormationID ) )
				formationBonusDict.Add( info.FormationID, info );
		}	
	}

	/// <summary>
	/// Holds four entries per active bonus: name, description, own increases and opponent
	/// decreases. Entry 4*n+k therefore belongs to the n-th active bonus.
	/// </summary>
	public List<string> formationBonusDetailInfoText = new List<string>();

	/// <summary>
	/// Bonuses with USEFLAG false add nothing. A formationID missing from the dictionary throws,
	/// leaving only the entries built before it.
	/// </summary>
	public void setFormationBonusDetailInfo( List<formationBonus> fbList )
	{
		formationBonusDetailInfoText.Clear();

		foreach( var fb in fbList )
		{
			if( fb.USEFLAG == true )
			{
				string formationname = TextTableManager.Instance.getText( formationBonusDict[ fb.formationID ].NameID );
				string formationdescription = TextTableManager.Instance.getText( formationBonusDict[ fb.formationID ].DescID );

				// Text entry 810553 is the format string, filled with ATK_UP, DEF_UP and HP_UP in
				// that order.
				string formationupstatus = string.Format( TextTableManager.Instance.getText(810553), formationBonusDict[ fb.formationID ].ATK_UP, formationBonusDict[ fb.formationID ].DEF_UP, formationBonusDict[ fb.formationID ].HP_UP );
				int hpdown = formationBonusDict[ fb.formationID ].OPP_HP_DOWN;
				int atkdown = formationBonusDict[ fb.formationID ].OPP_ATK_DOWN;
				int defdown = formationBonusDict[ fb.formationID ].OPP_DEF_DOWN;
				// "0" stays for any decrease that is zero or negative.
				string phpdown = "0";

				string patkdown = "0";

				string pdefdown = "0";

				if( hpdown > 0 ) 
					phpdown = string.Format("-{0}%", hpdown / 100);
				if( atkdown > 0 ) 
					patkdown = string.Format("-{0}%", atkdown / 100);
				if( defdown > 0 ) 
					pdefdown = string.Format("-{0}%", defdown / 100);

				// Filled in the order attack, defence, HP, which is not the order the values are
				// read above.
				string formationdpdown = string.Format( TextTableManager.Instance.getText(810554), patkdown, pdefdown, phpdown);

				formationBonusDetailInfoText.Add( formationname );
				formationBonusDetailInfoText.Add( formationdescription );
				formationBonusDetailInfoText.Add( formationupstatus );
				formationBonusDetailInfoText.Add( formationdpdown );
			}
		}
	}
}
