/*
 * Runs the loading popup shown before the field scene. Start sets the resolution, shows a random
 * tip, starts the eye timer, registers server reply handlers and starts loadTxtFile, which parses
 * a fixed series of CSV tables one after another. Once loadTxtFile finishes, Update calls Init
 * once to send seven server requests; each handler stores its data and sets its flag, and the
 * event list reply decides whether one more tower request is needed. When all eight flags are set,
 * Update starts StartLoad once, which parses the event table and loads the "FieldLabTower" scene
 * asynchronously. Meanwhile Update animates the indicator, tip text and eyes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;

public class PopupLoading : popupGameObject
{
    #region VARIABLE
    /// <summary>
    /// Default length of the indicator array; Update wraps on the array's actual length, so the
    /// serialized array size sets the cycle, not this constant.
    /// </summary>
    const int IndicatorMax = 8;
    /// <summary>
    /// Seconds between automatic tip changes; LOADING_WHITE_CHANGE_TIME is the period of one
    /// indicator step.
    /// </summary>
    public const float LOADING_TEXT_CHANGE_TIME = 10.0f;
    public const float LOADING_WHITE_CHANGE_TIME = 0.1f;
    /// <summary>
    /// Bounds of the text key range handed to NGUITools.RandomRange; each chosen key is looked up
    /// with TextTableManager.getText for the tip label.
    /// </summary>
    public const int LOADING_TEXT_RANDOM_START = 807000;
    public const int LOADING_TEXT_RANDOM_END = 807069;
    /// <summary>
    /// The pause between blinks is drawn with Random.Range from TIANA_EYE_WAIT_TIME to that plus
    /// TIANA_EYE_WAITPLUS_TIME, so 2.5 to 3.5 seconds.
    /// </summary>
    public const float TIANA_EYE_WAIT_TIME = 2.5f;
    public const float TIANA_EYE_WAITPLUS_TIME = 1.0f;
    
    /// <summary>
    /// deltaSum times the tip change and deltaSum2 the indicator step; both add Time.deltaTime each
    /// frame and reset to zero when their period is reached.
    /// </summary>
    private float deltaSum;
    private float deltaSum2;
    private int currentIndicatorIndex;

    /// <summary>
    /// Positions the foreground sprite jumps between, in array order.
    /// </summary>
    [SerializeField]
    private Transform[]                     transformsIndicator = new Transform[IndicatorMax];
    [SerializeField]
    private UISprite                        spriteIndicatorForeground;
    [SerializeField]
    private UILabel                         labelLoading;
    [SerializeField]
    private UILabel                         labelLoadingText;
    [SerializeField]
    private UISlider                        sliderProgressBar;
    [SerializeField]
    private UISprite                        spriteEyes;

    [SerializeField]
    private GameObject dimmer;

    [SerializeField]
    private UIRoot rootScript;
    [SerializeField]
    private Camera mainCamera;

    [SerializeField]
    private UITexture titleTexture;

    /// <summary>
    /// Key of the tip currently shown, rerolled by Start, DimmerOnClick and the timed branch in
    /// Update.
    /// </summary>
    private int currentTextNum = LOADING_TEXT_RANDOM_START;

    /// <summary>
    /// One flag per awaited server reply, each set by its handler whether the reply succeeded or
    /// failed; Update starts the scene load only when all eight are true.
    /// </summary>
    private bool isGetDailyQuestDelegated;
    private bool isGetRaidListDelegated;
    private bool isGetFriendResponseListDelegated;
    private bool isGetUserNewMessageListDelegated;
    private bool isGetFriendListDelegated;
    private bool isGetEventListDelegated;
    /// <summary>
    /// Set either by the tower info reply or directly by the event list reply when no type-3 event
    /// exists or the event list reply failed.
    /// </summary>
    private bool isGetEventTowerInfoDelegated;
    private bool isGetOnTimeEventInfoDelegated;

    /// <summary>
    /// Keeps StartLoad to a single start, since the reply flags stay true on every later frame.
    /// </summary>
    private bool isNextSceneLoadingStart;

    /// <summary>
    /// eyesMoveArray holds, per blink frame, an index into questProcessEyes, and eyesMoveTime holds
    /// that frame's duration; the move phase runs for eyesMoveArray's length, so eyesMoveTime must
    /// be at least as long.
    /// </summary>
    public static readonly int[] eyesMoveArray = new int[] { 0, 1, 2, 1};
    public static readonly float[] eyesMoveTime = new float[] { 0.1f, 0.1f, 0.1f, 0.1f };
    public static readonly string[] questProcessEyes = new string[] { "Tianaeye_00", "Tianaeye_01", "Tianaeye_02" };


    /// <summary>
    /// WAIT holds the open-eye sprite for a random pause; MOVE steps through the blink frames.
    /// </summary>
    public enum TianaStatus : int
    {
        TIANA_STATUS_WAIT = 0, TIANA_STATUS_MOVE = 1
    }
    TianaStatus eyesStatus;
    int eyesSubMove;
    /// <summary>
    /// Eye phases are timed with wall-clock DateTime.Now rather than Time.deltaTime, so a phase
    /// ends by real elapsed time, checked once per frame.
    /// </summary>
    System.DateTime eyesStartTime;
    float eyesWaitTime;

    /// <summary>
    /// Set on pause so the resume branch restarts the session only after a pause this component
    /// saw.
    /// </summary>
    private bool bPaused = false;

    /// <summary>
    /// loadTextFinished is set at the end of loadTxtFile; initCalled makes Update call Init only
    /// once after that.
    /// </summary>
    private bool loadTextFinished;
    private bool initCalled;
    #endregion

    void Start()
    {
        MT2.setResolution(rootScript, mainCamera);

        // Tip chosen before loadTxtFile has parsed Text_Table, so it is read from whatever the
        // text dictionary already holds.
        currentTextNum = NGUITools.RandomRange(LOADING_TEXT_RANDOM_START, LOADING_TEXT_RANDOM_END);
        labelLoadingText.text = TextTableManager.Instance.getText(currentTextNum);

        eyesStatus = TianaStatus.TIANA_STATUS_WAIT;
        eyesSubMove = 0;
        eyesStartTime = System.DateTime.Now;
        eyesWaitTime = UnityEngine.Random.Range(TIANA_EYE_WAIT_TIME, TIANA_EYE_WAIT_TIME + TIANA_EYE_WAITPLUS_TIME);

        // Handlers are registered here, before any request goes out, because Init is called only
        // from Update after loadTxtFile finishes. The event tower handler is registered later,
        // only when a tower request is needed.
        NetworkManager.Instance.GetDailyQuestListDel = GetDailyQuestListDelegate;
        NetworkManager.Instance.GetRaidListDel = GetRaidListDelegate;
        NetworkManager.Instance.GetUserNewMessageListDel = GetUserNewMessageListDelegate;
        NetworkManager.Instance.GetFriendResponseListDel = GetFriendResponseListDelegate;
        NetworkManager.Instance.GetFriendListDel = GetFriendListDelegate;
        NetworkManager.Instance.GetEventListDel = GetEventListDelegate;
        NetworkManager.Instance.GetOntimeEventInfoDel = GetOntimeEventInfoDelegate;

        // Only the USA service type swaps the title texture; others keep the serialized one.
        if (MT2.Instance.serviceType == MT2.ServiceType.USA)
        {
            titleTexture.mainTexture = Resources.Load("Titles/img_title_us", typeof(Texture)) as Texture;
        }

        // Table parsing spans many frames; Update polls loadTextFinished to learn when it has
        // ended.
        StartCoroutine("loadTxtFile");
    }

    /// <summary>
    /// Sends the seven requests whose replies are awaited; the eighth flag comes from the event
    /// list reply, which may issue a tower request of its own.
    /// </summary>
    public void Init()
    {
        UIEventListener.Get(dimmer.gameObject).onClick = DimmerOnClick;

        NetworkManager.Instance.GetProxy().GetDailyQuestList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
        NetworkManager.Instance.GetProxy().GetRaidList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
        NetworkManager.Instance.GetProxy().GetUserNewMessageList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
        NetworkManager.Instance.GetProxy().GetFriendResponseList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
        NetworkManager.Instance.GetProxy().GetFriendList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
        NetworkManager.Instance.GetProxy().GetEventList(HostID.HostID_Server, RmiContext.ReliableSend);
        NetworkManager.Instance.GetProxy().GetOntimeEventInfo(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
    }

    /// <summary>
    /// Rerolls the tip on a dimmer tap; deltaSum is not reset, so the timed change may follow soon
    /// after.
    /// </summary>
    public void DimmerOnClick(GameObject go)
    {
        currentTextNum = NGUITools.RandomRange(LOADING_TEXT_RANDOM_START, LOADING_TEXT_RANDOM_END);
        labelLoadingText.text = TextTableManager.Instance.getText(currentTextNum);
    }

    private void Update()
    {
        deltaSum += Time.deltaTime;
        deltaSum2 += Time.deltaTime;

        if (deltaSum2 >= LOADING_WHITE_CHANGE_TIME)
        {
            // Reset to zero rather than reduced by the period, so overshoot is dropped: at 0.04 s
            // frames the sum reaches 0.12 on the third frame, making each step 0.12 s long.
            deltaSum2 = 0f;
            currentIndicatorIndex++;
            // Wraps the index, e.g. with 8 transforms it runs 0 to 7 and then back to 0.
            if (currentIndicatorIndex >= transformsIndicator.GetLength(0))
            {
                currentIndicatorIndex = 0;
            }

            spriteIndicatorForeground.transform.position = transformsIndicator[currentIndicatorIndex].position;
        }

        if (deltaSum >= LOADING_TEXT_CHANGE_TIME)
        {
            deltaSum = 0f;

            currentTextNum = NGUITools.RandomRange(LOADING_TEXT_RANDOM_START, LOADING_TEXT_RANDOM_END);
            labelLoadingText.text = TextTableManager.Instance.getText(currentTextNum);
        }

        // Eye cycle: after the random pause the sprites shown are questProcessEyes[0], [1], [2],
        // [1], each for at least 0.1 s, then [0] again with a new pause.
        System.DateTime nowTime = System.DateTime.Now;
        System.TimeSpan diffTime = nowTime - eyesStartTime;
        if (diffTime >= System.TimeSpan.FromSeconds(eyesWaitTime))
        {
            // Pause is over: enter MOVE on frame 0 and time it with eyesMoveTime[0].
            if (eyesStatus == TianaStatus.TIANA_STATUS_WAIT)
            {
                eyesStatus = TianaStatus.TIANA_STATUS_MOVE;
                eyesSubMove = 0;
                eyesStartTime = System.DateTime.Now;
                eyesWaitTime = eyesMoveTime[eyesSubMove];

                spriteEyes.spriteName = questProcessEyes[eyesMoveArray[eyesSubMove]];
            }
            else if (eyesStatus == TianaStatus.TIANA_STATUS_MOVE)
            {
                eyesSubMove++;
                // Past the last frame (index 3 of 4), return to WAIT with the open sprite and draw
                // a new pause.
                if (eyesSubMove >= eyesMoveArray.GetLength(0))
                {
                    eyesStatus = TianaStatus.TIANA_STATUS_WAIT;
                    eyesSubMove = 0;
                    eyesStartTime = System.DateTime.Now;
                    eyesWaitTime = UnityEngine.Random.Range(TIANA_EYE_WAIT_TIME, TIANA_EYE_WAIT_TIME + TIANA_EYE_WAITPLUS_TIME);

                    spriteEyes.spriteName = questProcessEyes[0];
                }
                else
                {
                    eyesStartTime = System.DateTime.Now;
                    eyesWaitTime = eyesMoveTime[eyesSubMove];

                    spriteEyes.spriteName = questProcessEyes[eyesMoveArray[eyesSubMove]];
                }
            }
        }

        // Init runs on the first frame after loadTxtFile finishes, so requests go out only after
        // every table has been parsed.
        if (loadTextFinished && !initCalled)
        {
            initCalled = true;
            Init();
        }

        if( isGetDailyQuestDelegated &&
            isGetRaidListDelegated &&
            isGetFriendResponseListDelegated &&
            isGetUserNewMessageListDelegated &&
            isGetFriendListDelegated &&
            isGetEventListDelegated &&
            isGetEventTowerInfoDelegated &&
            isGetOnTimeEventInfoDelegated &&
            !isNextSceneLoadingStart)
        {
            isNextSceneLoadingStart = true;
            // Started by name, passing the target scene name as the coroutine argument.
            StartCoroutine("StartLoad", "FieldLabTower");
        }

        // Escape asks the current Android activity to show an exit popup, passing the string built
        // by makeInfoYDExitPopupString; AttachCurrentThread attaches the thread to the JVM before
        // the JNI calls.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            AndroidJNI.AttachCurrentThread();
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("setPopupExit", MT2.Instance.makeInfoYDExitPopupString());
        }
    }

    /// <summary>
    /// Ends the SDK session on pause and starts it again on resume, both only when the spec flag is
    /// on.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if(pause)
        {
            bPaused = true;

            if (MT2.Instance.specs.SDK_ADBRIX_001)
            {
                AndroidJNI.AttachCurrentThread();
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("sendADBrixManagerEndSession");
            }
        }
        else
        {
            if(bPaused)
            {
                bPaused = false;

                if (MT2.Instance.specs.SDK_ADBRIX_001)
                {
                    AndroidJNI.AttachCurrentThread();
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    jo.Call("sendADBrixManagerStartSession");
                }
            }
        }

        // The app-open request is made on every resume, independent of bPaused.
        if(MT2.Instance.specs.SDK_UPSIGHT_001)
        {
            if(!pause)
                MT2.Instance.UpsightRequestAppOpen();
        }
    }
    /// <summary>
    /// Ends the SDK session on quit as well, when the spec flag is on.
    /// </summary>
    private void OnApplicationQuit()
    {
        if (MT2.Instance.specs.SDK_ADBRIX_001)
        {
            AndroidJNI.AttachCurrentThread();
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("sendADBrixManagerEndSession");
        }
    }



    /// <summary>
    /// Parses the event table first, then loads the scene asynchronously, yielding one frame at a
    /// time until the load reports done.
    /// </summary>
    public IEnumerator StartLoad(string strSceneName)
    {
        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("event_table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            EventManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            // commonTextAsset is one shared slot; clearing it after use means that if a later load
            // leaves the slot untouched, the null check skips that table instead of reusing this
            // text.
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        AsyncOperation async = Application.LoadLevelAsync(strSceneName);
        while (!async.isDone)
        {
            yield return null;
        }

        yield return true;
    }

    /// <summary>
    /// Ignores the error code and data and only records that the reply came back.
    /// </summary>
    private bool GetDailyQuestListDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<int, Property> props)
    {
        isGetDailyQuestDelegated = true;

        return true;
    }

    private bool GetRaidListDelegate(HostID remote, RmiContext rmiContext, short error, short rank, List<RaidList> raidList, int pos, int totalUser)
    {
        // Raid list, rank and the time of receipt are stored only on success; the flag is set
        // either way, so a failed reply does not hold up loading.
        if (error == (short)errorType.Success)
        {
            UserManager.Instance.currentRaidList = raidList;
            UserManager.Instance.lastRaidListTime = System.DateTime.Now;
            UserManager.Instance.currentRaidRankRate = rank;
            UserManager.Instance.currentRaidRankPos = pos;
            UserManager.Instance.currentRaidRankTotalUser = totalUser;
        }

        isGetRaidListDelegated = true;

        return true;
    }

    private bool GetFriendResponseListDelegate(HostID remote, RmiContext rmiContext, short error, List<Friend> friends)
    {
        errorType result = (errorType)error;
        // On success another GetFriendList request is sent; its reply also goes to
        // GetFriendListDelegate, whose flag may already be true from the request Init sent.
        if (result == errorType.Success)
        {
            NetworkManager.Instance.GetProxy().GetFriendList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
        }

        isGetFriendResponseListDelegated = true;
        return true;
    }

    /// <summary>
    /// Only records that the reply came back.
    /// </summary>
    private bool GetUserNewMessageListDelegate(HostID remote, RmiContext rmiContext, short error, int _friendCount, List<long> _newMessage, List<long> _newGift, List<long> inviteFriendList)
    {
        isGetUserNewMessageListDelegated = true;

        return true;
    }

    private bool GetFriendListDelegate(HostID remote, RmiContext rmiContext, short error, List<Friend> friends)
    {
        isGetFriendListDelegated = true;
        return true;
    }

    /// <summary>
    /// Keeps or resets the player's last tower against the active events and picks the type-3
    /// event. Example: uiLastTower is 5 and its tower event type is not -1; if a returned event
    /// with a table entry has eventID 5, the tower is kept, otherwise uiLastTower becomes 1000. On
    /// an error reply uiLastTower is left as it was and no tower request is made.
    /// </summary>
    public bool GetEventListDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<int, EventInfo> events)
    {
        // A tower whose event type is -1 counts as unlocked without needing a matching event.
        bool isTowerUnlocked = false;
        if (TowerInfoManager.Instance.GetTowerEventType(MT2.Instance.uiLastTower) == -1)
        {
            isTowerUnlocked = true;
        }

        // Cleared first so values left over from an earlier reply do not survive one that lists no
        // type-3 event.
        MT2.Instance.currentEventInfo = null;
        MT2.Instance.currentEventTower = null;

        if (error == (short)errorType.Success)
        {
            foreach (KeyValuePair<int, EventInfo> el in events)
            {
                EventInfo ei = el.Value;

                // Events missing from the parsed event table are skipped entirely, for both the
                // type check and the tower match.
                if (EventManager.Instance.eventTableDict.ContainsKey(ei.eventID))
                {
                    EventManager.EventTable et = EventManager.Instance.eventTableDict[ei.eventID];

                    // If several events are type 3, the last one enumerated is kept.
                    if (et.type == 3)
                    {
                        MT2.Instance.currentEventInfo = ei;
                    }

                    if(!isTowerUnlocked)
                    {
                        if (MT2.Instance.uiLastTower == et.eventID)
                        {
                            isTowerUnlocked = true;
                        }
                    }
                }
            }

            if (isTowerUnlocked == false)
            {
                MT2.Instance.uiLastTower = 1000;
            }

            // A type-3 event needs its tower data, so isGetEventTowerInfoDelegated stays false
            // until GetEventTowerInfoDelegate runs.
            if (MT2.Instance.currentEventInfo != null)
            {
                NetworkManager.Instance.GetEventTowerInfoDel = GetEventTowerInfoDelegate;
                NetworkManager.Instance.GetProxy().GetEventTowerInfo(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, MT2.Instance.currentEventInfo.eventID, (short)1);
            }
            else
            {
                isGetEventTowerInfoDelegated = true;
            }
        }
        else
        {
            // No tower request after a failed reply, so the flag is set here to let loading
            // continue.
            isGetEventTowerInfoDelegated = true;
        }

        isGetEventListDelegated = true;

        return true;
    }

    private bool GetEventTowerInfoDelegate(HostID remote, RmiContext rmiContext, short error, Tower tower, short ptg, int pos, int totalUser)
    {
        foreach(var t in tower.SPMonster)
        {
        }

        // Tower data is stored only on success; the flag is set either way.
        if (error == (short)errorType.Success)
        {
            MT2.Instance.currentEventTower = tower;
        }

        isGetEventTowerInfoDelegated = true;

        return true;
    }
    private bool GetOntimeEventInfoDelegate(HostID remote, RmiContext rmiContext, short error, Consume consume)
    {
        // Stores the consume data only on success; the flag is set either way.
        if (error == (short)errorType.Success)
        {
            UserManager.Instance.OnTimeEventConsume = consume;
        }

        isGetOnTimeEventInfoDelegated = true;
        return true;
    }

    /// <summary>
    /// Parses each table in turn: load it into AssetBundleManager's shared commonTextAsset, pass it
    /// to its manager's SetCSVInfo method, then clear the slot. Each load is awaited before the
    /// next starts, and loadTextFinished is set only after the last table.
    /// </summary>
    public IEnumerator loadTxtFile()
    {
        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("Skill_Table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            SkillTableManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("Material_Table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            MaterialManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("MaterialSet_Table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            MaterialSetManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("Formation_Bonus_Table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            FormationBonusManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("quest_table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            QuestManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        // Quest text goes into the same QuestManager through a separate setter, after the quest
        // table itself.
        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("quest_text_table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            QuestManager.Instance.SetCSVInfoText(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("raid_table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            RaidManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        // Raid part data goes to RaidManager through a separate setter, after raid_table.
        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("raid_part_table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            RaidManager.Instance.SetCSVInfoParts(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("Monster_Exp_Table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            MonsterExpTableManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("raid_reward_table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            RewardManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("TutorialText_Table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            TutorialManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("achievement_table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            AchievementManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("level_table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            LevelTableManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("Mix_Table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            MonsterMixManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("DeleteReward_Table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            DeleteRewardManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("Item_Table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            ItemTableManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("MonsterCoinBox_Table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            MonsterCoinBoxManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("Locale_Table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            LocaleTableManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("Monster_Table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            MonsterInfoManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("Text_Table"));
        if (AssetBundleManager.Instance.commonTextAsset != null)
        {
            // The dictionary is emptied before parsing, so entries not in the new table do not
            // remain.
            TextTableManager.Instance.clearDictionary();
            TextTableManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
            AssetBundleManager.Instance.commonTextAsset = null;
        }

        // Polled by Update, which then calls Init.
        loadTextFinished = true;
    }


}
