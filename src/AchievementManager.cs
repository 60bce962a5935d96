/*
 * Loads an achievement table from CSV, talks to the game server about achievement progress and
 * shows a popup when an achievement completes. Rows are grouped by achievement ID, and each group
 * is a list of steps sorted by step number. CheckAchievement reads only step 0 of each group to
 * decide which achievement IDs to send to the server. Replies are routed to SetAchievementDelegate
 * through the delegate registered in Awake. SetCSVInfo must run first, or CheckAchievement finds
 * an empty table and sends nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
    public enum ObjectType
    {
        ClearMonster = 0,
        ObtainMonsterCoin,
        CollectMonsterRace,
        LevelUp,
        Max
    }

    public enum AchievementType
    {
        Battle01, Battle02, Battle03, Battle04, Collect01, Collect02 , Collect03, Collect04 ,Etc , Max
    }

    private bool isInited = false;
    /// <summary>
    /// The outer key is the achievement ID and the inner key is the step number, so the entry for
    /// ID 5, step 2 is _achievementInfos[5][2].
    /// </summary>
    private SortedDictionary<int, SortedList<int, AchievementInfo>> _achievementInfos = new SortedDictionary<int, SortedList<int, AchievementInfo>>();
    public SortedDictionary<int, SortedList<int, AchievementInfo>> achievementInfos
    {
        get { return _achievementInfos; }
    }

    public class AchievementInfo
    {
        public int achievementID;        
        public int reqAchievementID;
        public int category;
        public int step;

        public int count;
        public int point;
        public int rewItemID;
        public int rewItemCount;
        public int rewMonsterID;
        public int rewMonsterCount;
        public int rewExp;

        public int textIDName;
        public int textIDDesc;
        public int textIDReward;

        public ObjectType type;
        public int typeData;        
    }

    private static AchievementManager _instance = null;
    public static AchievementManager Instance
    {
        get
        {
            // Builds a host GameObject and attaches the component on first access; Awake then runs
            // on that new component.
            if (_instance == null)
            {
                GameObject go = new GameObject("AchievementManager");
                _instance = go.AddComponent<AchievementManager>();
            }

            return _instance;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(this);
        // Hooks the server's reply for SetAchievement to this instance, so progress results reach
        // SetAchievementDelegate.
        NetworkManager.Instance.SetAchievementDel = SetAchievementDelegate;        
    }

    void OnApplicationQuit()
    {
        Destroy(_instance);
    }

    public void SetCSVInfo(TextAsset csvFile)
    {
        // After one successful load, any later table passed in is ignored.
        if (isInited)
            return;

        string[,] grid = CSVReader.Instance.SplitCsvGrid(csvFile);
        SetCsvData(grid);
    }

    void SetCsvData(string[,] grid)
    {
        // The second array index is the row; row 0 is the header and is skipped.
        for (int i = 1; i < grid.GetUpperBound(1); i++)
        {
            int t = 0;
            AchievementInfo info = new AchievementInfo();
            // int.Parse throws on a blank or non-numeric cell, which stops the load partway and
            // leaves isInited false.
            info.achievementID = int.Parse(grid[t, i]);                 // 업적 ID
            // The double increment skips column 1, so the previous achievement ID is read from
            // column 2.
            t++;    t++;
            info.reqAchievementID = int.Parse(grid[t, i]);              // 선행 업적 ID
            t++;
            info.category = int.Parse(grid[t, i]);                      // 카테고리
            t++;
            info.step = int.Parse(grid[t, i]);                          // 단계
            t++;
            info.count = int.Parse(grid[t, i]);                         // 카운트
            t++;
            info.point = int.Parse(grid[t, i]);                         // 포인트
            // Columns 7 and 8 are skipped, so the reward item ID comes from column 9.
            t++;    t++;    t++;
            info.rewItemID = int.Parse(grid[t, i]);                     // 보상 코인 ID
            t++;
            info.rewItemCount = int.Parse(grid[t, i]);                  // 보상 코인 수
            t++;
            info.rewMonsterID = int.Parse(grid[t, i]);                  // 보상 몬스터 ID
            t++;
            info.rewMonsterCount = int.Parse(grid[t, i]);               // 보상 몬스터 수
            t++;
            info.rewExp = int.Parse(grid[t, i]);                        // 보상 경험치
            t++;
            info.textIDName = int.Parse(grid[t, i]);                    // 이름 텍스트ID
            t++;
            info.textIDDesc = int.Parse(grid[t, i]);                    // 설명 텍스트ID
            t++;
            info.textIDReward = int.Parse(grid[t, i]);                  // 보상 텍스트ID
            t++;
            info.type = (ObjectType)(int.Parse(grid[t, i]));            // 타입
            t++;
            // The CSV type is one-based, so a cell value of 1 becomes ClearMonster (0) and 4
            // becomes LevelUp (3). typeData is then read from column 18.
            info.type = info.type - 1;
            info.typeData = int.Parse(grid[t, i]);                      // 타입 데이터
            t++;

            SortedList<int, AchievementInfo> sortedList;
            if (achievementInfos.ContainsKey(info.achievementID))
            {
                sortedList = achievementInfos[info.achievementID];
            }
            else
            {
                sortedList = new SortedList<int, AchievementInfo>();
                if (!achievementInfos.ContainsKey(info.achievementID))
                {
                    achievementInfos.Add(info.achievementID, sortedList);
                }
            }

            // SortedList.Add throws if the same achievement ID already has this step.
            sortedList.Add(info.step, info);
        }

        isInited = true;
    }

    public static string GetAchievementCategoryName(AchievementType type)
    {
        int idx = 0;

        // Max and any unlisted value keep idx at 0 and look up text ID 0.
        switch (type)
        {
            case AchievementType.Battle01:
                idx = 810570;
                break;
            case AchievementType.Battle02:
                idx = 810571;
                break;
            case AchievementType.Battle03:
                idx = 810572;
                break;
            case AchievementType.Battle04:
                idx = 810573;
                break;
            case AchievementType.Collect01:
                idx = 810574;
                break;
            case AchievementType.Collect02:
                idx = 810575;
                break;
            case AchievementType.Collect03:
                idx = 810576;
                break;
            case AchievementType.Collect04:
                idx = 810577;
                break;
            case AchievementType.Etc:
                idx = 810585;
                break;
        }

        return TextTableManager.Instance.getText(idx);
    }

    //  조건을 체크하기 위해 호출되는 함수
    public void CheckAchievement(ObjectType type, int data)
    {
        foreach (KeyValuePair<int, SortedList<int, AchievementInfo>> pair in achievementInfos)
        {
            // The indexer takes the key 0, not position 0, so this is the step-0 row. An
            // achievement with no step 0 throws KeyNotFoundException.
            AchievementInfo info = pair.Value[0];  //  업적 Condition 관련 정보만 체크하기 위해서 step 0 을 체크해준다.
            if( info.type == type )
            {
                // LevelUp achievements are sent whatever data holds. Other types must match
                // typeData exactly: for example, (ClearMonster, 1005) sends only the achievements
                // whose typeData is 1005.
                if( type == ObjectType.LevelUp )
                {
                    // Sends the account ID and achievement ID reliably to the server. The result
                    // returns asynchronously through SetAchievementDelegate.
                    NetworkManager.Instance.GetProxy().SetAchievement(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, UserManager.Instance.accountID, info.achievementID);
                }
                else
                {
                    if (info.typeData == data)
                    {                        
                        NetworkManager.Instance.GetProxy().SetAchievement(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, UserManager.Instance.accountID, info.achievementID);            
                    }
                }
            }
        }        
    }

    #region Delegate
    #region SetAchievementInfo
    /// <summary>
    /// A nonzero error skips every update. The method returns true in every case.
    /// </summary>
    public bool SetAchievementDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Property property, byte step, byte complete, int ap)
    {
        if (error == 0)
        {
            // The user's property and AP are updated on each successful reply, whether or not the
            // achievement is complete.
            UserManager.Instance.SetProperty(property);
            UserManager.Instance.userInfo.AP = ap;
            if (complete != 0)
            {
                // property.PropertyID is used as the achievement ID, and the reply's step selects
                // the row whose name is shown. If either key is missing, no popup appears.
                if (achievementInfos.ContainsKey(property.PropertyID))
                {
                    if (achievementInfos[property.PropertyID].ContainsKey(step))
                    {
                        AchievementInfo info = achievementInfos[property.PropertyID][step];
                        // Text 810035 is used as a format template, with the achievement's name
                        // text filling its placeholder.
                        string noti = string.Format(TextTableManager.Instance.getText(810035), TextTableManager.Instance.getText(info.textIDName));
                        DlgRoot.Instance.PushNotificationPopup(noti);
                    }
                }
            }
        }

        return true;
    }
    #endregion        
    #endregion
}
