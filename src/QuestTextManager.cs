/*
 * Loads quest text rows from a CSV asset into a dictionary keyed by quest text ID, with one text
 * field per language. A caller passes the TextAsset to SetCSVInfo, which has CSVReader split it
 * into a [column, row] grid and builds one QuestTextInfo per row. The indexer and
 * QuestTextInfoDict then read the result, and the GameObject that Instance creates survives scene
 * loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestTextManager : MonoBehaviour
{
	#region 데이터 정보

	public class QuestTextInfo
	{
		public int QuestTextID;			// 번호
		public int Step;						// 스텝
		public string Text_Kor;			// 텍스트(한국)
		public string Text_Eng;			// 텍스트(영어)
		public string Text_Jpn;			// 텍스트(일본)
		public string Text_Chn_Trad;	// 텍스트(중국번체)
		public string Text_Chn_Simp;	// 텍스트(중국간체)
	}
	public enum QTInfo{
		QuestTextID = 0,
		Step = 1,
		Text_Kor = 2,
		Text_Eng = 3,
		Text_Jpn = 4,
		Text_Chn_Trad = 5,
		Text_Chn_Simp = 6
	}
	
	#endregion

	#region 정보 및 수행
	
	private static QuestTextManager _instance = null;
	public static QuestTextManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("QuestTextManager").AddComponent<QuestTextManager>() as QuestTextManager;
			}
			return _instance;
		}
	}
	
	bool isInited = false;

	Dictionary<int, QuestTextInfo> _QuestTextInfoDict = new Dictionary<int, QuestTextInfo>();

	public Dictionary<int, QuestTextInfo> QuestTextInfoDict
	{
		get{ return _QuestTextInfoDict;}
	}

	// get 페상위치 읽음
	public QuestTextInfo this[int QuestTextID]
	{
		// Throws KeyNotFoundException when the ID was never loaded; check
		// QuestTextInfoDict.ContainsKey first when the ID may be absent.
		get{ return _QuestTextInfoDict[QuestTextID];}
	}

	void Start() {

	}

	// Update is called once per frame
	void Update () {
	
	}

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
		
		// The flag is set only after parsing finishes, so if int.Parse throws on a non-numeric
		// cell a later call parses again and skips IDs already added.
		isInited = true;
	}
	
	private void SetCsvData(string[,] grid)
	{
		// Row 0 is skipped and the loop stops before GetUpperBound(1), so a grid with rows 0..4
		// reads rows 1..3. The dictionary is keyed by ID alone, so of two rows with the same ID
		// and different Step values only the first is kept.
		for(int i = 1; i < grid.GetUpperBound(1);i++)
		{
			QuestTextInfo QuestTextInfo = new QuestTextInfo();
			QuestTextInfo.QuestTextID = int.Parse(grid[(int)QTInfo.QuestTextID,i]);
			QuestTextInfo.Step = int.Parse(grid[(int)QTInfo.Step,i]);
			QuestTextInfo.Text_Kor = grid[(int)QTInfo.Text_Kor,i];
			QuestTextInfo.Text_Eng = grid[(int)QTInfo.Text_Eng,i];
			QuestTextInfo.Text_Jpn = grid[(int)QTInfo.Text_Jpn,i];
			QuestTextInfo.Text_Chn_Trad = grid[(int)QTInfo.Text_Chn_Trad,i];
			QuestTextInfo.Text_Chn_Simp = grid[(int)QTInfo.Text_Chn_Simp,i];
			
			if(!QuestTextInfoDict.ContainsKey(QuestTextInfo.QuestTextID))
			{
				QuestTextInfoDict.Add(QuestTextInfo.QuestTextID, QuestTextInfo);
			}
		}
	}
	#endregion
}
