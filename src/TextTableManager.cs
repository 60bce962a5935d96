/*
 * Loads localized text rows from a CSV asset into a dictionary keyed by text ID, and getText
 * returns the Korean text for an ID. SetCSVInfo parses only once. clearDictionary empties the
 * table and clears the flag, so another file can then be loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextTableManager : MonoBehaviour
{
	#region TextTable Scheme
	
	enum TInfo{
		TextID = 0,
		ContextKorean				= 1,
		ContextEnglish 				= 2,
		ContextChineseSimple 		= 3,
		ContextChineseTradition 	= 4,
		ContextJapanese 			= 5
	}
	
	public class TextTableInfo
	{
		public int TextID;  //텍스트 번호
		public string ContextKorean;	// 텍스트(한글)
		public string ContextEnglish;  //텍스트(영어)
		public string ContextChineseSimple;  //텍스트(중국간체)
		public string ContextChineseTradition;  //텍스트(중국번체)				
		public string ContextJapanese;  //텍스트(일본어)
	}
	#endregion
	
	#region 정보 및 수행

	bool isInited = false;

	private static TextTableManager _instance = null;
	public static TextTableManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("TextTableManager").AddComponent<TextTableManager>() as TextTableManager;
			}
			return _instance;
		}
	}

	Dictionary<int, TextTableInfo> _TextTableInfoDict = new Dictionary<int, TextTableInfo>();

	public Dictionary<int, TextTableInfo> TextTableInfoDict
	{
		get{ return _TextTableInfoDict;}
	}

	// get 페상위치 읽음
	public TextTableInfo this[int textIDX]
	{
		get{ return _TextTableInfoDict[textIDX];}
	}

	void Awake() {
		DontDestroyOnLoad(this);
	}	

	void OnApplicationQuit(){
		Destroy(_instance);
	}

	void Start()
	{
	
	}
	
	void Update()
	{
	
	}
	public void clearDictionary()
	{
		TextTableInfoDict.Clear();
		isInited = false;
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
		for(int i = 1; i < grid.GetUpperBound(1);i++)
		{
			TextTableInfo textTableInfo = new TextTableInfo();
			// Only the ID and Korean columns are read, so the other language fields stay null.
			// When an ID repeats, the first row is kept.
			textTableInfo.TextID				= int.Parse(grid[(int)TInfo.TextID, i]);
			textTableInfo.ContextKorean				= grid[(int)TInfo.ContextKorean, i];
				
			if(!TextTableInfoDict.ContainsKey(textTableInfo.TextID))
			{
				TextTableInfoDict.Add(textTableInfo.TextID, textTableInfo);
			}
		}
	}

	/// <summary>
	/// The enum value is used directly as the text ID.
	/// </summary>
	public string getText( TextType textType ) { return getText( (int)textType ); }
	public string getText( int textID )
	{
		// A missing ID returns the ID wrapped in dashes instead of throwing as the indexer does;
		// for example, 1234 gives "-1234-".
		if (!TextTableInfoDict.ContainsKey (textID)) {
						return string.Format ("-{0}-", textID);
				} else {
						return TextTableInfoDict [textID].ContextKorean;
				}
	}

	#endregion
}
