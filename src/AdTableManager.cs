/*
 * Keeps one table of banner entries keyed by integer ID, shared through a lazily created singleton
 * component, and fills it either from a CSV grid or from a server-supplied BannerInfo list. Both
 * fill paths build one AdTableInfo per row or list item and classify it with a BANNER_VALID_TYPE:
 * a date range, a single weekday, or not valid. An entry is added only when its ID is not already
 * in the dictionary, so the first entry for an ID wins. Once either path has run, isInited is set
 * and both CSV entry points return without reading; the server path ignores that flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AdTableManager : MonoBehaviour
{
    /// <summary>
    /// Column indices of the CSV grid, in order. SetCsvData casts each member to int to pick a
    /// column, so reordering members changes which column feeds which field.
    /// </summary>
    private enum ADInfo
    {
        BanID = 0,
        BanName,
        BanSprite,
		GachaSprite,
        BanStart,
        BanEnd,
        BanType,
        BanCode,
		BanLink,
    }

	public enum ADActionType
	{
		BAN_MOVE_TOWER = 1,
		BAN_OPEN_URL,
		BAN_OPEN_GACHA,
		BAN_WORLD_RAID,
		BAN_SHOP_POTION,
		BAN_SHOP_TOKEN,
	}

	public enum BANNER_VALID_TYPE
	{
		NOT_VALID = 0,
		VALID_RANGE,	// 시작 ~ 종료 시간으로 체크
		VALID_DAYOFWEEK,	// 월~일
		/// <summary>
		/// INVALID is an alias with the same value 0 as NOT_VALID, so the two compare equal.
		/// </summary>
		INVALID = NOT_VALID,
	}
	
	/// <summary>
	/// One banner entry: the raw fields as read, plus BanStartTime, BanEndTime and BanDayOfWeek
	/// derived from them. validFlag says which derived fields apply. A new instance starts as
	/// NOT_VALID (0) with BanDayOfWeek Sunday (0).
	/// </summary>
	public class AdTableInfo 
	{
		public int BanID;				// 배너 ID
		public string BanName;			// 배너 이름
		public string BanSprite;		// 배너 경로
		public string GachaSprite;		// 가챠 배너 경로
		public string BanStart;			// 배너 시작
		public string BanEnd;			// 배너 종료
		public int	 BanType;			// 배너 타입
		public int	 BanCode;			// 배너 코드
		public string BanLink;			// URL Link
		
		public DateTime BanStartTime;	// 날짜로 변경된 버전
		public DateTime BanEndTime;		// 날짜로 변경된 버전
		public DayOfWeek BanDayOfWeek;	// DayOfWeek type

		public BANNER_VALID_TYPE validFlag;	// 유효한 배너인지아닌지 체크
	}
	
	private bool isInited;
	private static AdTableManager _instance = null;
	
	private Dictionary<int, AdTableInfo> _AdTableInfoDict = new Dictionary<int, AdTableInfo>();
	public Dictionary<int, AdTableInfo> AdTableInfoDict { get { return _AdTableInfoDict; } }
	
	/// <summary>
	/// Throws KeyNotFoundException for an unknown ID; use AdTableInfoDict.TryGetValue when the ID
	/// may be absent.
	/// </summary>
	public AdTableInfo this[int textIDX] {
		get {
			return _AdTableInfoDict[textIDX];
		}
	}
	
	
	/// <summary>
	/// On first access this creates a new GameObject carrying the component, and its Awake keeps it
	/// alive across scene loads.
	/// </summary>
	public static AdTableManager Instance 
	{
		get {
			if (_instance == null)
			{
				_instance = new GameObject("AdTableManager").AddComponent<AdTableManager>();
			}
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
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void SetCSVInfoText(string csvFileText)
	{
		if (isInited == true)
			return;
		
		string[,] grid = CSVReader.Instance.SplitCsvGridText(csvFileText);
		SetCsvData(grid);
	}
	
	public void SetCSVInfo(TextAsset csvFile)
	{
		if (isInited == true)
			return;
		
		string[,] grid = CSVReader.Instance.SplitCsvGrid(csvFile);
		SetCsvData(grid);
	}
	
	/// <summary>
	/// Reads grid as [column, row]. The row index starts at 1, so row 0 is never read, and it stops
	/// before GetUpperBound(1). A non-integer cell in BanID, BanSprite, BanType or BanCode makes
	/// int.Parse throw, which ends the load before isInited is set.
	/// </summary>
	void SetCsvData(string[,] grid)
	{
		for (int i = 1; i < grid.GetUpperBound(1); i++)
		{
			AdTableInfo banInfo = new AdTableInfo();

			banInfo.BanID = int.Parse(grid[ (int)ADInfo.BanID, i ]);
			banInfo.BanName = grid[ (int)ADInfo.BanName, i ];
			// The round trip through int normalises the name, e.g. "007" becomes "7", and throws
			// on a non-numeric value.
			banInfo.BanSprite = int.Parse(grid[ (int)ADInfo.BanSprite, i ]).ToString();
			banInfo.GachaSprite = grid[ (int)ADInfo.GachaSprite, i ];
			banInfo.BanStart = grid[ (int)ADInfo.BanStart, i ];
			banInfo.BanEnd = grid[ (int)ADInfo.BanEnd, i ];
			banInfo.BanType = int.Parse(grid[ (int)ADInfo.BanType, i ]);
			banInfo.BanCode = int.Parse(grid[ (int)ADInfo.BanCode, i ]);
			banInfo.BanLink = grid[ (int)ADInfo.BanLink, i ];

			// Every row starts as VALID_RANGE and is then downgraded or switched; the weekday
			// checks below run only if the row was not already marked NOT_VALID.
			banInfo.validFlag = BANNER_VALID_TYPE.VALID_RANGE;

			// 유효 시간이 None이면 표기 X
			if(banInfo.BanStart.Equals("None") || banInfo.BanEnd.Equals("None"))
			{
				banInfo.validFlag = BANNER_VALID_TYPE.NOT_VALID;
			}

			// 유효 시간 체크
			if(banInfo.validFlag != BANNER_VALID_TYPE.NOT_VALID)
			{
				// 유효한 배너 중 월~일 체크
				if(banInfo.BanStart.Equals("Mon")) // Monday
				{
					// Weekday tokens are matched exactly against BanStart only, and BanEnd is then
					// ignored. A token such as "Tue" or "Thu" matches nothing, falls through to
					// date parsing, fails and leaves the row NOT_VALID.
					banInfo.validFlag = BANNER_VALID_TYPE.VALID_DAYOFWEEK;
					banInfo.BanDayOfWeek = System.DayOfWeek.Monday;
				}
				if(banInfo.BanStart.Equals("Tues")) // Tuesday
				{
					banInfo.validFlag = BANNER_VALID_TYPE.VALID_DAYOFWEEK;
					banInfo.BanDayOfWeek = System.DayOfWeek.Tuesday;
				}
				if(banInfo.BanStart.Equals("Wed")) // Wednesday
				{
					banInfo.validFlag = BANNER_VALID_TYPE.VALID_DAYOFWEEK;
					banInfo.BanDayOfWeek = System.DayOfWeek.Wednesday;
				}
				if(banInfo.BanStart.Equals("Thur")) // Thursday
				{
					banInfo.validFlag = BANNER_VALID_TYPE.VALID_DAYOFWEEK;
					banInfo.BanDayOfWeek = System.DayOfWeek.Thursday;
				}
				if(banInfo.BanStart.Equals("Fri")) // Friday
				{
					banInfo.validFlag = BANNER_VALID_TYPE.VALID_DAYOFWEEK;
					banInfo.BanDayOfWeek = System.DayOfWeek.Friday;
				}
				if(banInfo.BanStart.Equals("Sat")) // Saturday
				{
					banInfo.validFlag = BANNER_VALID_TYPE.VALID_DAYOFWEEK;
					banInfo.BanDayOfWeek = System.DayOfWeek.Saturday;
				}
				if(banInfo.BanStart.Equals("Sun")) // Sunday
				{
					banInfo.validFlag = BANNER_VALID_TYPE.VALID_DAYOFWEEK;
					banInfo.BanDayOfWeek = System.DayOfWeek.Sunday;
				}
			}

			// 유효한 배너
			if(banInfo.validFlag == BANNER_VALID_TYPE.VALID_RANGE)
			{
				// 날짜로 변경
				try
				{
					// "HH" is a 24-hour field, so "13:00:00" parses. A malformed value makes the
					// banner not valid instead of throwing. A null provider means the current
					// culture is used.
					banInfo.BanStartTime = DateTime.ParseExact(banInfo.BanStart, "MM/dd/yyyy HH:mm:ss", null);
					// If only the end value fails, BanStartTime keeps its parsed value but
					// validFlag still becomes NOT_VALID.
					banInfo.BanEndTime = DateTime.ParseExact(banInfo.BanEnd, "MM/dd/yyyy HH:mm:ss", null);
				}
				catch (Exception)
				{
					banInfo.validFlag = BANNER_VALID_TYPE.NOT_VALID;
				}
			}

			// 이미 ID가 존재하는 경우 Add 하지 않는다
			if (AdTableInfoDict.ContainsKey (banInfo.BanID) == false)
			{
				// A repeated ID is dropped without error, keeping the earlier row.
				AdTableInfoDict.Add( banInfo.BanID, banInfo ); // add dictionary
			} 
		}
		
		isInited = true;
	}

	// 서버에서 받은 배너 리스트로 세팅한다
	public void setBannerListData( List<BannerInfo> bannerList )
	{
		int bannerCount = bannerList.Count;
		for(int i = 0; i<bannerCount; i++)
		{
			AdTableInfo banInfo = new AdTableInfo();

			BannerInfo subInfo = bannerList[i];
			// IDs are 1000, 1001, … by list position. If an ID is already present, from a CSV row
			// or an earlier call, the old entry stays and this item is dropped.
			banInfo.BanID = 1000 + i; // 패킷 응답에 ID 없으므로 유니크하게 생성
			banInfo.BanSprite = subInfo.bannerImage;
			banInfo.GachaSprite = subInfo.gachaImage;
			banInfo.BanType = subInfo.bannerType;
			banInfo.BanCode = subInfo.towerID;
			// BanName, BanStart and BanEnd are never set on this path and stay null.
			banInfo.BanLink = subInfo.linkID.ToString();

			if(subInfo.openTime < 0)
				subInfo.openTime = 0;
			
			if(subInfo.endTime < 0)
				subInfo.endTime = 0;
			
			// DateTime(long) takes ticks of 100 ns counted from DateTime.MinValue, and negative
			// ticks throw ArgumentOutOfRangeException; that is why negatives are clamped to 0
			// above, which yields DateTime.MinValue.
			banInfo.BanStartTime = new DateTime( subInfo.openTime );
			banInfo.BanEndTime = new DateTime( subInfo.endTime );

			// 모든 날 체크
			if(subInfo.weeklyEvent == 0)
			{
				banInfo.validFlag = BANNER_VALID_TYPE.VALID_RANGE;
			}
			else
			{
				// 1 maps to Sunday through 7 to Saturday, one above System.DayOfWeek's own
				// numbering. Any other nonzero value matches no case and leaves validFlag at its
				// default NOT_VALID.
				switch( subInfo.weeklyEvent )
				{
				case 1:	// sun
					banInfo.validFlag = BANNER_VALID_TYPE.VALID_DAYOFWEEK;
					banInfo.BanDayOfWeek = System.DayOfWeek.Sunday;
					break;
				case 2:	// mon
					banInfo.validFlag = BANNER_VALID_TYPE.VALID_DAYOFWEEK;
					banInfo.BanDayOfWeek = System.DayOfWeek.Monday;
					break;
				case 3:	// tue
					banInfo.validFlag = BANNER_VALID_TYPE.VALID_DAYOFWEEK;
					banInfo.BanDayOfWeek = System.DayOfWeek.Tuesday;
					break;
				case 4:	// wed
					banInfo.validFlag = BANNER_VALID_TYPE.VALID_DAYOFWEEK;
					banInfo.BanDayOfWeek = System.DayOfWeek.Wednesday;
					break;
				case 5:	// thu
					banInfo.validFlag = BANNER_VALID_TYPE.VALID_DAYOFWEEK;
					banInfo.BanDayOfWeek = System.DayOfWeek.Thursday;
					break;
				case 6:	// fri
					banInfo.validFlag = BANNER_VALID_TYPE.VALID_DAYOFWEEK;
					banInfo.BanDayOfWeek = System.DayOfWeek.Friday;
					break;
				case 7:	// sat
					banInfo.validFlag = BANNER_VALID_TYPE.VALID_DAYOFWEEK;
					banInfo.BanDayOfWeek = System.DayOfWeek.Saturday;
					break;
				}
			}
			
			if (AdTableInfoDict.ContainsKey (banInfo.BanID) == false)
			{
				AdTableInfoDict.Add( banInfo.BanID, banInfo ); // add dictionary
			}
		}
		
		isInited = true;
	}
}
