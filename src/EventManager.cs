/*
 * Holds event table rows parsed once from a CSV asset, keyed by event ID; the other classes here
 * only hold fields. SetCSVInfo splits the asset through CSVReader, SetCsvData converts each row,
 * and a flag stops any later call from parsing again.
 */
using System.Collections.Generic;
using System.Security.Cryptography;

using UnityEngine;


public class EventInfo
{
    public int eventID;
    public int openTime;
    public int endTime;
}

public class BannerInfo
{
    public string bannerImage;
    public string gachaImage;
    public byte weeklyEvent;//0:구역이벤트 1:주간이벤트
    public long openTime;
    public long endTime;
    public byte bannerType;
    public int towerID;
    public int linkID;
}

public class ServerEventData
{
    public int serverEventID;
    public string serverEventName;
    public byte serverEventType;
    public short percentIncrease;
    public long startTime;
    public long endTime;
}

public class EventManager : MonoBehaviour
{
    private bool isInited;
    private static EventManager _instance = null;
    public static EventManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("EventManager").AddComponent<EventManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Filled only by SetCsvData; when an event ID repeats, the first row is kept.
    /// </summary>
    public Dictionary<int, EventTable> eventTableDict = new Dictionary<int, EventTable>();

    public class EventTable
    {
        public int eventID;
        public int type;
        public int duration;
        public int condition;
        public int nameID;
        //극복필요시 1개 더 추가 0이면 없는거고 0보다 크면 객체 1개 더 생성하여 영혼석 한줄에 하나씩 추가
        public int rewardID;
        public int rewardID2;
        public int sortOrder;
        public int descText;
        public int towerResID;
    }

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    void OnApplicationQuit()
    {
        Destroy(_instance);
    }

    /// <summary>
    /// The flag is set only after parsing finishes, so an int.Parse exception leaves it false; a
    /// retry then keeps the rows already added, because of the ContainsKey check.
    /// </summary>
    public void SetCSVInfo(TextAsset csvFile)
    {
        if (isInited == true)
            return;

        string[,] grid = CSVReader.Instance.SplitCsvGrid(csvFile);
        SetCsvData(grid);
        isInited = true;
    }

    void SetCsvData(string[,] grid)
    {
        // grid[x, y] is column x of row y. Row 0 is not parsed, and the loop stops before index
        // GetUpperBound(1). Columns 0 to 4 and 6 to 10 are read, and an empty or non-numeric cell
        // throws FormatException.
        for (int y = 1; y < grid.GetUpperBound(1); ++y)
        {
            int x = 0;
            EventTable data = new EventTable();
            data.eventID = int.Parse(grid[x, y]);
            ++x;
            data.type = int.Parse(grid[x, y]);
            ++x;
            data.duration = int.Parse(grid[x, y]);
            ++x;
            data.condition = int.Parse(grid[x, y]);
            ++x;
            data.nameID = int.Parse(grid[x, y]);
            ++x;
            //이벤트 설명
            ++x;
            data.rewardID = int.Parse(grid[x, y]);
            ++x;
            data.rewardID2 = int.Parse(grid[x, y]);
            ++x;
            data.sortOrder = int.Parse(grid[x, y]);
            ++x;
            data.descText = int.Parse(grid[x, y]);
            ++x;
            data.towerResID = int.Parse(grid[x, y]);
            ++x;
            if (!eventTableDict.ContainsKey(data.eventID))
            {
                eventTableDict.Add(data.eventID, data);
            }
        }
    }
}
