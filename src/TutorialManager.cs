/*
 * Drives a scripted tutorial as a cursor over rows loaded from a CSV. Each call to
 * progressTutorial either shows the row at currentTutorialPosition in the comment popup and
 * advances, or runs the next queued UI action from exeTutorialFuncList when the previous row had
 * execProgramFunc 1. Init must run before progressTutorial: it rebuilds that queue from the
 * restored position, switches to the screen that position belongs to, and shows the first step.
 * Position 79 ends the tutorial, reports this to the server, and restores the normal UI. One
 * instance is created on demand and kept across scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Signature of a queued tutorial action: it takes no arguments and returns no result.
/// </summary>
public delegate void executeTutorialFuction();

public class TutorialManager : MonoBehaviour 
{
	// Panel on Top Dlg
	[SerializeField] GameObject PanelDlgRoot = null;
	/// <summary>
	/// One CSV row of tutorial text. SetCsvData fills only QuestTextID, Step, Text_Kor,
	/// Title_Text_Kor and execProgramFunc; the other language fields stay null here.
	/// </summary>
	public class TutorialInfo
	{
		public int QuestTextID;
		public int Step;
		public string Text_Kor;
		public string Text_Eng;
		public string Text_Jpn;
		public string Text_Chn_Trad;
		public string Text_Chn_Simp;
		public string Title_Text_Kor;
		public string Title_Text_Eng;
		public string Title_Text_Jpn;
		public string Title_Text_Chn_Trad;
		public string Title_Text_Chn_Simp;
		public int execProgramFunc;
		}
	
	/// <summary>
	/// Column indexes 0 to 4 of the tutorial CSV, in file order.
	/// </summary>
	public enum TInfo
	{	
		QuestTextID,
		Step,
		Text_Kor,
		Title_Text_Kor,
		execProgramFunc,	
	}

	List<TutorialInfo> _tutorialInfoList = new List<TutorialInfo> ();
	
	public List<TutorialInfo> tutorialInfoList
	{
		get
		{
			return _tutorialInfoList;
		}
	}
	
	bool isTutorialMode = false;
	public bool isAfterTutorialMode = false;
	public bool isFirstAttackTutorialCommentShowed = false;
	/// <summary>
	/// tutorial dlg 설명 금지 플래그.
	/// </summary>
	private bool isExecFunction = false;
	
	public bool isMonsterSlotFirstSlideEnable = true;
	public bool isCoinBoxFirstSlideEnable = true;
	
	public bool isMonBtnMonBoxLongPressed = false;
	public bool isTowerScrollUpBtnPressed = false;
	public bool isTowerScrollDownBtnPressed = false;
	
	bool isInited = false;	
	
	private static TutorialManager _instance = null;
	
	/// <summary>
	/// Index of the next row to show. It is also the value sent to the server by
	/// saveTutorialPosition and set back through SetCurrentTutorialPosition.
	/// </summary>
	int currentTutorialPosition = 0;
	
	/// <summary>
	/// Index of the next action in exeTutorialFuncList to run; Init resets it to 0.
	/// </summary>
	int currentTutorialFuncPos = 0;
	
	/// <summary>
	/// Filled by Init in a fixed order. progressTutorial consumes it front to back, so the n-th
	/// flagged row still ahead of the position triggers the n-th entry.
	/// </summary>
	public List<executeTutorialFuction> exeTutorialFuncList = new List<executeTutorialFuction> ();
		
	public static TutorialManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new GameObject("TutorialManager").AddComponent<TutorialManager>();
			}
			
			return _instance;
		}
	}
	
	void Start () 
	{
	}

    public void Init()
    {
        // A second start in the same run builds the list anew for the new scene's blackboard.
        exeTutorialFuncList.Clear();
        currentTutorialFuncPos = 0;
        isExecFunction = false;

        // A position inside a step range is moved back to where that step starts, or the matching
        // screen is opened. Positions 9 to 13 restart at 9; 14 to 20 and 50 to 66 switch from the
        // lab to the tower screen; 21 to 27 switch to the field screen.
        if (currentTutorialPosition >= 9 && currentTutorialPosition <= 13)
        {
            currentTutorialPosition = 9;
        }
        else if (currentTutorialPosition >= 14 && currentTutorialPosition <= 20)
        {
            PWManager.Instance.pwm.LabMainScript().OnClickBtnLabToTower(null);
        }
        else if (currentTutorialPosition >= 21 && currentTutorialPosition <= 27)
        {
            PWManager.Instance.pwm.LabMainScript().OnClickBtnLabToField(null);
        }
        else if (currentTutorialPosition >= 50 && currentTutorialPosition <= 66)
        {
            PWManager.Instance.pwm.LabMainScript().OnClickBtnLabToTower(null);
        }

        // If any of the three gem counts is below 2, positions 24 to 27 restart at 21.
        if (currentTutorialPosition >= 24 && currentTutorialPosition <= 27)
        {
            if (
                UserManager.Instance.userInfo.EarthGem < 2 ||
                UserManager.Instance.userInfo.AirGem < 2 ||
                UserManager.Instance.userInfo.SoulGem < 2
                )
            {
                currentTutorialPosition = 21;
            }
        }

        // Stops the first monster slot's sprite slide show while the tutorial runs; the completion
        // step turns it back on.
        PWManager.Instance.pwm.LabMainScript().monsterListGrid.GetComponent<monsterListGrid>().monsterSlot[0].setSpriteSlideShow(false);
        PWManager.Instance.pwm.TutorialBlackBoard.SetActive(true);
        // Each check adds an action only when the position is below its threshold, so actions
        // already passed are left out. Example: at position 30 the first six checks fail, and the
        // queue starts with setBtnSummon and holds eight entries.
        if (currentTutorialPosition < 9)
        {
            exeTutorialFuncList.Add(setPopupSelectionAlignment);
        }

        if (currentTutorialPosition < 14)
        {
            exeTutorialFuncList.Add(PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().setBtnLabToTowerForQuest);
        }

        if (currentTutorialPosition < 17)//coinBox
        {
            exeTutorialFuncList.Add(PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().getMinimanWatcherCoin);
        }

        if (currentTutorialPosition < 21)
        {
            exeTutorialFuncList.Add(PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().setBtnTowerToLabForQuest);
        }

        if (currentTutorialPosition < 24)
        {
            exeTutorialFuncList.Add(PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().setBtnEarthGem);
        }

        if (currentTutorialPosition < 28)
        {
            exeTutorialFuncList.Add(PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().setBtnFieldToLab);
        }

        if (currentTutorialPosition < 31)
        {
            exeTutorialFuncList.Add(PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().setBtnSummon);
        }

        if (currentTutorialPosition < 41)
        {
            exeTutorialFuncList.Add(PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().setBtnMonsterSelect);
        }

        if (currentTutorialPosition < 45)
        {
            exeTutorialFuncList.Add(PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().setBtnLabToTower);
        }

        if (currentTutorialPosition < 51)
        {
            exeTutorialFuncList.Add(PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().setBtnSelectFirstFloor);
        }

        if (currentTutorialPosition < 60)
        {
            exeTutorialFuncList.Add(PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().setBtnTowerToLab);
        }

        if (currentTutorialPosition < 62)
        {
            exeTutorialFuncList.Add(PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().setPopupTutorialReward);
        }

        if (currentTutorialPosition < 67)
        {
            exeTutorialFuncList.Add(PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().setBtnGacha);
        }

        if (currentTutorialPosition < 73)
        {
            exeTutorialFuncList.Add(PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().setPopupSummonerName);
        }

        // Shows the row at the restored position, because isExecFunction was just cleared.
        Instance.progressTutorial();

    }

	void Update () 
	{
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
	/// Only the first call parses; later calls return at once because isInited is never reset here.
	/// </summary>
	public void SetCSVInfo(TextAsset csvFile)
	{
		if(isInited == true) return;
		
		string[,] grid = CSVReader.Instance.SplitCsvGrid(csvFile);
		
		SetCsvData (grid);
		
		isInited = true;
	}	
	
	void SetCsvData(string[,] grid)
	{
		
		// Row 0 is the header. Rows 1 through GetUpperBound(1) - 1 are appended, so each list
		// index equals its CSV row minus one.
		for(int i = 1; i < grid.GetUpperBound(1); ++i)
		{
			TutorialInfo info = new TutorialInfo();
			info.QuestTextID = int.Parse(grid[(int)TInfo.QuestTextID, i]);
			info.Step = int.Parse(grid[(int)TInfo.Step, i]);
			info.Text_Kor = grid[(int)TInfo.Text_Kor, i];
            info.Title_Text_Kor = grid[(int)TInfo.Title_Text_Kor, i];
			info.execProgramFunc = int.Parse(grid[(int)TInfo.execProgramFunc, i]);
			
			
			tutorialInfoList.Add(info);
		}			
	}
	
	public int GetCurrentTutorialPosition()
	{
		return currentTutorialPosition;
	}
	
	public void SetCurrentTutorialPosition(int pos)
	{
		currentTutorialPosition = pos;
	}
	
	/// <summary>
	/// Works in two phases. Example: if row 5 has execProgramFunc 1, one call shows row 5, moves
	/// the position to 6 and sets the flag. The next call runs the next queued action and leaves
	/// the position at 6, and the call after that shows row 6. Once the position is past the end of
	/// the list, nothing is shown.
	/// </summary>
	public  void progressTutorial()
	{
        // At position 1, an SDK action is reported when that feature is enabled in the specs.
        if (currentTutorialPosition == 1)
        {
            if (MT2.Instance.specs.SDK_TAPJOY_001)
            {
                TapjoyManager.Instance.ActionComplete("YOUR_TAPJOY_TUTORIAL_ACTION_ID");
            }
        }

        // The completion step reports -1 as the tutorial state, leaves tutorial mode and hides
        // both tutorial overlays. It also restores the slide show and first-slide flags and
        // re-enables the two scroll hint sprites.
        if (currentTutorialPosition == 79)
		{
			NetworkManager.Instance.GetProxy().SetTutorialState(Nettention.Proud.HostID.HostID_Server,Nettention.Proud.RmiContext.ReliableSend,UserManager.Instance.accountID, (short)(-1));
			Instance.isTutorialMode = false;
			Instance.isAfterTutorialMode = true;
            PWManager.Instance.pwm.popupTutorialComment.SetActive(false);
			PWManager.Instance.pwm.TutorialBlackBoard.SetActive(false);
			PWManager.Instance.pwm.LabMainScript().setStartPopups();
			PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().setMoveMonsterSlotTo1ndSlot();
            PWManager.Instance.pwm.LabMainScript().monsterListGrid.GetComponent<monsterListGrid>().monsterSlot[0].setSpriteSlideShow(true);

			isMonsterSlotFirstSlideEnable = true;
			isCoinBoxFirstSlideEnable = true;

			isMonBtnMonBoxLongPressed = false;
            PWManager.Instance.pwm.TowerMainScript().spritePressUpScroll.enabled = true;
            PWManager.Instance.pwm.TowerMainScript().spritePressDownScroll.enabled = true;

            // The ping-pong style makes the alpha tween run back and forth repeatedly.
            TweenAlpha.Begin(PWManager.Instance.pwm.TowerMainScript().spritePressUpScroll.gameObject, 1f, 1f).style = UITweener.Style.PingPong;
            TweenAlpha.Begin(PWManager.Instance.pwm.TowerMainScript().spritePressDownScroll.gameObject, 1f, 1f).style = UITweener.Style.PingPong;
            if (MT2.Instance.specs.SDK_FOX_001)
            {
                MT2.Instance.FOXSendLtv(MT2.FOXLtvType.TutorialComplete);
            }

            if (MT2.Instance.specs.SDK_EEAF_001)
            {
                EEAFManager.CPA("2");
            }
        }

        if (tutorialInfoList.Count > currentTutorialPosition)
        {
            // Set by the previous call when its row had execProgramFunc 1. The queue must hold an
            // entry for every such row, or indexing past its end throws.
            if (isExecFunction == true)
            {
                PWManager.Instance.pwm.TutorialBlackBoard.SetActive(true);
                PWManager.Instance.pwm.popupTutorialComment.SetActive(false);
                exeTutorialFuncList[currentTutorialFuncPos]();
                isExecFunction = false;
                // The row position is not advanced here, so the next call shows the row after the
                // flagged one.
                currentTutorialFuncPos++;
            }
            else
            {
                // 현재 퀘스트코멘트가 꺼져있다가 켜질 때 SFX 재생
                if (PWManager.Instance.pwm.popupTutorialComment.gameObject.activeSelf == false)
                {
                    SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.QuestStartEnd);
                }

                PWManager.Instance.pwm.popupTutorialComment.SetActive(true);
                PWManager.Instance.pwm.popupTutorialComment.GetComponent<popupTutorialComment>().Init(tutorialInfoList[currentTutorialPosition]);

                if (tutorialInfoList[currentTutorialPosition].execProgramFunc == 1)
                {
                    isExecFunction = true;
                }
                else
                {
                    isExecFunction = false;
                }

                // Advanced before the blackboard is hidden, so saveTutorialPosition afterwards
                // sees the index of the next row.
                currentTutorialPosition++;
                PWManager.Instance.pwm.TutorialBlackBoard.SetActive(false);
            }

        }
    }
	
	/// <summary>
	/// Queued only for positions below 9. It hides the blackboard, then opens the alignment popup
	/// through the popup sequence.
	/// </summary>
	void setPopupSelectionAlignment()
	{
        PWManager.Instance.pwm.TutorialBlackBoard.SetActive(false);
		PWManager.Instance.pwm.AddPopupSelectionAlignment();
        PWManager.Instance.pwm.executePopupSequence();
	}
	
	public bool getIsTutorialMode()
	{
		return isTutorialMode;
	}
	
	public void setNormalMode()
	{
		isTutorialMode = false;
	}
	
	public void setTutorialMode()
	{
		isTutorialMode = true;
	}
	
	/// <summary>
	/// Sends the current position plus one, for example 13 at position 12, and only while in
	/// tutorial mode.
	/// </summary>
	public void saveTutorialPosition()
	{
		if(getIsTutorialMode())
		{
			NetworkManager.Instance.GetProxy().SetTutorialState(Nettention.Proud.HostID.HostID_Server,Nettention.Proud.RmiContext.ReliableSend,UserManager.Instance.accountID, (short)(GetCurrentTutorialPosition() + 1));
		}
	}
}
