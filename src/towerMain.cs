/*
 * Drives the tower screen: it builds a scrollable column of floor buttons for the chosen tower,
 * scrolls and clamps that column, and runs a battle-point countdown that asks the server for a
 * refill. StartLoad fills TowerInfoManager from three CSV tables, and setTower later reads those
 * tables to build the roof, floors and bottom, or an infinite-tower panel when eventType is 3.
 * Init must run before the countdown is meaningful, because it seeds rechargeBPTime from the
 * user's LastBpTime. Update ticks the BP timer once a second, refreshes the party recovery
 * overlays and event-bonus labels, and keeps panelTower between localTowerPositionTop and
 * localTowerPositionBottom every frame. Server replies come back through delegates that are stored
 * on NetworkManager just before each request is sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Nettention.Proud;

public class towerMain : MonoBehaviour
{
	/// <summary>
	/// Length of one battle-point recharge cycle in seconds. It is compared against
	/// TimeSpan.TotalSeconds and is also the modulus that wraps an overdue countdown in setTime.
	/// </summary>
	private const float defaultRechargeBPTime = 600;

	/// <summary>
	/// Resting y of panelTower when the tower is scrolled fully down. It is the down-scroll target,
	/// the default restore position and the lower clamp bound in Update.
	/// </summary>
	public const float lastestPanelPosY = 186.25f;
	
	/// <summary>
	/// Distance panelTower moves when OnClickBtnTowerScrolling cuts a long scroll short into a
	/// single step.
	/// </summary>
	float towerScrollSlipDistance = 165;

	[SerializeField]
	fieldLabTower fltMainScript;

	[SerializeField]
	public GameObject towerFloorGrid;

	[SerializeField]
	public UIPanel towerFloorPanel;

	[SerializeField]
	private GameObject floorBtn;

	[SerializeField]
	public GameObject btnTowerSelect;

	[SerializeField]
	public GameObject btnPlayerStatus;

	[SerializeField]
	public GameObject btnReward;

	[SerializeField]
	public GameObject btnBPPanel;

	[SerializeField]
	public GameObject btnMaterialTower;
	
	[SerializeField]
	public GameObject btnEventTower;

	[SerializeField]
	public UITexture[] textureMonsterBox;

	[SerializeField]
	public UITexture[] textureMonsterBox_;

	[SerializeField]
	public UISprite[] spriteMonSlotBG;

	[SerializeField]
	public UISprite[] spriteMonFrame;

	[SerializeField]
	public UILabel[] userMonstersAttackedHPText;

	[SerializeField]
	public UILabel[] userMonstersSkillLabel;

	[SerializeField]
	private UILabel[] txtPartyMonstersHP;

	[SerializeField]
	private GameObject A_TowerRoof;

	[SerializeField]
	private GameObject Z_TowerBottom;

	[SerializeField]
	UILabel txtBattlePoint;

	[SerializeField]
	UILabel txtBattlePointRegenTime;

	[SerializeField]
	public PanelPlayerStatus panelPlayerStatus;

	[SerializeField]
	public UISprite spritePressUpScroll;

	[SerializeField]
	public UISprite spritePressDownScroll;

	/// <summary>
	/// Timestamp of the last one-second tick in Update. It is also reset whenever the BP countdown
	/// is restarted, so the next tick measures from that restart.
	/// </summary>
	private DateTime lastDatetime;

	private DateTime lastDatetime2; // 타워 이동시 배경 흔들림으로 시간 0.1 초마다 이벤티 실행할것입니다.
	
	/// <summary>
	/// Seconds left until the next BP request. It can go negative, and setTime then wraps it for
	/// display.
	/// </summary>
	private float rechargeBPTime = 0.0f;

	/// <summary>
	/// Set while an UpdateBp request is in flight so setTime does not send a second one.
	/// UpdateBPDelegate clears it for every reply code.
	/// </summary>
	private bool isBPUpdating = false;

	/// <summary>
	/// Direction of the last long scroll, which tells OnClickBtnTowerScrolling which way to step.
	/// </summary>
	bool isScrollingToUp = false;

	/// <summary>
	/// Remembers panelTower's y per tower ID (filled by saveTowerYPos), so setTower can restore the
	/// scroll position when a tower is shown again.
	/// </summary>
	public Dictionary<int, float> TextTowerPosDict = new Dictionary<int, float>();
	
	/// <summary>
	/// Most negative y allowed for panelTower, computed per tower in setTower. Update clamps to it.
	/// </summary>
	private float localTowerPositionTop;

	private float localTowerPositionBottom = lastestPanelPosY;

	public bool isTowerFloorPanelMoving = false;

	/// <summary>
	/// Seconds of tween time per whole ten floors. For example, with 25 floors the long scroll
	/// lasts 0.3 * (25 / 10) = 0.3 * 2 = 0.6 s, because the division is integer.
	/// </summary>
	public float towerScrollSpeedPer10Floors = 0.3f;

	TweenPosition towerMovingTP;

	[SerializeField]
	private GameObject prefPanelDlgRaidReward;

	[SerializeField]
	public UIPanel panelTower;

	[SerializeField]
	public ObjectPotionPanel objectPotionPanel;

	[SerializeField]
	private UILabel labelTowerName;

	[SerializeField]
	private GameObject btnSelectMonAtTower;

	[SerializeField]
	public GameObject[] TowerMonRecovery;		// 회복 이미지

	[SerializeField]
	private UILabel[] lblRecoveryTime;			// 회복 시간 치환 텍스트 오브젝트

	[SerializeField]
	private UILabel[] txtRecoveryTime;

	[SerializeField]
	UILabel lvlGoLab;

	[SerializeField]
	UILabel lvlButtonTowerSelect;

	[SerializeField]
	UILabel lvlButtonMaterialSelect;

	[SerializeField]
	UILabel lvlTowerMain;

	public int currentTowerID;

	/// <summary>
	/// -1 is a normal tower and 1 a material tower. 3 uses the infinite-tower panel instead of the
	/// floor grid, and any other value is treated as an event tower for icons and background.
	/// </summary>
	public int eventType = -1;

	[SerializeField]
	GameObject objectCenterAnchorTower;

	[SerializeField]
	GameObject prefPanelTowerInfinit;

	public PanelInfinitTower panelInfinitTower;

	[SerializeField]
	UISprite battleIconNormal;
	
	[SerializeField]
	UISprite battleIconMaterial;

	[SerializeField]
	UISprite battleIconEvent;

	public popupBattleMonsterCloseDelegate closeDelegate;

	[SerializeField]
	UITexture spriteTowerBG;

	[SerializeField]
	public UISprite[] txtIconLevel;

	[SerializeField]
	public UILabel[] txtMonLevel;

	[SerializeField]
	GameObject btnTowerUpScroll;

	[SerializeField]
	GameObject btnTowerDownScroll;

	[SerializeField]
	GameObject btnTowerScrolling;

	/// <summary>
	/// When false, Update hides every party recovery overlay whatever the monsters' regen state.
	/// </summary>
	public bool monRecoveryViewFlag = true;

	public DateTime lastFloorClickTime = DateTime.Now;

	[SerializeField]
	UILabel lblBtnRewardInfo;

	[SerializeField]
	public GameObject expTextGroup;

	[SerializeField]
	public UILabel txtExpString;

	[SerializeField]
	public GameObject eventDrop;

	[SerializeField]
	public UILabel lblEventDrop;

	[SerializeField]
	public UILabel txtEventDrop;

	[SerializeField]
	public GameObject eventExp;

	[SerializeField]
	public UILabel lblEventExp;

	[SerializeField]
	public UILabel txtEventExp;

	/// <summary>
	/// Snapshot of towerFloorPanel's y. isTowerFloorPanelMoved compares it with the live y to
	/// decide whether the panel is moving.
	/// </summary>
	public float towerFloorPanelPosY;

	/// <summary>
	/// Becomes true in setTower. From then on, Update refreshes towerFloorPanelPosY every 0.1 s
	/// even while the panel is moving.
	/// </summary>
	bool isSetTowered;

	[SerializeField]
	public UITexture labBG;

	void Awake()
	{
		StartCoroutine("StartLoad");
	}

	/// <summary>
	/// Loads the three tower tables one after another through the shared commonTextAsset slot. Each
	/// table is handed to TowerInfoManager and the slot is then nulled, so a load that sets nothing
	/// cannot feed the previous table to the next parser.
	/// </summary>
	public IEnumerator StartLoad()
	{
		yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("tower_table"));
		if(AssetBundleManager.Instance.commonTextAsset != null)
		{
			TowerInfoManager.Instance.SetCSVInfo(AssetBundleManager.Instance.commonTextAsset);
			AssetBundleManager.Instance.commonTextAsset = null;
		}
		
		yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("tower_name"));
		if(AssetBundleManager.Instance.commonTextAsset != null)
		{
			TowerInfoManager.Instance.SetCSVTower(AssetBundleManager.Instance.commonTextAsset);
			AssetBundleManager.Instance.commonTextAsset = null;
		}

		yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset("event_tower_table"));
		if(AssetBundleManager.Instance.commonTextAsset != null)
		{
			TowerInfoManager.Instance.SetCSVInfoEventTower(AssetBundleManager.Instance.commonTextAsset);
			AssetBundleManager.Instance.commonTextAsset = null;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		// Any exception while wiring the buttons is caught here, so the background texture load
		// below still runs.
		try
		{
			UIEventListener.Get(btnPlayerStatus).onClick		= OnClickBtnPlayerStatus;
			UIEventListener.Get(btnBPPanel).onClick				= OnClickBtnBPPanel;
			UIEventListener.Get(btnTowerSelect).onClick			= OnClickBtnTowerSelect;
			UIEventListener.Get(btnReward).onClick				= OnClickBtnReward;
			UIEventListener.Get(btnSelectMonAtTower).onClick	= OnClickBtnSelectMonAtTower;
			UIEventListener.Get(btnMaterialTower).onClick		= OnClickBtnMaterialTower;
			UIEventListener.Get(btnEventTower).onClick			= OnClickBtnEventTower;
			UIEventListener.Get(btnTowerUpScroll).onClick		= OnClickBtnTowerUpScroll;
			UIEventListener.Get(btnTowerDownScroll).onClick		= OnClickBtnTowerDownScroll;
			UIEventListener.Get(btnTowerScrolling).onClick		= OnClickBtnTowerScrolling;

			lastDatetime = DateTime.Now;
		}
		catch(System.Exception)
		{
		}

		//BG_03
		
		
		AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(labBG, "BG_03", "Gallery_/BG_03", null);
		
	}
	
	//towerFloorPanel 이동
	void OnClickBtnTowerUpScroll(GameObject go)
	{
		// The string form stops only coroutines started by name. panelClipRangeMove is started by
		// name below, so this call stops it.
		StopCoroutine("panelClipRangeMove");
		
		// Recorded so a later click on btnTowerScrolling steps in the same direction as this
		// scroll.
		isScrollingToUp = true;
		
		// Topmost panel y for the current tower. For example, with 10 floors it is -(164 * 7 -
		// 22.75) = -1125.25, and more floors give a more negative target.
		float localDydTowerPositionTopInPx = -(164f * (TowerInfoManager.Instance[currentTowerID].Count - 3) - 22.75f);		// 최상층 위치(px단위로 계산)
		
		// When the panel is already within 160 units of the top it is snapped there directly, with
		// no tween and no clip coroutine.
		if(PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject.transform.localPosition.y <= localDydTowerPositionTopInPx + 160f)
		{
			PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject.transform.localPosition = new Vector3(0, localDydTowerPositionTopInPx, -3);
			return;
		}

		
		int totalFloor = TowerInfoManager.Instance[currentTowerID].Count;
		// Tween length scales with floor count, so tall towers scroll for longer; see
		// towerScrollSpeedPer10Floors for a worked value.
		float timeToMove = this.towerScrollSpeedPer10Floors * (totalFloor / 10); //초
		
		// The tween moves panelTower itself. panelClipRangeMove, started below, keeps the clip
		// window aligned with it every frame.
		towerMovingTP = TweenPosition.Begin(PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject, timeToMove, new Vector3(0, localDydTowerPositionTopInPx, -3));
		
		towerMovingTP.method = UITweener.Method.EaseOut;
		towerMovingTP.onFinished = this.towerMovingOnFinished;

		StartCoroutine("panelClipRangeMove");

		// The scroll hints are hidden only once both the up and the down scroll buttons have been
		// pressed in this mode.
		if(TutorialManager.Instance.isAfterTutorialMode)
		{
			TutorialManager.Instance.isTowerScrollUpBtnPressed = true;

			if(TutorialManager.Instance.isTowerScrollDownBtnPressed)
			{
				spritePressUpScroll.enabled = false;
				spritePressDownScroll.enabled = false;
			}
		}

		// While the long scroll runs, this button lets the player cut it short into a single step;
		// towerMovingOnFinished hides it again.
		btnTowerScrolling.SetActive(true);	
	}
	
	void OnClickBtnTowerDownScroll(GameObject go)
	{
		StopCoroutine("panelClipRangeMove");
		
		// The bottom mirrors the top case: within 160 units of lastestPanelPosY the panel snaps
		// instead of tweening.
		isScrollingToUp = false;
		
		float localYdTowerPositionBottomInPx = lastestPanelPosY;									// 최하층 위치(px단위로 계산)
		
		if(PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject.transform.localPosition.y >= localYdTowerPositionBottomInPx - 160f)
		{
			PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject.transform.localPosition = new Vector3(0, localYdTowerPositionBottomInPx, -3);
			return;
		}

		int totalFloor = TowerInfoManager.Instance[currentTowerID].Count;
		float timeToMove = towerScrollSpeedPer10Floors * (totalFloor / 10); //초
		
		towerMovingTP = TweenPosition.Begin(PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject, timeToMove, new Vector3(0, localYdTowerPositionBottomInPx, -3));
		towerMovingTP.method = UITweener.Method.EaseOut;
		towerMovingTP.onFinished = this.towerMovingOnFinished;
		
		StartCoroutine("panelClipRangeMove");

		if(TutorialManager.Instance.isAfterTutorialMode)
		{
			TutorialManager.Instance.isTowerScrollDownBtnPressed = true;

			if(TutorialManager.Instance.isTowerScrollUpBtnPressed)
			{
				spritePressUpScroll.enabled = false;
				spritePressDownScroll.enabled = false;
			}
		}

		btnTowerScrolling.SetActive(true);	
		

	}
	
	//towerFloorPanel 위치 한칸만 옮기기
	void OnClickBtnTowerScrolling(GameObject go)	
	{
		StopCoroutine("panelClipRangeMove");
		
		// Going up subtracts towerScrollSlipDistance from y and going down adds it. The new 0.3 s
		// tween starts from wherever the long scroll had reached.
		if(isScrollingToUp)
		{
			towerMovingTP = TweenPosition.Begin(PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject, 0.3f, new Vector3(PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject.transform.localPosition.x, PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject.transform.localPosition.y - towerScrollSlipDistance, PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject.transform.localPosition.z));
		}
		else
		{
			towerMovingTP = TweenPosition.Begin(PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject, 0.3f, new Vector3(PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject.transform.localPosition.x, PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject.transform.localPosition.y + towerScrollSlipDistance, PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject.transform.localPosition.z));
		}
		towerMovingTP.onFinished = this.towerMovingOnFinished;
		
		StartCoroutine("panelClipRangeMove");
		
		// Hidden at once so the short step cannot be requested again while it runs.
		btnTowerScrolling.SetActive(false);

		
	}
	
	/// <summary>
	/// The clip window follows the moving panel: for example, at y = 186.25 its centre y becomes
	/// -(186.25 - 90) = -96.25. setTower uses the same formula for its initial clip.
	/// </summary>
	IEnumerator panelClipRangeMove() //towerFloorPanel 이동 중 towerClippingPanel의 clipRange 고정 시키기
	{
			// Once per frame, this re-centres the clip range on the panel's y position minus 90,
			// so the visible window follows the tween. It loops until it is stopped by name.
			while(true)
			{
			yield return null;
			PWManager.Instance.pwm.TowerMainScript().panelTower.GetComponent<UIPanel>().clipRange = new Vector4(0, -(PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject.transform.localPosition.y - 90) , PWManager.Instance.pwm.TowerMainScript().panelTower.GetComponent<UIPanel>().clipRange.z, PWManager.Instance.pwm.TowerMainScript().panelTower.GetComponent<UIPanel>().clipRange.w);		
			}
	}
	
	/// <summary>
	/// Called when any scroll tween ends. It restores the normal up and down buttons and removes
	/// the step button.
	/// </summary>
	void towerMovingOnFinished(UITweener tween)
	{
		btnTowerScrolling.SetActive(false);
		btnTowerUpScroll.SetActive(true);
		btnTowerDownScroll.SetActive(true);
	}

	/// <summary>
	/// The popup is queued inside the callback passed to setCopiedBackGround, so it opens only when
	/// that coroutine invokes it. The material, event and tower-select buttons follow the same
	/// pattern.
	/// </summary>
	void OnClickBtnSelectMonAtTower(GameObject go)
	{
		// 배경 흔들림을 구현
		StartCoroutine(PWManager.Instance.pwm.setCopiedBackGround(this.addPopupMonsterSelect));
	}

	void addPopupMonsterSelect()
	{
		PWManager.Instance.pwm.AddpopupMonsterSelect(UserManager.Instance.selectedSortType);
		PWManager.Instance.pwm.executePopupSequence();		
	}
	
	void OnClickBtnMaterialTower(GameObject go)
	{
		// 배경 흔들림을 구현
		StartCoroutine(PWManager.Instance.pwm.setCopiedBackGround(this._OnClickBtnMaterialTower));
	}	
	
	/// <summary>
	/// Queues either the material tower popup or a lock popup, depending on whether the user may
	/// play the material tower.
	/// </summary>
	void _OnClickBtnMaterialTower()
	{
		if(UserManager.Instance.CanPlayMaterialTower())
		{
			PWManager.Instance.pwm.AddpopupItemTower(PopupEvent.PopupType.MaterialTower);
			PWManager.Instance.pwm.executePopupSequence();			
		}
		else
		{
			PWManager.Instance.pwm.AddPopupLock(PopupLock.Type.MaterialTower,false,false);
			PWManager.Instance.pwm.executePopupSequence();			
		}
	}	
	
	void OnClickBtnEventTower(GameObject go)
	{
		// 배경 흔들림을 구현
		StartCoroutine(PWManager.Instance.pwm.setCopiedBackGround(this._OnClickBtnEventTower));
	}	
	
	
	void _OnClickBtnEventTower()
	{
		if(UserManager.Instance.CanPlayEventTower())
		{
			PWManager.Instance.pwm.AddpopupEvent(PopupEvent.PopupType.EventTower);
			PWManager.Instance.pwm.executePopupSequence();
		}
		else
		{
			PWManager.Instance.pwm.AddPopupLock(PopupLock.Type.EventTower,false,false);
			PWManager.Instance.pwm.executePopupSequence();	
		}
	}		
	
	void OnClickBtnBPPanel( GameObject go )
	{
		PWManager.Instance.pwm.AddpopupBattlePoint(PopupBattlePoint.Type.Normal, null);		
		// The battle-point popup sequence is executed only if something was actually queued.
		if(PWManager.Instance.pwm.popupSequenceList.Count > 0)
		{
			PWManager.Instance.pwm.executePopupSequence();			
		}
	}

	// 캐릭터 스테이터스 패널
	void OnClickBtnPlayerStatus( GameObject go )
	{
		fltMainScript.OnButtonPlayerStatus();
	}

	// 타워 정보 패널
	public void OnClickBtnTowerSelect( GameObject go )
	{
		// 배경 흔들림을 구현
		StartCoroutine(PWManager.Instance.pwm.setCopiedBackGround(this._OnClickBtnTowerSelect));
	}	
	
	void _OnClickBtnTowerSelect()
	{
		PWManager.Instance.pwm.AddPopupTowerList();
		PWManager.Instance.pwm.executePopupSequence();
	}

	public void OnClickBtnPotion( GameObject go )
	{
	}

	public void OnClickBtnReward( GameObject go )
	{
		// Only towers listed in the event table have a reward popup, and other towers do nothing
		// here. The popup lists the single reward group rewardID2 under the event's localized
		// name.
		if(EventManager.Instance.eventTableDict.ContainsKey(currentTowerID))
		{
			EventManager.EventTable eventInfo = EventManager.Instance.eventTableDict[currentTowerID];

			int nameID = EventManager.Instance.eventTableDict[currentTowerID].nameID;
			string titleName = TextTableManager.Instance.getText(nameID);
			PWManager.Instance.pwm.AddpopupRaidReward(new int[1]{eventInfo.rewardID2}, 0, titleName, string.Empty);
			PWManager.Instance.pwm.executePopupSequence();
		}
		else
		{
		}
	}

	/// <summary>
	/// Fills localized labels, refreshes party HP and BP text, seeds the BP countdown, and sets the
	/// material and event tower buttons to their locked or unlocked sprites.
	/// </summary>
	public void Init()
	{
		lvlGoLab.text					= string.Format(TextTableManager.Instance.getText(810478));																//실험실
		lvlButtonTowerSelect.text		= string.Format(TextTableManager.Instance.getText(810481));																//타워 선택
		lvlButtonMaterialSelect.text	= string.Format(TextTableManager.Instance.getText(810687)); //분쇄기									//복합 분쇄기 타워
		lvlTowerMain.text				= string.Format(TextTableManager.Instance.getText(810479));																//타워
		
		lblBtnRewardInfo.text			= TextTableManager.Instance.getText(810536);
		string recoveryString = TextTableManager.Instance.getText(810529);															//회복중
		for(int i=0; i<lblRecoveryTime.Length; i++)
			lblRecoveryTime[i].text = recoveryString;
	
		expTextGroup.SetActive(false);
	
		PWManager.Instance.pwm.popupBattleMonster.GetComponent<popupBattleMonster>().setLeaderSkill();			//현재 리더스킬 정보가 표시

		this.setSelectedMonsterHP();
		this.setBattlePointInfo();

		DlgRoot.Instance.UpdatePlayerPotionPanel();
		
		DateTime currentTime = DateTime.Now;
		TimeSpan span = currentTime- UserManager.Instance.userInfo.LastBpTime;

		// With full BP the countdown starts at a full 600 s. Otherwise it is 600 minus the seconds
		// since LastBpTime; for example, 200 s elapsed leaves 400. If LastBpTime lies ahead of
		// now, as setRefreshBPTime and UpdateBPDelegate set it, the span is negative and the
		// countdown starts above 600.
		if(UserManager.Instance.userInfo.Bp == UserManager.Instance.userInfo.MaxBp)
		{
			this.rechargeBPTime = towerMain.defaultRechargeBPTime;
		}
		else
		{
			this.rechargeBPTime = (float)(towerMain.defaultRechargeBPTime - span.TotalSeconds);
		}

		this.closeDelegate = this.popupBattleMonsterCloseDelegate;
		
		SetMaterialTowerButtonLock();

		SetEventTowerButtonLock();
	}
	
	/// <summary>
	/// Restarts the BP cycle from now, offset by BpSecond. LastBpTime is pushed BpSecond into the
	/// future and the countdown becomes 600 + BpSecond, so setTime's real-time check and the
	/// displayed countdown expire together.
	/// </summary>
	public void setRefreshBPTime()
	{
		DateTime currentTime = DateTime.Now;

		UserManager.Instance.userInfo.LastBpTime = currentTime + TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);
		
		this.lastDatetime = DateTime.Now;
		this.rechargeBPTime = towerMain.defaultRechargeBPTime + UserManager.Instance.userInfo.BpSecond;
	}
	
	void popupBattleMonsterCloseDelegate()
	{
		//start 튜토리얼 팝업 관련
		if(TutorialManager.Instance.getIsTutorialMode())
		{
			PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().popupBattleMonsterEndDelegate();
		}
		//end 튜토리얼 팝업 관련
	}
	
	public void setSelectedMonsterHP()
	{
		// Walks the three party slots. A max HP of 0 hides the slot's label and a positive one
		// shows it, while a negative value leaves visibility as it was. The text is written in
		// every case.
		for(int i=0; i<3; ++i)
		{
			int maxHP = UserManager.Instance.getUserPartyMonsterMaxHP(i);
			if(maxHP == 0)
			{
				txtPartyMonstersHP[i].enabled = false;
			}
			else if(maxHP > 0)
			{
				txtPartyMonstersHP[i].enabled = true;
			}
			else
			{
			}
			
			txtPartyMonstersHP[i].text = new StringBuilder().AppendFormat("{0}/{1}", maxHP, maxHP).ToString();
		}
	}
	
	public void setBattlePointInfo()
	{
		txtBattlePoint.text = new StringBuilder().AppendFormat("{0}/{1}", UserManager.Instance.userInfo.Bp,  UserManager.Instance.userInfo.MaxBp).ToString();
	}

	public void RefreshQuestIndicator()
	{
		// Each floor's quest marker is cleared first and then set by every accepted quest that
		// matches that floor. With several matches, the last quest's ready-to-complete flag is the
		// one shown.
		ArrayList arlstQuests = UserManager.Instance.GetAcceptedClearFloorQuestsByTower(currentTowerID);

		// Passing true includes inactive children. The roof counts too, because its TowerRoof
		// component is stored in the same floorBtn array in setTower.
		floorBtn[] arrayFloorBtns = this.towerFloorGrid.gameObject.GetComponentsInChildren<floorBtn>(true);

		foreach(floorBtn targetFloorBtn in arrayFloorBtns)
		{							
			targetFloorBtn.GetComponent<floorBtn>().SetQuestAvailable(false, false);
			
			foreach(QuestManager.Quest quest in arlstQuests)
			{
				QuestManager.Quest questAvailableFloor = quest.IsQuestAvailableFloor(targetFloorBtn.towerInfo.TowerID, targetFloorBtn.towerInfo.Floor);

				if(questAvailableFloor != null)
				{
					targetFloorBtn.GetComponent<floorBtn>().SetQuestAvailable(true, questAvailableFloor.isReadyToComplete);
				}
			}
		}
	}

	public void saveTowerYPos()
	{
		TextTowerPosDict[currentTowerID] = panelTower.transform.localPosition.y;
	}

	/// <summary>
	/// Empties the floor grid and destroys any infinite-tower panel. setTower calls this before
	/// building, so both layouts never coexist.
	/// </summary>
	public void destroyTower()
	{
		MT2.removeChildrenFromGrid(this.towerFloorGrid.GetComponent<UIGrid>());

		if(panelInfinitTower != null)
		{
			Destroy(panelInfinitTower.gameObject);
			panelInfinitTower = null;
		}
	}

	/// <summary>
	/// del runs only after setTower has finished building the tower, because setTower does all its
	/// work synchronously.
	/// </summary>
	public void setTowerWithDelegate(int currentTowerID, int eventType, bool is1stFloorScroll, setTowerDelegate del)
	{
		this.setTower(currentTowerID, eventType, is1stFloorScroll);
		del();
	}

	/// <summary>
	/// Rebuilds the whole tower view for a tower ID. It records the tower as the last one shown,
	/// picks the battle icon and background by eventType, and builds either the floor grid or the
	/// infinite panel. It then restores the saved scroll position and clip range, and for eventType
	/// 3 requests live floor data from the server.
	/// </summary>
	public void setTower(int currentTowerID, int eventType, bool is1stFloorScroll)
	{
		localTowerPositionTop = -(164f * (TowerInfoManager.Instance[currentTowerID].Count - 3) - 22.75f);

		this.currentTowerID = currentTowerID;		

		this.eventType = eventType;

		MT2.Instance.uiLastTower = currentTowerID;
		MT2.Instance.uiLastTowerEvent = eventType;
		// uiLastTower always changes, but uiLastNormalTower changes only for normal towers, so it
		// keeps the last non-event tower.
		if(eventType == -1)
		{
			MT2.Instance.uiLastNormalTower = currentTowerID;
		}

		if(eventType == -1)
		{
			battleIconNormal.gameObject.SetActive(true);
			battleIconMaterial.gameObject.SetActive(false);
			battleIconEvent.gameObject.SetActive(false);
		}
		else if(eventType == 1)
		{
			battleIconNormal.gameObject.SetActive(false);
			battleIconMaterial.gameObject.SetActive(true);
			battleIconEvent.gameObject.SetActive(false);
		}
		else
		{
			battleIconNormal.gameObject.SetActive(false);
			battleIconMaterial.gameObject.SetActive(false);
			battleIconEvent.gameObject.SetActive(true);
		}

		destroyTower();

		Property uniquePropMaxFloor = null;

		if(UserManager.Instance.propDict.ContainsKey(currentTowerID))
		{
			uniquePropMaxFloor = UserManager.Instance.propDict[currentTowerID];
		}
		else
		{
			// Non-normal towers with no stored property get one with Value 1, so there is always a
			// max-floor property to pass to the floor buttons and to the event-tower request
			// below.
			if(eventType != -1)
			{
				Property uniqueProp = new Property();
				uniqueProp.PropertyID = currentTowerID;
				uniqueProp.Value = 1;
				UserManager.Instance.propDict.Add(uniqueProp.PropertyID, uniqueProp);
				uniquePropMaxFloor = UserManager.Instance.propDict[uniqueProp.PropertyID];
			}
		}

		// Stays 0 when the tower is missing from its table, and that ID is then passed to getText
		// as it stands.
		int towerNameTextID = 0;
		if(eventType == -1)
		{
			if(TowerInfoManager.Instance.towerDict.ContainsKey(currentTowerID))
				towerNameTextID = TowerInfoManager.Instance.towerDict[currentTowerID];
			else
			{
			}
		}
		else
		{
			if(EventManager.Instance.eventTableDict.ContainsKey(currentTowerID))
				towerNameTextID = EventManager.Instance.eventTableDict[currentTowerID].nameID;
			else
			{
			}
		}

		this.labelTowerName.text = TextTableManager.Instance.getText(towerNameTextID);

		List<TowerInfo> arlstTowerFloor = TowerInfoManager.Instance[currentTowerID];

		// Floor buttons are indexed by floor position. The last entry becomes the roof, entries
		// Count-2 down to 0 are added beneath it, and a bottom piece closes the column; for
		// example, 10 floors give a roof at index 9 and buttons 8 to 0.
		if(eventType != 3)
		{
			this.towerFloorGrid.GetComponent<towerFloorGrid>().floorBtns = new floorBtn[arlstTowerFloor.Count];

			int currentTowerLastFloor = arlstTowerFloor.Count - 1;

			TowerInfo towerinfo = arlstTowerFloor[currentTowerLastFloor];
			GameObject towerFloorParentRoof = NGUITools.AddChild(towerFloorGrid, A_TowerRoof);
				
			towerFloorParentRoof.GetComponent<TowerRoof>().setFloorBtnInfo(towerinfo, uniquePropMaxFloor, currentTowerLastFloor);	
				
			towerFloorGrid.GetComponent<towerFloorGrid>().floorBtns.SetValue(towerFloorParentRoof.GetComponent<TowerRoof>(), currentTowerLastFloor);

			for(int i = arlstTowerFloor.Count - 2 ; i >= 0 ; --i)
			{
				TowerInfo towerInfo = arlstTowerFloor[i];

				GameObject towerFloor = NGUITools.AddChild(towerFloorGrid, floorBtn);
				
				towerFloor.GetComponent<floorBtn>().setFloorBtnInfo(towerInfo, uniquePropMaxFloor, i);
				
				towerFloorGrid.GetComponent<towerFloorGrid>().floorBtns.SetValue(towerFloor.GetComponent<floorBtn>(), i);
			}
			
			GameObject TowerBottom = NGUITools.AddChild(towerFloorGrid, Z_TowerBottom);
			
			TowerBottom.GetComponent<TowerBottom>().setTowerBottom(currentTowerID);
			
			towerFloorGrid.GetComponent<towerFloorGrid>().towerBottom = TowerBottom.GetComponent<TowerBottom>();
			
			RefreshQuestIndicator();
		}
		else
		{
			// The infinite tower shows one panel built from the first table entry; its floor is
			// updated later by GetEventTowerInfoDelegate.
			GameObject infinitePanel = NGUITools.AddChild(objectCenterAnchorTower, prefPanelTowerInfinit);
			
			panelInfinitTower = infinitePanel.GetComponent<PanelInfinitTower>();

			panelInfinitTower.Init(arlstTowerFloor[0]);
		}

		this.towerFloorGrid.SetActive(false);

		// The grid is offset by three cells fewer than the floor count and then laid out again
		// through repositionNow.
		this.towerFloorGrid.transform.localPosition = new Vector3(0, (arlstTowerFloor.Count - 3) * (this.towerFloorGrid.GetComponent<UIGrid>().cellHeight ), 0);
		this.towerFloorGrid.GetComponent<UIGrid>().repositionNow = true;
		this.towerFloorGrid.SetActive(true);

		if(eventType == -1)
		{	
			AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(spriteTowerBG, "BG_03", "Gallery_/BG_03", null);	
		}
		else if(eventType == 1) // if material tower
		{
			AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(spriteTowerBG, "BG_05", "Gallery_/BG_05", null);
		}
		else
		{
			AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(spriteTowerBG, "BG_04", "Gallery_/BG_04", null);
		}

		if(eventType == 3)
		{
			btnReward.gameObject.SetActive(true);
		}
		else
		{
			btnReward.gameObject.SetActive(false);
		}
		
		float towerStatusPosY = lastestPanelPosY;

		// A tower seen before returns to its saved y, and otherwise it starts at the bottom
		// position.
		if(TextTowerPosDict.ContainsKey(currentTowerID))
		{	
			towerStatusPosY = TextTowerPosDict[currentTowerID];					
		}

		PWManager.Instance.pwm.TowerMainScript().panelTower.transform.localPosition = new Vector3(0, towerStatusPosY, -3);

		PWManager.Instance.pwm.TowerMainScript().panelTower.GetComponent<UIPanel>().clipRange = new Vector4(0, -(towerStatusPosY - 90), PWManager.Instance.pwm.TowerMainScript().panelTower.GetComponent<UIPanel>().clipRange.z, PWManager.Instance.pwm.TowerMainScript().panelTower.GetComponent<UIPanel>().clipRange.w);
		
		PWManager.Instance.pwm.labMain.GetComponent<fieldLabTower>().SelectedPartyMonsterHP();

		// uniquePropMaxFloor is non-null here, because non-normal towers without a property had
		// one created above. Its Value is narrowed to short for the request.
		if(eventType == 3)
		{
			RequestEventTowerInfo(this.currentTowerID, (short)uniquePropMaxFloor.Value);
		}
		
		// Snapshotting the panel's y now means isTowerFloorPanelMoved reports no movement for the
		// freshly built tower.
		towerFloorPanelPosY = towerFloorPanel.transform.localPosition.y;
		isSetTowered = true;
	}

	/// <summary>
	/// The reply delegate is registered before the request is sent, so the server's answer reaches
	/// GetEventTowerInfoDelegate.
	/// </summary>
	public void RequestEventTowerInfo(int towerID, short floor)
	{
		NetworkManager.Instance.GetEventTowerInfoDel = this.GetEventTowerInfoDelegate;
		NetworkManager.Instance.GetProxy().GetEventTowerInfo(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, towerID, floor);
	}


	//무한 타워 정보 받기
	bool GetEventTowerInfoDelegate(HostID remote, RmiContext rmiContext,short error, Tower tower, short ptg, int pos, int totalUser)
	{
		// On success the infinite panel is refreshed in place, or the tower is rebuilt from the
		// user's LastTower if the panel is gone. Other error codes leave the view unchanged. It
		// returns true in every case.
		if(error == (short)errorType.NoError)
		{
			if(panelInfinitTower != null)
			{
				panelInfinitTower.RefreshFloor(TowerInfo.ConvertTowerToTowerInfo(tower), ptg, pos, totalUser);
			}
			else
			{
				PWManager.Instance.pwm.TowerMainScript().setTower(UserManager.Instance.userInfo.LastTower, eventType, false);				
			}
		}
		else
		{

		}

		return true;
	}
	
	/// <summary>
	/// Reports, and stores in isTowerFloorPanelMoving, whether towerFloorPanel has left the y last
	/// snapshotted in towerFloorPanelPosY.
	/// </summary>
	public bool  isTowerFloorPanelMoved()
	{
		if(towerFloorPanelPosY != towerFloorPanel.transform.localPosition.y)
		{
			this.isTowerFloorPanelMoving = true;
			return true;
		}
		else
		{
			this.isTowerFloorPanelMoving = false;
			return false;
		}
	}

	void Update()
	{
		DateTime currentTime = DateTime.Now;
		TimeSpan spanTowerPosRefresh = currentTime - lastDatetime2;

		isTowerFloorPanelMoved();
		
		
		// Every 0.1 s the snapshot is taken again when the panel is still, or always once setTower
		// has run. This lets movement be measured against a recent position.
		if (spanTowerPosRefresh > TimeSpan.FromSeconds(0.1))
		{
			this.lastDatetime2 = currentTime;
			//towerFloorPanelPosY 때 배경 못 따라가는것 수정
			if(this.isTowerFloorPanelMoving == false || this.isSetTowered == true)
			{
				towerFloorPanelPosY = towerFloorPanel.transform.localPosition.y;	
			}
		}

		DateTime nowTime = DateTime.Now;
		TimeSpan span = nowTime - lastDatetime;
		// The BP timer is fed the full elapsed span rather than exactly one second, so a stalled
		// frame still subtracts the real time that passed.
		if (span > TimeSpan.FromSeconds(1))
		{
			lastDatetime = nowTime;
			setTime(span.TotalSeconds);

			for(int i = 0; i < 3; i++)
			{

				if(UserManager.Instance.getPartySlotMonsterInfo(i) == null)
				{
					continue;
				}

				// The recovery overlay for a slot is shown only when its monster has RegenTime
				// above 0 and an entry in monSlotRegenTimeDict, and it is hidden otherwise. Empty
				// slots are skipped and keep their overlay state.
				if(PWManager.Instance.pwm.TowerMainScript().monRecoveryViewFlag == true)
				{
					if(UserManager.Instance.getPartySlotMonsterInfo(i).RegenTime > 0)
					{
						if(UserManager.Instance.monSlotRegenTimeDict.ContainsKey(UserManager.Instance.getPartySlotMonsterInfo(i).MonsterIDX))
						{
							TowerMonRecovery[i].SetActive(true);
							txtRecoveryTime[i].text = UserManager.Instance.monSlotRegenTimeDict[UserManager.Instance.getPartySlotMonsterInfo(i).MonsterIDX].strRecoveryTime;
						}
						else
						{
							TowerMonRecovery[i].SetActive(false);
						}
					}
					else
					{
						if(TowerMonRecovery[i].activeSelf == true)
							TowerMonRecovery[i].SetActive(false);
					}
				}
				else
				{
					if(TowerMonRecovery[i].activeSelf == true)
						TowerMonRecovery[i].SetActive(false);
				}

			}
		}
		
		// A multiplier above 1.0 counts as an active server bonus and shows its label; at 1.0 or
		// below the label is hidden.
		float serverExpValue	= MT2.Instance.serverEventDataGet(ServerEventDataType.USER_EXP_UP);
		float serverDropValue	= MT2.Instance.serverEventDataGet(ServerEventDataType.ITEM_DROP_UP);

		if(serverExpValue > 1.0f)
		{
			eventExp.SetActive(true);
			lblEventExp.text = "EXP";
			txtEventExp.text = string.Format("x {0}",serverExpValue);
		}
		else
		{
			eventExp.SetActive(false);
		}

		if(serverDropValue > 1.0f)
		{
			eventDrop.SetActive(true);
			lblEventDrop.text = "DROP";
			txtEventDrop.text = string.Format("x {0}",serverDropValue);
			
			// When both bonuses show, DROP sits at y 250. When only DROP shows, it moves to the
			// EXP label's y so the slot is not left empty.
			if(serverExpValue > 1.0f)
			{
				eventDrop.transform.localPosition = new Vector3(eventDrop.transform.localPosition.x, 250, eventDrop.transform.localPosition.z);
			}
			else
			{
				eventDrop.transform.localPosition = new Vector3(eventDrop.transform.localPosition.x, eventExp.transform.localPosition.y, eventDrop.transform.localPosition.z);
			}
		}
		else
		{
			eventDrop.SetActive(false);
		}
		
		
		// Runs every frame and pins panelTower between the bottom rest position and the tower's
		// top, whatever moved it.
		if(PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject.transform.localPosition.y >= this.localTowerPositionBottom)
		{
			PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject.transform.localPosition = new Vector3(0, this.localTowerPositionBottom, -3);
		}
		else if(PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject.transform.localPosition.y <= this.localTowerPositionTop)
		{
			PWManager.Instance.pwm.TowerMainScript().panelTower.gameObject.transform.localPosition = new Vector3(0, this.localTowerPositionTop, -3);
		}
	}

	/// <summary>
	/// Counts the BP countdown down by the elapsed seconds. Once it runs out and real time since
	/// LastBpTime reaches 600 s, it asks the server for BP once. It also writes the countdown or
	/// the full text into txtBattlePointRegenTime.
	/// </summary>
	void setTime(double minusSecond)
	{
		// 유저정보가 초기화 될때까지는 체력을 계산안함.
		if(UserManager.Instance.isInited == false)
		{
			return;
		}
		
		if( UserManager.Instance.userInfo.Bp < UserManager.Instance.userInfo.MaxBp)
		{
			// The request needs both the local countdown at zero or below and the real elapsed
			// time. A countdown that drifted early therefore keeps waiting until LastBpTime is 600
			// s old.
			if(rechargeBPTime > 0)
			{
				rechargeBPTime -= (float)minusSecond;
			}
			else if( rechargeBPTime <= 0 &&
				UserManager.Instance.userInfo.Bp < UserManager.Instance.userInfo.MaxBp &&
				isBPUpdating == false)
			{
				DateTime currentDatetime = DateTime.Now;
				if ((currentDatetime - UserManager.Instance.userInfo.LastBpTime).TotalSeconds >= towerMain.defaultRechargeBPTime)
				{
					// The in-flight flag is set before sending; UpdateBPDelegate resets it when
					// the reply arrives.
					isBPUpdating = true;
					NetworkManager.Instance.UpdateBPDel = this.UpdateBPDelegate;
					NetworkManager.Instance.GetProxy().UpdateBp(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
				}
			}
			
			if(rechargeBPTime > 0)
			{
				// Shown as mm:ss from the remaining seconds, for example 125.7 gives 02:05.
				txtBattlePointRegenTime.text = new StringBuilder().AppendFormat(" {0:D2}:{1:D2} ", (int)(rechargeBPTime/60), (int)(rechargeBPTime%60)).ToString();
			}
			else
			{
				// An overdue, negative countdown is wrapped into the next 600 s cycle. For
				// example, -30.4 truncates to -30, -30 % 600 is -30 in C#, and adding 600 gives
				// 570, which displays as 09:30.
				txtBattlePointRegenTime.text = new StringBuilder().AppendFormat(" {0:D2}:{1:D2} ", ((int)(rechargeBPTime)%600+600) /60,(((int)(rechargeBPTime)%600+600)%60)).ToString();
			}
		}
		else
		{
			txtBattlePointRegenTime.text = TextTableManager.Instance.getText(810420); //Full
		}

	}
	
	/// <summary>
	/// Applies the server's user record and restarts the BP cycle. The restart is chosen by the
	/// reply code, and every code clears isBPUpdating so setTime may ask again.
	/// </summary>
	bool UpdateBPDelegate(HostID remote, RmiContext rmiContext, short error, User user)
	{

		switch((errorType)error)
		{
		// On success or limit-over, both timers are pushed ahead by their server offsets and the
		// countdown becomes 600 + BpSecond. An open raid popup also refreshes its BP display.
		case errorType.NoError:
		case errorType.BPLimitOver:
			
			DateTime currentTime = DateTime.Now;
			
			UserManager.Instance.userInfo					= user;
			UserManager.Instance.userInfo.LastTime			= currentTime + TimeSpan.FromSeconds(UserManager.Instance.userInfo.EnergySecond);
			UserManager.Instance.userInfo.LastBpTime		= currentTime + TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);
			lastDatetime = DateTime.Now;
			rechargeBPTime = towerMain.defaultRechargeBPTime + UserManager.Instance.userInfo.BpSecond;
			setBattlePointInfo();
			if(DlgRoot.Instance.popupRaidCurrent != null)
			{
				DlgRoot.Instance.popupRaidCurrent.uiRaidAttackCommand.SetBP();
			}
			break;
		// This case restarts only the BP timer from the returned user; LastTime and the raid popup
		// are left alone.
		case errorType.UnknownError:
			
			UserManager.Instance.userInfo					= user;
			setBattlePointInfo();
			DateTime current						= DateTime.Now;
			UserManager.Instance.userInfo.LastBpTime		= current + TimeSpan.FromSeconds(user.BpSecond);
			lastDatetime = DateTime.Now;
			rechargeBPTime = towerMain.defaultRechargeBPTime + user.BpSecond;
			
			break;
		// Other codes only adopt the returned user and its BP text, and the countdown keeps
		// running as before.
		default:
			
			UserManager.Instance.userInfo = user;
			setBattlePointInfo();

			break;
		}
		this.isBPUpdating = false;

		return true;
	}

	/// <summary>
	/// A floor counts as a reward floor when some reward in the tower's rewardID2 group has a
	/// rewardGrade equal to that floor. Towers missing from the event table or the reward table
	/// return false.
	/// </summary>
	public bool IsRewardFloor(int towerID, int floor)
	{
		if(EventManager.Instance.eventTableDict.ContainsKey(towerID))
		{
			EventManager.EventTable eventInfo = EventManager.Instance.eventTableDict[towerID];

			if(RewardManager.Instance.rewardInfoDict.ContainsKey(eventInfo.rewardID2))
			{
				ArrayList arlstRewardInfos = RewardManager.Instance.rewardInfoDict[eventInfo.rewardID2];

				foreach(RewardManager.RewardInfo rewardInfo in arlstRewardInfos)
				{
					if(rewardInfo.rewardGrade == floor)
					{
						return true;
					}
				}
			}
			else
			{
			}
		}

		return false;
	}

	/// <summary>
	/// Chooses the unlocked or locked sprite set from CanPlayMaterialTower. RefreshImage is needed
	/// so the new sprite names show at once.
	/// </summary>
	public void SetMaterialTowerButtonLock()
	{
		if(UserManager.Instance.CanPlayMaterialTower())
		{
			btnMaterialTower.GetComponent<UIImageButton>().normalSprite = "button_tower_event";
			btnMaterialTower.GetComponent<UIImageButton>().hoverSprite = "button_tower_event";
			btnMaterialTower.GetComponent<UIImageButton>().pressedSprite = "button_tower_event_on";
			btnMaterialTower.GetComponent<UIImageButton>().disabledSprite = "button_tower_event";
		}
		else
		{
			btnMaterialTower.GetComponent<UIImageButton>().normalSprite = "button_tower_eventrock";
			btnMaterialTower.GetComponent<UIImageButton>().hoverSprite = "button_tower_eventrock";
			btnMaterialTower.GetComponent<UIImageButton>().pressedSprite = "button_tower_eventrock_on";
			btnMaterialTower.GetComponent<UIImageButton>().disabledSprite = "button_tower_eventrock";
		}
		
		btnMaterialTower.GetComponent<UIImageButton>().RefreshImage();
	}
	
	/// <summary>
	/// Same pattern as SetMaterialTowerButtonLock, driven by CanPlayEventTower and its own sprite
	/// set.
	/// </summary>
	public void SetEventTowerButtonLock()
	{
		if(UserManager.Instance.CanPlayEventTower())
		{
			btnEventTower.GetComponent<UIImageButton>().normalSprite = "button_tower_item";
			btnEventTower.GetComponent<UIImageButton>().hoverSprite = "button_tower_item";
			btnEventTower.GetComponent<UIImageButton>().pressedSprite = "button_tower_item_on";
			btnEventTower.GetComponent<UIImageButton>().disabledSprite = "button_tower_item";
		}
		else
		{
			btnEventTower.GetComponent<UIImageButton>().normalSprite = "button_tower_itemrock";
			btnEventTower.GetComponent<UIImageButton>().hoverSprite = "button_tower_itemrock";
			btnEventTower.GetComponent<UIImageButton>().pressedSprite = "button_tower_itemrock_on";
			btnEventTower.GetComponent<UIImageButton>().disabledSprite = "button_tower_itemrock";
		}
		
		btnEventTower.GetComponent<UIImageButton>().RefreshImage();
	}
}
