/*
 * Keeps a stack of popup GameObjects for the game's UI. Most Add methods load a prefab from
 * Resources, initialize its popup script, shrink it to zero scale and append it to
 * popupSequenceList. Nothing appears until executePopupSequence takes the last entry, parents it
 * under PanelDlgRoot, offsets its z by depth and moves the shared spriteBlankBlack dimmer one unit
 * past it. The clear and close methods remove an entry, lower currentPopupDepth and move or hide
 * the dimmer, and popupNext pairs a removal with the next executePopupSequence call. Coroutines
 * swap the lab scene for a rendered snapshot and back, and helpers toggle the field, lab and tower
 * object groups.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Unity component holding the popup stack. Several methods reach a manager through
/// PWManager.Instance.pwm instead of this, so those calls act on whatever instance that property
/// holds.
/// </summary>
public class PopupWindowManager : MonoBehaviour {

	// 1 개 이상의 팝업이 화면에 동시에 떠 있을 때 팝업이 겹치지 않게 하기 위해 사용됨
	private const float popup_Z_Depth = 100.0f;
	
	/// <summary>
	/// Roots whose scripts LabMainScript, TowerMainScript and FieldMainScript fetch. The lab script
	/// also supplies the PanelRoot, screenshot camera and screenshot texture used by the background
	/// coroutines.
	/// </summary>
	[SerializeField] public GameObject labMain;
	[SerializeField] public GameObject TowerMain;
	[SerializeField] public GameObject FieldMain;
	
	//// 팝업 차단에 필요한 컴포넌트 ////
	[SerializeField] GameObject[] FieldAll;
	/// <summary>
	/// FieldAll, LabAll and TowerAll are the groups switched on or off wholesale by the
	/// set...SetActiveTrue/False helpers at the end of the class.
	/// </summary>
	[SerializeField] GameObject[] LabAll;
	[SerializeField] GameObject[] TowerAll;
	
	[SerializeField] GameObject battlePartyPanel;//전투 진형 배치 팝업을 닫지 못하게 하기 위해 사용하는 변수
	//// 팝업 차단에 필요한 컴포넌트 ////
	[SerializeField] public GameObject PanelDlgRoot;//진형 팝업시 화남 처리하기위한 변수
	/// <summary>
	/// OrdinaryObjectsRoot and SpecialObjectsRoot are switched by setBattlePartyPanelEnable, which
	/// hides the first and shows the second while turning the lab PanelRoot on.
	/// </summary>
	[SerializeField] public GameObject OrdinaryObjectsRoot;//진형 팝업시 화남 처리하기위한 변수
	[SerializeField] public GameObject SpecialObjectsRoot;//진형 팝업시 화남 처리하기위한 변수
	
	/// <summary>
	/// Scene object rather than a prefab: _startBattle activates and initializes it directly, so it
	/// never enters popupSequenceList or changes currentPopupDepth.
	/// </summary>
	public GameObject popupBattleMonster;
	public GameObject popupTutorialComment;
	/// <summary>
	/// Handle to the single loading popup; ShowPopupLoading does nothing while it is set and
	/// HidePopupLoading clears it. Unity's overloaded null check also treats a destroyed popup as
	/// null here.
	/// </summary>
	private PopupLoading currentPopupLoading;
	/// <summary>
	/// Persistent scene popup reused by the network methods through SetActive and PopupUpdate.Init,
	/// outside the sequence list and its depth bookkeeping.
	/// </summary>
	public GameObject popupUpdate ;
	private GameObject popupCamera ;
	private GameObject dimmer;
	
	/// <summary>
	/// Shared full-screen dimmer. It is kept one unit past the top popup's z, hidden and reset when
	/// the list empties, and faded by HidePopupNetwork.
	/// </summary>
	[SerializeField] public GameObject spriteBlankBlack;
	public GameObject spriteBlankWhite;
	public GameObject spriteDimmerBlank;

	public GameObject TutorialBlackBoard;

	
	/// <summary>
	/// Holds the list index of the shown popup: executePopupSequence sets it to Count - 1, removals
	/// subtract one, and it returns to 0 whenever the list empties.
	/// </summary>
	public int currentPopupDepth = 0; 							// 현재 표시된 팝업의 depth

	#region popup
	/// <summary>
	/// Callback type handed to some popups (battle point, raid, quest list), receiving a tag and
	/// one of the PopupReturnValue results.
	/// </summary>
	public delegate void PopupDelegate(int tag, PopupReturnValue popupReturnValue);
	/// <summary>
	/// Popup stack whose order decides display order. The last element is the one
	/// executePopupSequence shows and clearToppestPopup removes, so with [A, B, C] the popup C
	/// shows first and B follows once C is closed.
	/// </summary>
	public List<GameObject> popupSequenceList = new List<GameObject>();
	#endregion
	
	/// <summary>
	/// Button result passed to PopupDelegate callbacks. Close is pinned to 0, so Yes, No, Ok and
	/// Max take 1 to 4.
	/// </summary>
	public enum PopupReturnValue
	{
		Close = 0,
		Yes,
		No,
		Ok,
		Max,
	}
	
	/// <summary>
	/// fieldLabTower 스크립트를 반환합니다.
	/// </summary>
	/// <returns>The lab main script.</returns>
	public fieldLabTower LabMainScript()
	{
		// Looks the component up on every call rather than caching it. If labMain lacks it, Unity
		// returns null and callers such as the background coroutines fail on the next member
		// access.
		return labMain.GetComponent<fieldLabTower>();
	}		
	
	/// <summary>
	/// towerMain 스크립트를 반환합니다.
	/// </summary>
	/// <returns>The tower main script.</returns>
	public towerMain TowerMainScript()
	{
		// Used by AddPopupLevelUP to lock tower buttons and by _startBattle for the close
		// delegate, with the same uncached lookup as LabMainScript.
		return TowerMain.GetComponent<towerMain>();
	}	
	
	/// <summary>
	/// fieldMain 스크립트를 반환합니다.
	/// </summary>
	/// <returns>The statue field script.</returns>
	public fieldMain FieldMainScript()
	{
		return FieldMain.GetComponent<fieldMain>();
	}	
	
	void Start() 
	{
	}
	
	void Update()
	{		
		
	}
		
	#region PopupManager
	/// <summary>
	/// 팝업공통 - 선택지가 없는(OK버튼만 있는 or 닫기 버튼만 있는) 팝업 추가
	/// </summary>
	/// <param name="popupText">텍스트</param>
	/// <param name="yesDele">yes콜백함수</param>
	public void AddPopupCommon(bool isOneBtnPopup, string popupText, YesBtnClicked yesDele, NoBtnClicked noDele = null)
	{
		// Shared pattern of the Add methods. Resources.Load needs a prefab at this path under a
		// Resources folder, and a failed load leaves go null, so GetComponent throws. The popup is
		// only queued: it stays at zero scale and off PanelDlgRoot until executePopupSequence
		// picks it as the last entry.
		GameObject go = Instantiate(Resources.Load("Prefab/popupCommon")) as GameObject;
		// noDele defaults to null for the one-button case. The last argument, -1, is the slot
		// AddPopupCommonConfirmWithSound fills with a sound enum value.
		go.GetComponent<popupCommon>().Init(isOneBtnPopup, popupText, yesDele, noDele, -1);
		// Zero scale keeps the queued popup invisible; executePopupSequence sets scale 1 only for
		// popups that report isNoNeedToWaitForPacketsDelegate.
		go.transform.localScale = new Vector3(0, 0, 0);
		// Appending puts it on top, so after several Add calls the last one added is shown first.
		popupSequenceList.Add(go);
	}

	/// <summary>
	/// 팝업공통 - 확인버튼 하나만 있는 팝업을 추가합니다.
	/// </summary>
	public void AddPopupCommonConfirm(string popupText)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupCommon")) as GameObject;
		// Yes is wired to clearToppestPopup, which removes the top entry without showing the next
		// one. The overload below with executeFlag true also runs executePopupSequence.
		go.GetComponent<popupCommon>().Init(true, popupText, new YesBtnClicked(PWManager.Instance.pwm.clearToppestPopup), null, -1);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 팝업공통 - 확인버튼 하나만 있는 팝업을 추가합니다.
	/// </summary>
	public void AddPopupCommonConfirm(string popupText, bool executeFlag)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupCommon")) as GameObject;
		// With executeFlag true the OK button runs closePopupAndExecutePopupSequence, so a queued
		// follow-up popup appears right after. With false only the top entry is removed, and the
		// rest of the list stays unshown until executePopupSequence is called.
		if(executeFlag)
		{
			go.GetComponent<popupCommon>().Init(true, popupText, new YesBtnClicked(PWManager.Instance.pwm.closePopupAndExecutePopupSequence), null, -1);
		}
		else
		{
			go.GetComponent<popupCommon>().Init(true, popupText, new YesBtnClicked(PWManager.Instance.pwm.clearToppestPopup), null, -1);
		}
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	/// <summary>
	/// 팝업공통 - 확인버튼 누르면 callback 실행합니다.
	/// </summary>
	/// <param name="popupText">텍스트</param>
	/// <param name="yesCallback">yes콜백함수</param>
	public void AddPopupCommonConfirmWithCallback(string popupText, YesBtnClicked yesCallback)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupCommon")) as GameObject;
		// Unlike the confirm overloads, no close handler is wired in here; the OK button does
		// whatever yesCallback does.
		go.GetComponent<popupCommon>().Init(true, popupText, yesCallback, null, -1);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	public void AddPopupCommonConfirmWithSound(string popupText, SoundManager.SFXUI soundNumber)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupCommon")) as GameObject;
		// Same as the one-argument confirm, except the sound enum is cast to int and passed where
		// the other overloads pass -1.
		go.GetComponent<popupCommon>().Init(true, popupText, new YesBtnClicked(PWManager.Instance.pwm.clearToppestPopup), null, (int)soundNumber);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	/// <summary>
	/// 팝업 - 피버타임 팝업
	/// </summary>
	/// <param name="feverTimeLevel">몇레벨 피버타임인지 체크합니다.</param>
	public void AddPopupFeverTime(int feverTimeLevel)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupFeverTime")) as GameObject;
		// feverTimeLevel is passed straight to popupFeverTime.Init; no range check happens here.
		go.GetComponent<popupFeverTime>().Init(feverTimeLevel);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 팝업공통 - 레벨업시 이펙트 + 보상내용을 출력합니다.
	/// </summary>
	public void AddPopupLevelUP(bool isPopupAfterBattle, int prevLevel, short prevMaxEnergy, short prevMaxBp, short prevMaxFriend, Dictionary<int, Consume> lvlupReward = null)
	{
		// The Android activity is fetched up front because the threshold blocks below call into
		// it. AttachCurrentThread ties the calling thread to the JVM before the JNI calls.
		AndroidJNI.AttachCurrentThread();
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		GameObject go = Instantiate(Resources.Load("Prefab/popupLevelUp")) as GameObject;
		// prevLevel is not handed to the popup. It serves only the threshold checks below,
		// compared against UserManager's current level.
		go.GetComponent<popupLevelUp>().Init(isPopupAfterBattle, prevMaxEnergy, prevMaxBp, prevMaxFriend, lvlupReward);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
		
		// Each threshold block fires when the level crosses it in this call: current level at
		// least N and prevLevel below N. A jump from 3 to 12 therefore enters both the 10 and the
		// 5 blocks but not 15 or 20. The SDK calls inside each block run only when the matching
		// flag in MT2.Instance.specs is on.
		if(UserManager.Instance.userInfo.Lv >= 20 && prevLevel < 20)
		{
			if(MT2.Instance.specs.SDK_ADBRIX_001)
			{
				jo.Call("sendIgawAdbrixRetention", "LV20");
			}
			if(MT2.Instance.specs.SDK_PARTYTRACK_001)
			{

			}
		}
		
		if(UserManager.Instance.userInfo.Lv >= 15 && prevLevel < 15)
		{
			if(MT2.Instance.specs.SDK_ADBRIX_001)
			{
				jo.Call("sendIgawAdbrixRetention", "LV15");
			}
			if(MT2.Instance.specs.SDK_PARTYTRACK_001)
			{
			}
		}
		
		if(UserManager.Instance.userInfo.Lv >= 10 && prevLevel < 10)
		{
			// Crossing level 10 queues an unlock popup for the material tower and unlocks its
			// button. The level-5 block runs later, so a 3-to-12 jump leaves the event-tower lock
			// last in the list. It is shown first, then the material-tower lock, then the level-up
			// popup.
			AddPopupLock(PopupLock.Type.MaterialTower, true, true);
			TowerMainScript().SetMaterialTowerButtonLock();
			if(MT2.Instance.specs.SDK_ADBRIX_001)
			{
				jo.Call("sendIgawAdbrixRetention", "LV10");
			}
			if(MT2.Instance.specs.SDK_PARTYTRACK_001)
			{
			}
		}
		
		if(UserManager.Instance.userInfo.Lv >= 5 && prevLevel < 5)
		{
			// Same pattern for level 5 and the event tower, with isUnlock and isChainPopup both
			// true.
			AddPopupLock(PopupLock.Type.EventTower, true, true);
			TowerMainScript().SetEventTowerButtonLock();
			if(MT2.Instance.specs.SDK_ADBRIX_001)
			{
				jo.Call("sendIgawAdbrixRetention", "LV5");
			}
			if(MT2.Instance.specs.SDK_PARTYTRACK_001)
			{
			}
		}
		
		// FOX LTV Spec
		if(MT2.Instance.specs.SDK_FOX_001)
		{
			// Unlike the threshold blocks, these checks use exact equality on the current level,
			// so a jump from 9 to 11 sends no level-10 event.
			int currLv = UserManager.Instance.userInfo.Lv;
			if(currLv == 10)
				MT2.Instance.FOXSendLtv(MT2.FOXLtvType.ReachedLevel_10);
			else if(currLv == 20)
				MT2.Instance.FOXSendLtv(MT2.FOXLtvType.ReachedLevel_20);
			else if(currLv == 40)
				MT2.Instance.FOXSendLtv(MT2.FOXLtvType.ReachedLevel_40);
		}
		// End	
		
		if(MT2.Instance.specs.SDK_TAPJOY_001)
		{
			TapjoyManager.Instance.ActionComplete("YOUR_TAPJOY_ACTION_ID");
		}

		// 업사이트 분석 툴 추가
		if(MT2.Instance.specs.SDK_UPSIGHT_001)
		{
			// Levels at which the custom analytics event is reported. The values are distinct, so
			// at most one report goes out per call: level 15 matches one entry and reports it,
			// while level 12 matches none.
			int[] UpsightCustomEventPoint = new int[]{1, 2, 3, 4, 5, 10, 15, 20, 30, 50, 75, 100, 150, 200, 250, 300, 350, 400, 450, 475};
			int UplightCustomEventValue = UserManager.Instance.userInfo.Lv;
			
			for(int i=0;i < UpsightCustomEventPoint.Length; i++)
			{
				if(UplightCustomEventValue == UpsightCustomEventPoint[i])
				{
					// 보상 레벨에 도달 했을때 수치 보냄
					MT2.Instance.UpsightReportCustomEvent(MT2.UpsightCustomEvent.ReachedLevel, UplightCustomEventValue);
				}
				else
				{
					
				}
			}
		}
		// 업사이트 분석 툴 추가
		
		if(MT2.Instance.specs.SDK_EEAF_001)
		{
			EEAFManager.CPA("3");
		}
	}

	public void closePopupAndExecutePopupSequence()
	{
		// Removes the top entry, then shows the new last entry. The order matters because
		// executePopupSequence always shows whatever is last in the list.
		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.executePopupSequence();
	}
	
	/// <summary>
	/// 팝업 - 레이드 전투 결과 팝업
	/// </summary>
	/// <param name="raidID">레이드 ID</param>
	public void AddPopupBattleResultRaid(int raidID)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/PopupBattleResultRaid")) as GameObject;
		go.GetComponent<PopupBattleResultRaid>().Init(raidID);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 팝업 - 조합 레시피 선택 팝업
	/// </summary>
	public void AddPopupRecipeSelect()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Mix/popupRecipeSelect")) as GameObject;
		go.GetComponent<popupRecipeSelect>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 팝업 - 테스트 - 몬스터 조합 팝업
	/// </summary>
	/// <param name="materialMon1ClassID">재료 몬스터 ID</param> <param name="materialMon2ClassID">재료 몬스터 ID</param>
	public void AddPopupMonsterMix(int MixID, int ResultMonID, int materialMon1ClassID, int materialMon2ClassID)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Mix/popupMonsterMix")) as GameObject;
		// The two material class IDs and the result ID are forwarded in order; nothing here checks
		// that they belong to MixID.
		go.GetComponent<popupMonsterMix>().Init(MixID, ResultMonID, materialMon1ClassID, materialMon2ClassID);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	/// <summary>
	/// 팝업 - 몬스터 코인적립 팝업
	/// </summary>
	/// <param name="MonsterID">코인으로 적립한 몬스터 id</param>
	/// <param name="count">갯수</param>
	/// <param name="isChainPopup">연쇄팝업인가.</param>
	public void AddPopupObtainMonsterCoin(int MonsterID, int count = 1, bool isChainPopup = false)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/BattleEnd/PopupObtainMonsterCoin")) as GameObject;
		// count defaults to 1 and isChainPopup to false, so a bare call queues a single,
		// non-chained popup.
		go.GetComponent<popupObtainMonsterCoin>().Init(MonsterID, count, isChainPopup);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	public void AddPopupTowerClear(int towerID, Consume token, int prevToken)
	{
		// Loaded from the tower folder of skillIconAtlas rather than Prefab, so the prefab must
		// live under that Resources path.
		GameObject go = Instantiate(Resources.Load("skillIconAtlas/tower/PopupTowerClear")) as GameObject;
		go.GetComponent<popupTowerClear>().Init(towerID, token, prevToken);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 팝업 - 친구춧천 멘트
	/// </summary>
	public void AddPopupFriend()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Friend/popupFriend")) as GameObject;
		go.GetComponent<popupFriend>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	/// <summary>
	/// 팝업 - 친구 리스트 정보 팝업(데이터를 넘겨줌)
	/// </summary>
	public void AddPopupFriendInfo(Friend fr, YesBtnClicked del)
	{
		
		GameObject go = Instantiate(Resources.Load("Prefab/Friend/popupFriendInfo")) as GameObject;
		// The YesBtnClicked delegate is handed to popupFriendInfo.Init together with the friend
		// data.
		go.GetComponent<popupFriendInfo>().Init(fr, del);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	public void AddPopupFriendInvitation(bool isInvitation, Friend fr, RefreshFriendTextInfo refreshFriendTextInfo, bool isBattleRecommendFriend)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Friend/popupFriendInvitation")) as GameObject;
		go.GetComponent<popupFriendInvitation>().Init(isInvitation, fr, refreshFriendTextInfo, isBattleRecommendFriend);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	/// <summary>
	/// 팝업 - 친구 리스트 정보 팝업
	/// </summary>
	public void AddPopupFriendList(YesBtnClicked del)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Friend/popupFriendList")) as GameObject;
		go.GetComponent<popupFriendList>().Init(del);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 팝업 - 친구 검색 팝업
	/// </summary>
	public void AddPopupFriendSearch()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Friend/popupFriendsearch")) as GameObject;
		go.GetComponent<popupFriendSearch>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 팝업 - 선물함 팝업
	/// </summary>
	public void AddPopupGiftBox(YesBtnClicked del)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Friend/popupGiftbox")) as GameObject;
		go.GetComponent<popupGiftBox>().Init(del);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 팝업 - 쪽지함 팝업
	/// </summary>
	public void AddPopupMessageBox(YesBtnClicked del)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Friend/popupMessagebox")) as GameObject;
		go.GetComponent<popupMessageBox>().Init(del);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 팝업 - 받은 쪽지 내용 팝업
	/// </summary>
	public void AddPopupMessageReceived(Messages curMsg, popupMessageBox parentScript)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Friend/popupMessageReceived")) as GameObject;
		go.GetComponent<popupMessageReceived>().Init(curMsg, parentScript);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 팝업 - 보낼 쪽지 내용 팝업
	/// </summary>
	/// <param name="replyName"> 답장할 사람 이름</param>
	public void AddPopupMessageSend(long toIDX, string replyName)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Friend/popupMessageSend")) as GameObject;
		go.GetComponent<popupMessageSend>().Init(toIDX, replyName);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}	
		
	/// <summary>
	/// PanelDlg - 유저 정보임.
	/// </summary>
	public void AddPanelDlgUserInfo(bool isPlayerSelf)
	{
		// Loads the same prefab and calls the same Init as AddpopupUserInfo, so the two methods
		// queue identical popups.
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/PopupUserInfo")) as GameObject;
		go.GetComponent<PopupUserInfo>().Init(isPlayerSelf);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}


	/// <summary>
	/// popupMonsterSelect - 몬스터 선택(내 몬스터)
	/// </summary>
	/// <param name="sorttype">미리 정렬해서 불러온다 - 팝업 on을 위한 Sort Type 지정.</param>
	public void AddpopupMonsterSelect(MT2.SortType sorttype)
	{
		// Shares the prefab with AddpopupBattleFriendMonster. This method calls InitLab with
		// false, while the other calls InitTowerBattle with the tower info.
		GameObject go = Instantiate(Resources.Load("Prefab/monstercoinbox/popupMonsterSelect")) as GameObject;
		go.GetComponent<PopupMonsterSelect>().InitLab(sorttype, false);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	public void AddpopupBattleFriendMonster(TowerInfo towerInfo)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/monstercoinbox/popupMonsterSelect")) as GameObject;
		go.GetComponent<PopupMonsterSelect>().InitTowerBattle(towerInfo);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);		
	}

	/// <summary>
	/// Add popupbattle point.
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="del">Delegate.</param>
	public void AddpopupBattlePoint(PopupBattlePoint.Type type, PopupDelegate del = null)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/BattlePoint/popupBattlepoint")) as GameObject;
		// del defaults to null, so the popup may be queued without a result callback.
		go.GetComponent<PopupBattlePoint>().Init(type, del);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	/// <summary>
	/// popupMonsterCoinBox - 몬스터 코인박스 UI.
	/// </summary>
	public GameObject AddpopupMonsterCoinBox(PopupMonsterCoinBox.CoinBoxType type)
	{
		// Returns the GameObject so the caller can keep or adjust the popup after queueing it; it
		// stays hidden until executePopupSequence runs.
		GameObject go = Instantiate(Resources.Load("Prefab/monstercoinbox/popupMonsterCoinBox")) as GameObject;
		go.GetComponent<PopupMonsterCoinBox>().Init(type);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);	
		return go;
	}

	/// <summary>
	/// popupMonsterSummon - 몬스터 소환 팝업
	/// </summary>
	public void AddpopupMonsterSummon(int monClassID)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/monstercoinbox/popupMonsterSummon")) as GameObject;
		// The true flag here and false in AddpopupMonsterSummonFromLongPress are the only
		// difference between the two methods.
		go.GetComponent<PopupMonsterSummon>().Init(monClassID, true);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	public void AddpopupMonsterSummonFromLongPress(int monClassID)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/monstercoinbox/popupMonsterSummon")) as GameObject;
		go.GetComponent<PopupMonsterSummon>().Init(monClassID, false);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 몬스터 빌딩- 몬스터 소환 성공 팝업
	/// </summary>
	public void AddpopupMonsterSummonSuccess(Monster monInfo)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/monstercoinbox/popupMonsterSummonSuccess")) as GameObject;
		// Configured through setSummonedMonsterInfo instead of an Init call.
		go.GetComponent<popupMonsterSummonSuccess>().setSummonedMonsterInfo(monInfo);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 몬스터 강화 - 강화할 몬스터 선택.
	/// </summary>
	/// <param name="monInfo">Mon info.</param>
	/// <param name="pms">Popup monster select script.</param>
	public popupMonsterReinforcement AddPopupMonsterReinforcement(Monster monInfo, PopupMonsterSelect pms)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupMonsterReinforcement")) as GameObject;
		// pms is forwarded to Init, and the popup component is returned so the caller keeps a
		// reference to it.
		go.GetComponent<popupMonsterReinforcement>().Init(monInfo, pms);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
		return go.GetComponent<popupMonsterReinforcement>();
	}
	
	
	/// <summary>
	/// 몬스터 강화 - 강화 사전 확인(정말 강화하시겠습니까?)
	/// </summary>
	/// <param name="monInfo">전 몬스터 정보.</param>
	/// <param name="pmr">popupMonsterReinforcement 스크립트.</param>
	public void AddPopupMonsterReinforcementConfirm(BtnMaterialReinforcement[] _materialThings, Monster monInfo, popupMonsterReinforcement pmr)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupMonsterReinforcementConfirm")) as GameObject;
		go.GetComponent<popupMonsterReinforcementConfirm>().Init(_materialThings, monInfo, pmr);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	public void AddPopupMonsterReinforcementSuccess(Monster beforeMonInfo, Monster afterMonInfo, bool _isReinforcement)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupMonsterReinforcementSuccess")) as GameObject;
		go.GetComponent<popupMonsterReinforcementSuccess>().Init(beforeMonInfo, afterMonInfo, _isReinforcement);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);		
	}
	public void AddPopupItemSummon( MaterialInfo _material)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/monstercoinbox/popupItemSummon")) as GameObject;
		go.GetComponent<popupItemSummon>().Init(_material);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);		
	}
	
	/// <summary>
	/// 몬스터 강화 - 조련할 몬스터 선택.
	/// </summary>
	/// <param name="monInfo">Mon info.</param>
	/// <param name="type">Type.</param>
	public popupMonsterTraining AddPopupMonsterTraining(Monster monInfo, PopupMonsterCoinBox.CoinBoxType type, RefreshPopupMonsterDetailInfo refreshInfo)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupMonsterTraining")) as GameObject;
		// refreshInfo is forwarded to Init, and the component is returned for the caller to keep.
		go.GetComponent<popupMonsterTraining>().Init(monInfo, type, refreshInfo);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
		return go.GetComponent<popupMonsterTraining>();
	}
	
	
	/// <summary>
	/// 몬스터 강화 - 조련 사전 확인(정말 강화하시겠습니까?)
	/// </summary>
	/// <param name="moninfo">전 몬스터 정보.</param>
	/// <param name="materialCoins">Material coins.</param>
	/// <param name="pmt">popupMonsterTraining 스크립트.</param>
	public popupMonsterTrainingConfirm AddPopupMonsterTrainingConfirm(Monster moninfo, BtnMaterialTraining[] materialCoins, popupMonsterTraining pmt)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupMonsterTrainingConfirm")) as GameObject;
		go.GetComponent<popupMonsterTrainingConfirm>().Init(moninfo, materialCoins, pmt);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
		return go.GetComponent<popupMonsterTrainingConfirm>();
	}
	
	/// <summary>
	/// 팝업 - 몬스터 조련 - 성공후 정보 출력
	/// </summary>
	public void AddPopupMonsterTrainingSuccess(Monster beforeTrainingMon, Monster afterTrainingMon, RefreshPopupMonsterTraining refreshDelegate, int[] upOriSkills, int[] upSkills, bool skillShowFlag)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupMonsterTrainingSuccess")) as GameObject;
		go.GetComponent<popupMonsterTrainingSuccess>().Init(beforeTrainingMon, afterTrainingMon, refreshDelegate, upOriSkills, upSkills, skillShowFlag);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// popupMonsterDetailInfo - 몬스터 상세 정보
	/// </summary>
	/// <param name="monInfo">Mon info.</param>
	public void AddPopupMonsterDetailInfo(Monster monInfo, int slot)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupMonsterDetailInfo")) as GameObject;
		// Three methods share this prefab and differ only in the Init variant: Init with a slot,
		// InitFromPopupSelectMonster adding the select popup, and InitFriendVersion for a friend's
		// monster.
		go.GetComponent<popupMonsterDetailInfo>().Init(monInfo, slot);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	
	/// <summary>
	/// popupMonsterDetailInfo - PopupSelectMonster에서 호출하는 몬스터 상세 정보
	/// </summary>
	/// <param name="monInfo">Mon info.</param>
	/// <param name="slot">Slot.</param>
	/// <param name="pms">Popup select monster script.</param>
	public void AddPopupMonsterDetailFromPopupSelectMonster(Monster monInfo, int slot, PopupMonsterSelect pms)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupMonsterDetailInfo")) as GameObject;
		go.GetComponent<popupMonsterDetailInfo>().InitFromPopupSelectMonster(monInfo, slot, pms);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	public void AddPopupFriendMonsterDetailInfo(Monster friendMonInfo)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupMonsterDetailInfo")) as GameObject;
		go.GetComponent<popupMonsterDetailInfo>().InitFriendVersion(friendMonInfo);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// popupTowerList - 타워 리스트.
	/// </summary>
	public void AddPopupTowerList()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupTowerList/popupTowerList")) as GameObject;
		go.GetComponent<popupTowerList>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	#region common dlg
	/// <summary>
	/// PanelDlg - 경험치 획득
	/// </summary>
	public void AddPanelDlgObtainExp(long exp)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/CommonDlg/PanelDlgObtainExp")) as GameObject;
		go.GetComponent<DlgObtainExp>().Init(exp);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);		
	}
	#endregion

	
	/// <summary>
	/// popupBattleDefeat - 전투 패배 팝업.
	/// </summary>
	public void AddPopupBattleDefeat(Tower twInfo)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupBattleDefeat")) as GameObject;
		go.GetComponent<popupBattleDefeat>().Init(twInfo);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);	
	}	
	

	/// <summary>
	/// Adds the popup selection alignment.
	/// </summary>
	public void AddPopupSelectionAlignment()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Tutorial/popupSelectionAlignment")) as GameObject;
		go.GetComponent<popupSelectionAlignment>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// Adds the popup obtain item.
	/// </summary>
	/// <param name="consume">Consume.</param>
	/// <param name="count">아이템 갯수</param>
	/// <param name="isStrictPopup">Flag 로 팝업창이 풀-스크린 팝업인지 아니면 보상창처럼 작은 팝업인지 결정한다</param>
	public void AddPopupObtainItem(Consume consume, int count = 1, bool isStrictPopup = false)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupObtainItem")) as GameObject;
		go.GetComponent<popupObtainItem>().Init(consume, count, isStrictPopup);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	/// <summary>
	/// Adds the popup obtain gem.
	/// </summary>
	/// <param name="gem">Gem.</param>
	/// <param name="isStrictPopup">Is strict popup.</param>
	public void AddPopupObtainGem(int[] gem, bool isStrictPopup)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupObtainGem")) as GameObject;
		// Same prefab and Init as AddpopupObtainGem, which also returns the component.
		go.GetComponent<PopupObtainGem>().Init(gem,  isStrictPopup);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// Adds the popup summoner name.
	/// </summary>
	public void AddPopupSummonerName()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Tutorial/popupSummonerName")) as GameObject;
		go.GetComponent<popupSummonerName>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 튜토리얼 - 신규 기능 알림 팝업.
	/// </summary>
	/// <param name="text">신규 기능과 관련된 텍스트 적음.</param>
	/// <param name="isChainPopup">연쇄로 팝업이 뛰는지 체크함.</param>
	public void AddPopupNoticeNew(string text, bool isChainPopup)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Tutorial/popupNoticeNew")) as GameObject;
		go.GetComponent<popupNoticeNew>().Init(text, isChainPopup);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// Adds the popup login bonus.
	/// </summary>
	public void AddPopupLoginBonus()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Tutorial/popupLoginBonus")) as GameObject;
		go.GetComponent<popupLoginBonus>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// Adds the popup history friend.
	/// </summary>
	public void AddPopupHistoryFriend()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Tutorial/popupHistoryFriend")) as GameObject;
		go.GetComponent<popupHistoryFriend>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// Adds the popup obtain exp.
	/// </summary>
	/// <param name="userExp">User exp.</param>
	/// <param name="monsterLevelup">True if monsterLevelUp, false if it's not</param>
	/// <param name="monsterBattleExp">Monster exp</param>
	/// <param name="afterBattle">After battle.</param>
	public void AddPopupObtainExp(long userExp, bool[] monsterLevelup, long[] monsterBattleExp, bool afterBattle)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupObtainExp")) as GameObject;
		// monsterLevelup and monsterBattleExp are forwarded as given; no length check ties them to
		// each other here.
		go.GetComponent<popupObtainExp>().Init(userExp, monsterLevelup, monsterBattleExp, afterBattle);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	#region POPUP RAID
	/// <summary>
	/// Adds the popup raid 1.
	/// </summary>
	public void AddpopupRaidList()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Raid/PopupRaidList")) as GameObject;
		go.GetComponent<PopupRaidList>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	/// <summary>
	/// Adds the popup raid 2.
	/// </summary>
	/// <param name="raidList">Raid list.</param>
	public void AddpopupRaid(RaidList raidList, byte phase, List<Parts> raidParts, PopupDelegate del, short totalRankPercent_ = -1, int pos = 0, int totalUser = 0)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Raid/PopupRaid")) as GameObject;
		// totalRankPercent_ defaults to -1, and pos and totalUser default to 0, all forwarded
		// unchanged to PopupRaid.Init.
		go.GetComponent<PopupRaid>().Init(raidList, phase, raidParts, del, totalRankPercent_, pos, totalUser);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}	

	
	/// <summary>
	/// Adds the popup raid log.
	/// </summary>
	/// <param name="raid">Raid.</param>
	/// <param name="partID">Part I.</param>
	/// <param name="log">Log.</param>
	public void AddpopupRaidLog(RaidManager.Raid raid, int partID, string log)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Raid/PopupRaidLog")) as GameObject;
		go.GetComponent<PopupRaidLog>().Init(raid, partID, log);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	/// <summary>
	/// Adds the popup raid reward.
	/// </summary>
	/// <param name="rewardIDs">Reward I ds.</param>
	public void AddpopupRaidReward(int[] rewardIDs, int grade, string name, string desc)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Raid/PopupRaidReward")) as GameObject;
		go.GetComponent<PopupRaidReward>().Init(rewardIDs, grade, name, desc);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// Adds the popupworldraid ranking.
	/// </summary>
	/// <param name="raid">Raid.</param>
	/// <param name="pageNum">Page number.</param>
	/// <param name="oldButtonViewFlag">If set to 'true' old button view flag.</param>
	public void AddpopupWorldRaidRanking(RaidManager.Raid raid, int pageNum, bool oldButtonViewFlag)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Raid/popupRaidRanking")) as GameObject;
		// Overloaded with a RaidListItem version; both load popupRaidRanking and pass pageNum and
		// oldButtonViewFlag through.
		go.GetComponent<PopupRaidRanking>().Init(raid, pageNum, oldButtonViewFlag);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}	
	
	/// <summary>
	/// Adds the popupworldraid ranking - 멀티일 경우.
	/// </summary>
	/// <param name="raidListItem">Raid list item.</param>
	/// <param name="pageNum">Page number.</param>
	/// <param name="oldButtonViewFlag">If set to 'true' old button view flag.</param>
	public void AddpopupWorldRaidRanking(RaidListItem raidListItem, int pageNum, bool oldButtonViewFlag)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Raid/popupRaidRanking")) as GameObject;
		go.GetComponent<PopupRaidRanking>().Init(raidListItem, pageNum, oldButtonViewFlag);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}	
	
	/// <summary>
	/// Adds the popup raid rank list.
	/// </summary>
	public void AddpopupRaidRankList()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Raid/popupRaidRankList")) as GameObject;
		go.GetComponent<PopupRaidRankList>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	public void AddpopupEventRanking(int towerID, int pageNum, bool oldButtonViewFlag)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Raid/popupEventRanking")) as GameObject;
		go.GetComponent<PopupEventRanking>().Init(towerID, pageNum, oldButtonViewFlag);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}	

	public void AddpopupEventRankList()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Raid/popupEventRankList")) as GameObject;
		go.GetComponent<PopupEventRankList>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}	
	#endregion	
	
	#region POPUP QUEST
	/// <summary>
	/// Adds the popup quest.
	/// </summary>
	public void AddpopupQuest()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Quest/PopupQuest")) as GameObject;
		go.GetComponent<PopupQuest>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	public void AddpopupQuestList(PopupQuestList.QuestCategory category, PopupDelegate del)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Quest/PopupQuestList")) as GameObject;
		// MTLocaleCheck is attached by type name before Init runs, so it is already present when
		// the popup initializes.
		go.AddComponent("MTLocaleCheck");
		go.GetComponent<PopupQuestList>().Init(category, del);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	public void AddpopupQuestProcess(PopupQuestProcess.Type type, int questID, PopupQuestProcess.OnClosePopupQuestProcess del, bool isCallFromPopupQuestList)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Quest/PopupQuestProcess")) as GameObject;
		go.GetComponent<PopupQuestProcess>().Init(type, questID, del, isCallFromPopupQuestList);
		go.transform.localScale = new Vector3(0, 0, 0);
		// Called outside the quest list, the popup is inserted at index 0, underneath everything
		// queued, so it shows only after all later entries close: [A, B] becomes [Q, A, B] and B
		// shows first. Called from the quest list, it is appended and becomes the next shown.
		if(isCallFromPopupQuestList == false)
		{
			PWManager.Instance.pwm.popupSequenceListInsert(0, go);
		}
		else
		{
			PWManager.Instance.pwm.popupSequenceList.Add(go);
		}
	}
	#endregion
	
	#region POPUP INVENTORY
	/// <summary>
	/// 메뉴- 보관함.
	/// </summary>
	public void AddpopupInventory()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/PopupInventory")) as GameObject;
		go.GetComponent<PopupInventory>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	/// <summary>
	/// 메뉴 - 업적.
	/// </summary>
	public void AddpopupAchievement(string name, int ap, Dictionary<int, Property> achievements)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/PopupAchievement")) as GameObject;
		go.GetComponent<PopupAchievement>().Init(name, ap, achievements);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	public void AddpopupAchievementDetail(int category, float ratio, Dictionary<int, Property> achievements)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/PopupAchievementDetail")) as GameObject;
		go.GetComponent<PopupAchievementDetail>().Init(category, ratio, achievements);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 메뉴 - 도움말.
	/// </summary>
	public void AddpopupHelp()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/PopupHelp")) as GameObject;
		go.GetComponent<PopupHelp>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	/// <summary>
	/// 도움말 - 조작법, 기본 시스템 조작, 시너지, 전투 특성.
	/// </summary>
	public void AddpopupHelpContents(int titleID, int textID)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/PopupHelpContents")) as GameObject;
		go.GetComponent<PopupHelpContents>().Init(titleID, textID);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	
	/// <summary>
	/// 메뉴 - 옵션.
	/// </summary>
	public void AddpopupOption()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/PopupOption")) as GameObject;
		go.GetComponent<PopupOption>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 메뉴 - 비밀번호 설정.
	/// </summary>
	public void AddpopupPassword()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/popupPassword")) as GameObject;
		go.GetComponent<PopupPassword>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	
	/// <summary>
	/// 메뉴 - 상점.
	/// </summary>
	public void AddpopupShop()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/PopupShop")) as GameObject;
		go.GetComponent<PopupShop>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}	
	
	/// <summary>
	/// 상점 - 포션(기력충전포션, BP충전).
	/// </summary>
	public void AddpopupShopPotion()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/PopupShopPotion")) as GameObject;
		go.GetComponent<PopupShopPotion>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 상점 - 엔탑 토큰.
	/// </summary>
	public GameObject AddpopupShopToken(popupDelegate delClose = null)
	{
		// delClose defaults to null; the GameObject is returned for the caller to keep.
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/PopupShopToken")) as GameObject;
		go.GetComponent<PopupShopToken>().Init(delClose);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
		return go;
	}	
	
	/// <summary>
	/// 메뉴 - 유저정보.
	/// </summary>
	public void AddpopupUserInfo(bool isPlayerSelf)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/PopupUserInfo")) as GameObject;
		go.GetComponent<PopupUserInfo>().Init(isPlayerSelf);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 메뉴 - 몬스터 콜렉션.
	/// </summary>
	public void AddpopupGallery(int monClassID)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/PopupGallery")) as GameObject;
		go.GetComponent<PopupGallery>().Init(monClassID);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	
	/// <summary>
	/// 팝업 - 전투 시 파티 배치 팝업.
	/// </summary>
	public void AddpopupMonsterOrder(PopupMonsterSelect pms)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/BattleStart/popupMonsterOrder")) as GameObject;
		go.GetComponent<popupMonsterOrder>().Init(pms);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	
	/// <summary>
	/// 팝업 - 쿠폰 코드 입력.
	/// </summary>
	public void AddPopupCouponInput()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/PopupCouponInput")) as GameObject;
		go.GetComponent<PopupCouponInput>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 메뉴 - 이벤트.
	/// </summary>
	public void AddpopupEvent(PopupEvent.PopupType popupType)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Event/PopupEvent")) as GameObject;
		go.GetComponent<PopupEvent>().Init(popupType);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 메뉴 - 아이템탑.
	/// </summary>
	public void AddpopupItemTower(PopupEvent.PopupType popupType)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Event/popupItemtower")) as GameObject;
		go.GetComponent<PopupItemTower>().Init(popupType);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 메뉴 - 가챠.
	/// </summary>
	public void AddpopupGacha()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Gacha/PopupGacha")) as GameObject;
		go.GetComponent<PopupGacha>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	/// <summary>
	/// 가차 - 가챠 애니메이션 팝업.
	/// </summary>
	public void AddpopupGachaAnimation(Consume consume, PopupGacha.GachaType gachaType, popupDelegate delegateClose)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Gacha/PopupGachaAnimation")) as GameObject;
		// delegateClose is forwarded to Init along with the consume data and gacha type.
		go.GetComponent<PopupGachaAnimation>().Init(consume, gachaType, delegateClose);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	#endregion
	
	#region POPUP EVENT/SALES
	/// <summary>
	/// Adds the popup sales.
	/// </summary>
	public void AddpopupSales()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Event/popupSaleevent")) as GameObject;
		go.GetComponent<PopupSales>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	#endregion
	
	#region POPUP TOWER
	public PopupCutsceneTower AddpopupCutsceneTower(int towerID)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Cutscene/PopupCutSceneTower")) as GameObject;
		// Returns the cutscene component so the caller keeps a reference after queueing.
		go.GetComponent<PopupCutsceneTower>().Init(towerID);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
		return go.GetComponent<PopupCutsceneTower>();
	}
	
	public PopupCutsceneBoss AddpopupCutsceneBoss(int towerID)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Cutscene/PopupCutSceneBoss")) as GameObject;
		go.GetComponent<PopupCutsceneBoss>().Init(towerID);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
		return go.GetComponent<PopupCutsceneBoss>();
	}
	#endregion
	
	public void AddpopupTianaRoom()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/popupTianaRoom")) as GameObject;
		go.GetComponent<PopupTianaRoom>().Init(false);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);		
	}
	
	public void AddpopupDressroom(PopupTianaRoom popupTianaRoom_)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Inventory/popupDressroom")) as GameObject;
		go.GetComponent<PopupDressroom>().Init(popupTianaRoom_);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);		
	}
	
	public void AddpopupKakaoSendagift()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Friend/popupKakaoSendagift")) as GameObject;
		go.GetComponent<popupKakaoSendagift>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	public void AddpopupKakaoInvite()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Friend/popupKakaoInviteafriend")) as GameObject;
		go.GetComponent<popupKakaoInviteafriend>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);		
	}
	
	public PopupObtainGem AddpopupObtainGem(int[] gemCount, bool isStrictPopup)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/popupObtainGem")) as GameObject;
		go.GetComponent<PopupObtainGem>().Init(gemCount, isStrictPopup);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
		return go.GetComponent<PopupObtainGem>();
	}
	public void AddpopupNotice()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/PopupNotice")) as GameObject;
		go.GetComponent<PopupNotice>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}
	
	public void StartBattle(List<Tower> tower, Friend friendInfo)
	{
		// Public entry that only forwards to _startBattle.
		_startBattle(tower, friendInfo);
	}
	
	private void _startBattle( List<Tower> tower, Friend friendInfo)
	{
		// Activated before Init so the component is live when initialized. It receives the tower
		// main close delegate and the tutorial flag, and the potion panel is then hidden.
		popupBattleMonster.SetActive(true);
		popupBattleMonster.GetComponent<popupBattleMonster>().Init(tower, friendInfo, TowerMainScript().closeDelegate, TutorialManager.Instance.getIsTutorialMode());
		DlgRoot.Instance.tm.objectPotionPanel.gameObject.SetActive(false);
	}
	#region Loading
	/// <summary>
	/// 로딩 표시
	/// </summary>
	public void ShowPopupLoading()
	{
		// A second call while a loading popup exists returns at once, so only one loading popup is
		// ever queued through this method.
		if (currentPopupLoading != null)
		{
			return;
		}

		// Unlike the Add methods, this runs executePopupSequence itself, so the loading popup
		// appears immediately as the top entry.
		GameObject go = Instantiate(Resources.Load("Prefab/Loading/PopupLoading")) as GameObject;
		currentPopupLoading = go.GetComponent<PopupLoading>();
		go.GetComponent<PopupLoading>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
		executePopupSequence();
	}

	/// <summary>
	/// 로딩 취소
	/// </summary>
	public void HidePopupLoading()
	{
		if (currentPopupLoading != null)
		{
			// If the loading popup is still the top entry it is closed through clearToppestPopup;
			// otherwise clearTargetPopup takes out only its own entry.
			PopupLoading loading = currentPopupLoading;
			// Destroy is deferred to the end of the frame, so the reference comparisons below
			// still find the list entry.
			Destroy(loading.gameObject);
			currentPopupLoading = null;
			if (popupSequenceList.Count > 0 && popupSequenceList[popupSequenceList.Count - 1] == loading.gameObject)
			{
				clearToppestPopup();
			}
			else if (popupSequenceList.Contains(loading.gameObject))
			{
				clearTargetPopup(loading.popupGUID);
			}
		}
	}
	#endregion
	#region Update
	/// <summary>
	/// 업데이트 표시
	/// </summary>
	public void ShowPopupUpdate()
	{
	}

	/// <summary>
	/// 업데이트 표시 끄기
	/// </summary>
	public void HidePopupUpdate()
	{
	}

	/// <summary>
	/// Differs from ShowPopupNetworkNoReboot only in the VIEW_TYPE passed to Init.
	/// </summary>
	public void ShowPopupNetwork()
	{
		popupUpdate.SetActive(true);
		popupUpdate.GetComponent<PopupUpdate>().Init(PopupUpdate.VIEW_TYPE.NETWORK);
	}

	public void ShowPopupNetworkNoReboot()
	{
		popupUpdate.SetActive(true);
		popupUpdate.GetComponent<PopupUpdate>().Init(PopupUpdate.VIEW_TYPE.NETWORK_NOREBOOT);
	}

	public void HidePopupNetwork()
	{
		// Tweens the dimmer's alpha to 0.78 over one second, then asks PopupUpdate to hide its
		// network view.
		TweenAlpha.Begin(spriteBlankBlack, 1f, 0.78f);

		popupUpdate.GetComponent<PopupUpdate>().hideNetworkUpdatePopup();
	}
	#endregion

	public void AddPopupLock(PopupLock.Type type, bool isUnlock, bool isChainPopup)
	{
		// Queued like the other Add methods; AddPopupLevelUP uses it with isUnlock and
		// isChainPopup both true.
		GameObject go = Instantiate(Resources.Load("Prefab/Lock/PopupLock")) as GameObject;
		go.GetComponent<PopupLock>().Init(type, isUnlock, isChainPopup);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	public void AddPopupFormationDesc()
	{
		GameObject go = Instantiate(Resources.Load("Prefab/FormationDesc/PopupFormationDesc")) as GameObject;
		go.GetComponent<PopupFormationDesc>().Init();
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);
	}

	public void AddPopupInviteAccept(YesBtnClicked del)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/Friend/popupInviteAccept")) as GameObject;
		go.GetComponent<popupInviteAccept>().Init(del);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);		
	}	

	public void AddPopupOneTimeItem(OneTimeItemInfo oneTimeItemInfo)
	{
		GameObject go = Instantiate(Resources.Load("Prefab/PopupOneTimeItem")) as GameObject;
		go.GetComponent<PopupOneTimeItem>().Init(oneTimeItemInfo);
		go.transform.localScale = new Vector3(0, 0, 0);
		popupSequenceList.Add(go);			
	}

	/// <summary>
	/// 가장 마지막으로 표시된 팝업 1개 제거, 밑의 팝업이 나타남.
	/// </summary>
	public void clearToppestPopup()
	{
		//////////////////////////////어길시 함수 리턴///////////////////////
		if((popupSequenceList.Count - 1) < 0)
		{
			return;
		}					
		/////////////////////////////////////////////////////////////////////
		
		
		
		spriteBlankBlack.SetActive(true);
		// Reads the top entry. A popup with playStartEndAnimation is only taken off the list here
		// and left to its disappear animation, while any other entry is destroyed outright.
		popupGameObject tempPo = popupSequenceList[popupSequenceList.Count-1].GetComponent<popupGameObject>();
		if(tempPo != null && tempPo.playStartEndAnimation == true)
		{
			tempPo.StartDisappearAnimation();
			popupSequenceList.RemoveAt(popupSequenceList.Count - 1);
		} 
		else
		{
			Destroy(popupSequenceList[popupSequenceList.Count - 1]);
			popupSequenceList.RemoveAt(popupSequenceList.Count - 1); // 리스트에도 지워지는 팝업 삭제
		}
		// Keeps the depth equal to the new Count - 1: removing the top of three entries takes it
		// from 2 to 1.
		currentPopupDepth--; // 팝업이 지워지므로 depth 값을 조정해 줌.
		
		// On the last removal the dimmer is hidden, the depth is reset, and the lab background is
		// restored through setOriginalBackGround with no callback.
		if(popupSequenceList.Count == 0)
		{
			spriteBlankBlack.SetActive(false);
			spriteBlankBlack.transform.localPosition = new Vector3(0,0,0);
			currentPopupDepth = 0;
			StartCoroutine(PWManager.Instance.pwm.setOriginalBackGround(null));		
		}
		else
		{
			// Otherwise the dimmer moves one unit past the new top entry's z, e.g. -200 + 1 = -199
			// when the depth-1 popup is now on top. That popup is not re-run; popupNext and
			// closePopupAndExecutePopupSequence call executePopupSequence afterwards.
			spriteBlankBlack.transform.localPosition = new Vector3(0,0,popupSequenceList[popupSequenceList.Count-1].transform.localPosition.z + 1f);			
		}
	}

	/// <summary>
	/// 특정한 팝업만 제거
	/// </summary>
	public void clearTargetPopup(Guid popupGUID)
	{
		//////////////////////////////어길시 함수 리턴///////////////////////
		if((popupSequenceList.Count - 1) < 0)
		{
			return;
		}					
		/////////////////////////////////////////////////////////////////////
		
		spriteBlankBlack.SetActive(true);
		// Scans from the bottom for the entry whose popupGameObject carries popupGUID and removes
		// only the first match. Every entry needs that component, since the lookup is dereferenced
		// without a null check. Guid.Empty matches nothing.
		for(int i = 0 ; i< popupSequenceList.Count;i++)
		{
			if(popupGUID != Guid.Empty)
			{
				if(popupSequenceList[i].GetComponent<popupGameObject>().popupGUID == popupGUID)
				{
					popupGameObject tempPo = popupSequenceList[i].GetComponent<popupGameObject>();
					if(tempPo != null && tempPo.playStartEndAnimation == true)
					{
						tempPo.StartDisappearAnimation();
						// The break right after RemoveAt keeps the loop from reading the shifted
						// indices.
						popupSequenceList.RemoveAt(i);
					} 
					else
					{
						Destroy(popupSequenceList[i]);
						popupSequenceList.RemoveAt(i); // 리스트에도 지워지는 팝업 삭제
					}
					break;
				}
			}
		}

		currentPopupDepth--; // 팝업이 지워지므로 depth 값을 조정해 줌.
		
		// Same dimmer update as clearToppestPopup, except the background is not restored when the
		// list empties.
		if(popupSequenceList.Count == 0)
		{
			spriteBlankBlack.SetActive(false);
			spriteBlankBlack.transform.localPosition = new Vector3(0,0,0);
			currentPopupDepth = 0;
		}
		else
		{
			spriteBlankBlack.transform.localPosition = new Vector3(0,0,popupSequenceList[popupSequenceList.Count-1].transform.localPosition.z + 1f);	
		}
	}
	
	/// <summary>
	/// 특정한 팝업만 제거
	/// </summary>
	public void closeTargetPopup(string componentName)
	{
		// Records whether any entry matched, so the depth is lowered only after an actual removal.
		bool targetPopupPresenceFlag = false;
		//////////////////////////////어길시 함수 리턴///////////////////////
		if((popupSequenceList.Count - 1) < 0)
		{
			return;
		}					
		/////////////////////////////////////////////////////////////////////
		
		spriteBlankBlack.SetActive(true);
		for(int i = 0 ; i< popupSequenceList.Count;i++)
		{
			// GetComponent with a string looks the component up by type name; the first matching
			// entry from the bottom of the list is the one removed.
			if(popupSequenceList[i].GetComponent(componentName) != null)
			{
				targetPopupPresenceFlag = true;
				popupGameObject tempPo = popupSequenceList[i].GetComponent<popupGameObject>();
				if(tempPo != null && tempPo.playStartEndAnimation == true)
				{
					tempPo.StartDisappearAnimation();
					popupSequenceList.RemoveAt(i);
				} 
				else
				{
					// DestroyImmediate removes the object at once instead of at the end of the
					// frame, so later code in this frame no longer finds it.
					DestroyImmediate(popupSequenceList[i].gameObject);
					popupSequenceList.RemoveAt(i); // 리스트에도 지워지는 팝업 삭제
				}
				break;
			}
		}
		
		if(targetPopupPresenceFlag == true)
		{
			currentPopupDepth--; // 팝업이 지워지므로 depth 값을 조정해 줌.
		}
		
		if(popupSequenceList.Count == 0)
		{
			spriteBlankBlack.SetActive(false);
			spriteBlankBlack.transform.localPosition = new Vector3(0,0,0);
			currentPopupDepth = 0;
		}
		else
		{
			spriteBlankBlack.transform.localPosition = new Vector3(0,0,popupSequenceList[popupSequenceList.Count-1].transform.localPosition.z + 1f);			
		}
	}
	/// <summary>
	/// 화면에 표시되는 모든 팝업 제거.
	/// </summary>
	public void clearAllPopup()
	{
		// -99 is where executePopupSequence places the dimmer for a depth-0 popup: -100 - 0*100 +
		// 1.
		spriteBlankBlack.transform.localPosition = new Vector3(0f, 0f, -99f);
		spriteBlankBlack.SetActive(false);
		currentPopupDepth = 0;
		// Every entry is destroyed, animated ones included, and the background is not restored
		// here, unlike the last removal in clearToppestPopup.
		foreach(GameObject popupGo in popupSequenceList)
		{
			Destroy(popupGo);
		}
		popupSequenceList.Clear();
	}
	
	/// <summary>
	/// 팝업 불러오기 시퀀스의 FirstShowFlag를 전체 false로 교체
	/// </summary>
	public void setPopupSqeuanceListFirstShowFlagAllFalse()
	{
		// Every entry must carry popupGameObject, because the component is dereferenced without a
		// check.
		foreach(GameObject popupGo in popupSequenceList)
		{
			popupGo.GetComponent<popupGameObject>().firstShowFlag = false;
		}	
	}

	/// <summary>
	/// 팝업시퀀스를 실행한다(RUSH팝업 때문에 CLOSE팝업에 있는 BACKGROUND를 보여줘야하므로 대리델리게이트 만들어 사용)
	/// </summary>
	public GameObject executePopupSequenceWithDelegate(copyBackGroundDelegate del)
	{
		// The delegate runs after the top popup is already shown; a null del is skipped. The shown
		// popup is returned, or null for an empty list.
		GameObject popup = executePopupSequence();
		
		if(del != null)
			del();
		
		return popup;
	}

	/// <summary>
	/// popup을 보여준다.(depth에 따라 다르게 보여줌)
	/// 한개 이상 팝업을 띄우려 할 때 바로 이 함수를 호출하면 팝업이 찢어져 보일 수도 있으니 이를 피하기위해
	/// AddPopupList~~~() 해준후 executePopupSequence()을 호출하여 팝업을 보여주어야 한다. 위 방법이 아닌 다른 방식으로는 팝업을 띄울수 없다
	/// </summary>
	public GameObject executePopupSequence()
	{
		if(popupSequenceList.Count > 0)
		{
			// Depth is the top index, so three queued entries give depth 2 and z = -100 - 2*100 =
			// -300.
			currentPopupDepth = popupSequenceList.Count-1;
			GameObject popup = popupSequenceList[popupSequenceList.Count-1];
			popupGameObject popupGameObject = popup.GetComponent<popupGameObject>();
			
			if(popupGameObject != null)
			{
				// Only the last entry is parented under PanelDlgRoot and positioned; entries below
				// it are not touched here.
				popup.transform.parent = PanelDlgRoot.transform;

				// 팝업마다 Z의 위치를 다르게 하여 겹쳐보이지 않게 하기위함.
				// depth가 늘수록 -값 증가
				popup.transform.localPosition = new Vector3(0, 0, -popup_Z_Depth - currentPopupDepth * popup_Z_Depth);
				// 팝업의 OnEnabled를 새로 시키기 위함.(마지막 거만 OnEnable)				
				popup.SetActive(false);			
				popup.SetActive(true);

				// Popups that wait for packets stay at zero scale and skip the appear calls below.
				if(popupGameObject.isNoNeedToWaitForPacketsDelegate)
				{
					popup.transform.localScale = new Vector3(1, 1, 1);
				}
				else
				{
					popup.transform.localScale = new Vector3(0, 0, 0);
				}
			}
			
			// Turned on for every shown popup; it is hidden further down only for a ready popup
			// whose showBackgroundScreen is off.
			spriteBlankBlack.SetActive(true); 
			
			if(popupGameObject != null)
			{
				// One unit past the popup's z, e.g. -299 for the popup at -300, between it and the
				// depth-1 popup at -200.
				spriteBlankBlack.transform.localPosition = new Vector3(0, 0, -popup_Z_Depth - currentPopupDepth * popup_Z_Depth + 1);
			}
			else
			{
				// Entries without popupGameObject are not repositioned, so the dimmer follows
				// their existing z instead.
				spriteBlankBlack.transform.localPosition = new Vector3(0, 0, popupSequenceList[popupSequenceList.Count-1].transform.localPosition.z + 1);
			}
			
			
			// For a ready popup the order is: the optional appear animation, the dimmer hidden if
			// showBackgroundScreen is false, then OnActualPopupAppear followed by OnActivated.
			if(popupGameObject != null && popupGameObject.isNoNeedToWaitForPacketsDelegate)
			{
				if(popupGameObject.playStartEndAnimation)
				{
					popupGameObject.StartAppearAnimation();	
				}	

				if(popupGameObject.showBackgroundScreen == false)
				{
					spriteBlankBlack.SetActive(false);
				}

				popupGameObject.OnActualPopupAppear();
				popupGameObject.OnActivated();

			}

			// isDownSized popups are fitted by MT2.Instance.setPopupScreenFit whatever their
			// packet wait flag.
			if(popupGameObject != null && popupGameObject.isDownSized)
			{
				MT2.Instance.setPopupScreenFit(popup);
			}

			return popup;
		}
		else
		{	//팝업차단 해제
			// With an empty list the dimmer is hidden and reset, the tower floor grid is laid out
			// again through UIGrid.Reposition, and null is returned.
			spriteBlankBlack.SetActive(false);
			spriteBlankBlack.transform.localPosition = new Vector3(0,0,0);
			TowerMain.GetComponent<towerMain>().towerFloorGrid.GetComponent<UIGrid>().Reposition();
		}
		
		return null;
	}

	/// <summary>
	/// 취소버튼 기능 - 가장 최근에 추가된 팝업 닫기
	/// </summary>
	public void popupNext(Guid popupGUID)
	{
		// Guid.Empty closes the top popup; any other GUID closes that specific entry. Either way,
		// the new last entry is shown afterwards.
		if(popupGUID == Guid.Empty)
		{
			clearToppestPopup();
		}
		else
		{
			clearTargetPopup(popupGUID);
		}
		executePopupSequence();
	}

	/// <summary>
	/// Inserting at 0 puts go below everything queued, so it shows only after all other entries are
	/// closed.
	/// </summary>
	public void popupSequenceListInsert(int index, GameObject go)
	{
		popupSequenceList.Insert(index,go);
	}
	
	/// <summary>
	/// Captures the scene into the screenshot texture, then a frame later turns off the lab
	/// PanelRoot, so the still image replaces the live scene.
	/// </summary>
	public IEnumerator setCopiedBackGround(copyBackGroundDelegate del)
	{
		yield return StartCoroutine(setCopiedBackGroundWithPanelRoot(del));
		yield return new WaitForEndOfFrame();
		
		PWManager.Instance.pwm.LabMainScript().PanelRoot.SetActive(false);		
	}	
	
	public IEnumerator setCopiedBackGroundWithPanelRoot(copyBackGroundDelegate del, GameObject _ScreenShotTexture = null, Camera _ScreenShotCamera = null)
	{
		// Null arguments fall back to the lab script's screenshot camera and texture. PanelRoot
		// always comes from the lab script, so it must be reachable even when both arguments are
		// supplied.
		Camera ScreenShotCamera = null;
		if(_ScreenShotCamera == null)
		{
			ScreenShotCamera = PWManager.Instance.pwm.LabMainScript().ScreenShotCamera;
		}
		else
		{
			ScreenShotCamera = _ScreenShotCamera;
		}
		GameObject ScreenShotTexture = null;
		if(_ScreenShotTexture == null)
		{
			ScreenShotTexture = PWManager.Instance.pwm.LabMainScript().ScreenShotTexture;
		}
		else
		{
			ScreenShotTexture = _ScreenShotTexture;
		}

		GameObject PanelRoot = PWManager.Instance.pwm.LabMainScript().PanelRoot;
	

		float textureScale = 0;
		
		Resolution resolution = Screen.currentResolution; 
		// Height over width picks the texture scale: below 1.34 it is a fixed 1136, otherwise rate
		// * 640. A 1080x1920 screen gives 1.777 * 640 ≈ 1137.8, while a 1536x2048 screen gives
		// 1.333 and takes the 1136 branch.
		float resolutionRate = (float)resolution.height/ (float)resolution.width;				
		if(resolutionRate < 1.34f)
		{
			textureScale = 1136f;
		}  
		else 
		{
			textureScale = ((float)(Screen.currentResolution.height) / (float)(Screen.currentResolution.width)) * 640;
		}    	

		ScreenShotTexture.gameObject.transform.localScale = new Vector3(textureScale, textureScale, 0);
		
		// Each activation is followed by WaitForEndOfFrame, so the change is rendered before the
		// next step.
		PanelRoot.SetActive(true);
		yield return new WaitForEndOfFrame();
		
		ScreenShotTexture.GetComponent<UITexture>().enabled = false;		
		ScreenShotTexture.SetActive(true);
		yield return new WaitForEndOfFrame();	
		
		ScreenShotCamera.gameObject.SetActive(true);
		yield return new WaitForEndOfFrame();
		
		// The active render texture is saved and restored around the capture, because ReadPixels
		// reads from whatever RenderTexture.active is. The camera must have a targetTexture, or
		// the size lookups throw.
		RenderTexture currentRT = RenderTexture.active;
		RenderTexture.active = ScreenShotCamera.targetTexture;	
		ScreenShotCamera.Render();
	
		// the texture file must be determined from here.
		Texture2D imageOverview = new Texture2D(ScreenShotCamera.targetTexture.width, ScreenShotCamera.targetTexture.height, TextureFormat.RGB24, false);
		
		
		imageOverview.ReadPixels(new Rect(0, 0, ScreenShotCamera.targetTexture.width, ScreenShotCamera.targetTexture.height), 0, 0);
		// Apply uploads the read pixels so the UITexture can display them.
		imageOverview.Apply();

		ScreenShotCamera.gameObject.SetActive(false);
		
		RenderTexture.active = currentRT;

		//중복 되지 않게 기존 텍스처 삭제
		Texture tempTexture = ScreenShotTexture.GetComponent<UITexture>().mainTexture;				
		// The previous texture is destroyed only after the new one is assigned, so the UITexture
		// never points at a destroyed texture.
		ScreenShotTexture.GetComponent<UITexture>().mainTexture = imageOverview;	
		ScreenShotTexture.GetComponent<UITexture>().enabled = true;
		ScreenShotTexture.SetActive(true);
		NGUITools.Destroy(tempTexture);		
		
		yield return new WaitForEndOfFrame();
			
		// del runs one frame after the snapshot is in place.
		if(del != null)
			del();		
	}
	
	/// <summary>
	/// Overload for callbacks that need a GameObject: it restores the background with no inner
	/// callback, then calls del(go).
	/// </summary>
	public IEnumerator setOriginalBackGround(copyBackGroundGameObjectDelegate del, GameObject go)
	{
		// A typed null selects the copyBackGroundDelegate overload for the nested call.
		copyBackGroundDelegate del2 = null;
		yield return StartCoroutine(setOriginalBackGround(del2));

		if(del != null)
		{
			del(go);
		}
	}
	
	public IEnumerator setOriginalBackGround(copyBackGroundDelegate del)
	{
		// Restores the live scene in steps one frame apart: PanelRoot, ordinary objects, special
		// objects, then the callback. Only after that are the snapshot texture and camera turned
		// off, so the callback runs while the snapshot is still visible.
		PWManager.Instance.pwm.LabMainScript().PanelRoot.SetActive(true);		
		yield return new WaitForEndOfFrame();
		
		PWManager.Instance.pwm.LabMainScript().OrdinaryObjects.SetActive(true);		
		yield return new WaitForEndOfFrame();
		
		PWManager.Instance.pwm.LabMainScript().SpecialObjects.SetActive(true);		
		yield return new WaitForEndOfFrame();
		
		if(del != null)
			del();		

		PWManager.Instance.pwm.LabMainScript().ScreenShotTexture.GetComponent<UITexture>().enabled = false;		
		yield return new WaitForEndOfFrame();	
		
		PWManager.Instance.pwm.LabMainScript().ScreenShotCamera.gameObject.SetActive(false);
		yield return new WaitForEndOfFrame();
	}
	
	public void setBattlePartyPanelEnable()
	{
		// Lab panel on, ordinary objects off, special objects on, all in the same frame with no
		// waits, unlike setOriginalBackGround.
		PWManager.Instance.pwm.LabMainScript().PanelRoot.SetActive(true);
		OrdinaryObjectsRoot.SetActive(false);		
		SpecialObjectsRoot.SetActive(true);
	}
	
	public void setFieldSetActiveTrue(setActiveDelegate del = null)
	{
		// Each of the six toggles switches every object in its array, then calls del if one is
		// given; an empty array only runs del.
		foreach(GameObject subFieldAll in FieldAll)
		{
			subFieldAll.SetActive(true);
		}
		
		if(del != null)
			del();
	}
	public void setFieldSetActiveFalse(setActiveDelegate del = null)
	{
		foreach(GameObject subFieldAll in FieldAll)
		{
			subFieldAll.SetActive(false);
		}
		
		if(del != null)
			del();
	}

	public void setLabSetActiveTrue(setActiveDelegate del = null)
	{
		foreach(GameObject subLabAll in LabAll)
		{
			subLabAll.SetActive(true);
		}
		
		if(del != null)
			del();
	}
	public void setLabSetActiveFalse(setActiveDelegate del = null)
	{
		foreach(GameObject subLabAll in LabAll)
		{
			subLabAll.SetActive(false);
		}
		
		if(del != null)
			del();
	}

	public void setTowerSetActiveTrue(setActiveDelegate del = null)
	{
		foreach(GameObject subTowerAll in TowerAll)
		{
			subTowerAll.SetActive(true);
		}
		
		if(del != null)
			del();
	}
	public void setTowerSetActiveFalse(setActiveDelegate del = null)
	{
		foreach(GameObject subTowerAll in TowerAll)
		{
			subTowerAll.SetActive(false);
		}
		
		if(del != null)
			del();
	}

	#endregion
}
