using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;

/// <summary>
/// Main script of the FieldLabTower scene and its lab panel. The lab sits between the gem field
/// and the tower; the three panels lie side by side on objectPanelMove, and moving between them
/// slides it and hides the panels out of view. The lab shows the main party (monsterListGrid),
/// opens the lab's features, and owns the server replies no single screen waits for: pushes
/// (NewAlert, ShortMessage2, Item), the banner list, the server events, the raid notification and
/// the one-time offer. It also keeps the recovery countdowns of the monsters and hands the back key
/// to the Android activity.
/// </summary>
public class fieldLabTower : MonoBehaviour
{
	private enum PanelType
	{
		Lab,
		Field,
		Tower,
	}

	private const float panelMoveTime = 0.2f;
	private const float panelWidth = 640f;

	#region scene references
	[SerializeField] public UIRoot rootScript;
	[SerializeField] public GameObject PanelRoot;
	[SerializeField] public GameObject ScreenShotTexture;
	[SerializeField] public Camera ScreenShotCamera;
	[SerializeField] public GameObject OrdinaryObjects;
	[SerializeField] public GameObject SpecialObjects;
	[SerializeField] public GameObject monsterListGrid;
	[SerializeField] private GameObject objectPanelMove;
	[SerializeField] private AdView adView;

	[SerializeField] private GameObject btnLabToField;
	[SerializeField] private GameObject btnLabToTower;
	[SerializeField] private GameObject btnTowerToLab;
	[SerializeField] private GameObject btnPlayerStatus;
	[SerializeField] private GameObject btnSummon;
	[SerializeField] private GameObject btnMix;
	[SerializeField] private GameObject btnRaid;
	[SerializeField] private GameObject btnGacha;
	[SerializeField] private GameObject btnQuest;
	[SerializeField] private GameObject btnFriend;
	[SerializeField] private GameObject btnGiftBox;
	[SerializeField] private GameObject btnInventory;

	[SerializeField] private UISprite spriteNewCoin;
	[SerializeField] private UISprite spriteNewMix;
	[SerializeField] private UISprite spriteNewRaid;
	[SerializeField] private UISprite spriteNewQuest;
	[SerializeField] private UISprite spriteNewFriend;
	[SerializeField] private UISprite spriteNewGift;
	[SerializeField] private UISprite spriteLockRaid;
	[SerializeField] private UISprite spriteLockMix;

	[SerializeField] private UILabel lblMonsterCount;
	[SerializeField] public GameObject expTextGroup;
	[SerializeField] public UILabel txtExpString;
	[SerializeField] private GameObject objectShortMessage;
	[SerializeField] private UILabel lblShortMessage;
	#endregion

	public LabStatus labStatus = LabStatus.Normal;

	private PanelType currentPanel = PanelType.Lab;
	private Queue<shortMessage> shortMessages = new Queue<shortMessage>();
	private float shortMessageTimeLeft;
	private float regenTickTime;
	private Guid regeneratingMonsterIDX;

	#region start
	void Start()
	{
		UIEventListener.Get(btnLabToField).onClick = OnClickBtnLabToField;
		UIEventListener.Get(btnLabToTower).onClick = OnClickBtnLabToTower;
		UIEventListener.Get(btnTowerToLab).onClick = OnClickBtnTowerToLab;
		UIEventListener.Get(btnPlayerStatus).onClick = OnClickBtnPlayerStatus;
		UIEventListener.Get(btnSummon).onClick = OnClickBtnSummon;
		UIEventListener.Get(btnMix).onClick = OnClickBtnMix;
		UIEventListener.Get(btnRaid).onClick = OnClickBtnRaid;
		UIEventListener.Get(btnGacha).onClick = OnClickBtnGacha;
		UIEventListener.Get(btnQuest).onClick = OnClickBtnQuest;
		UIEventListener.Get(btnFriend).onClick = OnClickBtnFriend;
		UIEventListener.Get(btnGiftBox).onClick = OnClickBtnGiftBox;
		UIEventListener.Get(btnInventory).onClick = OnClickBtnInventory;
		// The field's inventory button opens the same menu.
		UIEventListener.Get(PWManager.Instance.pwm.FieldMainScript().btnInven).onClick = OnClickBtnInventory;

		// Server pushes and replies that arrive whatever screen is open.
		NetworkManager.Instance.NewAlertDel = NewAlertDelegate;
		NetworkManager.Instance.ShortMessageDel = ShortMessageDelegate;
		NetworkManager.Instance.ItemDel = ItemDelegate;
		NetworkManager.Instance.ReadMessageDel = ReadMessageDelegate;
		NetworkManager.Instance.RaidNotificationDel = RaidNotificationDelegate;
		NetworkManager.Instance.RequestBannerInfoDel = RequestBannerInfoDelegate;
		NetworkManager.Instance.GetServerEventDataListDel = GetServerEventDataListDelegate;
		NetworkManager.Instance.setTutorialStateDel = SetTutorialStateDelegate;

		expTextGroup.SetActive(false);
		objectShortMessage.SetActive(false);

		StartCoroutine(InitScreens());
	}

	/// <summary>
	/// Waits one frame so that every panel has run its Start, and then for the tower tables that
	/// towerMain loads in its Awake, before the panels are filled.
	/// </summary>
	private IEnumerator InitScreens()
	{
		yield return null;

		PWManager.Instance.pwm.FieldMainScript().Init();

		while(TowerInfoManager.Instance[MT2.Instance.uiLastTower] == null)
		{
			yield return null;
		}

		UserManager.Instance.SetCurrentDeckToMonInfoPartyIndex();
		towerMain tm = PWManager.Instance.pwm.TowerMainScript();
		tm.Init();
		tm.setTower(MT2.Instance.uiLastTower, TowerInfoManager.Instance.GetTowerEventType(MT2.Instance.uiLastTower), false);

		refreshCurrentOwnMonsters();
		SetRaidButtonLock();
		SetMixButtonLock();
		foreach(NewManager.NewType type in Enum.GetValues(typeof(NewManager.NewType)))
		{
			SetNewMark(type, NewManager.Instance.CountNew(type) > 0);
		}
		DlgRoot.Instance.UpdatePlayerStatus();
		SoundManager.Instance.PlayBGM(SoundManager.BGM.Lab);
		OnPanelMoved(null);

		NetworkManager.Instance.GetProxy().RequestBannerInfo(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
		NetworkManager.Instance.GetProxy().GetServerEventDataList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
		NetworkManager.Instance.GetProxy().RaidNotification(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);

		if(TutorialManager.Instance.getIsTutorialMode())
		{
			TutorialManager.Instance.Init();
		}
		else
		{
			setStartPopups();
		}
	}

	/// <summary>
	/// Queues the popups of a new session. The one-time offer is asked for first; its reply
	/// queues the rest, so that they show in this order: notice, web notice, login bonus, friends'
	/// history, fever time, one-time offer. Each one moves on to the next when closed.
	/// </summary>
	public void setStartPopups()
	{
		if(MT2.Instance.specs.SDK_YDADVIEW_001)
		{
			gameObject.AddComponent<popupYDPromotionBanner>();
		}

		NetworkManager.Instance.GetOneTimeItemDel = GetOneTimeItemDelegate;
		NetworkManager.Instance.GetProxy().GetOneTimeItem(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, MT2.Instance.marketType);
	}

	private bool GetOneTimeItemDelegate(HostID remote, RmiContext rmiContext, short error, string productID, int classID, int count, string price, string discountPrice, int bonusItemClassID, short bonusItemCount, int expireTime)
	{
		PopupWindowManager pwm = PWManager.Instance.pwm;

		// The queue shows its last entry first, so the popups are added from the last to show.
		if(error == (short)errorType.NoError && !string.IsNullOrEmpty(productID) && expireTime > 0)
		{
			pwm.AddPopupOneTimeItem(new OneTimeItemInfo(productID, classID, count, price, discountPrice, bonusItemClassID, bonusItemCount, expireTime));
		}

		User user = UserManager.Instance.userInfo;
		if(LevelTableManager.Instance.levelInfoDict.ContainsKey(user.Lv) && LevelTableManager.Instance.levelInfoDict[user.Lv].feverID > 0)
		{
			pwm.AddPopupFeverTime(LevelTableManager.Instance.levelInfoDict[user.Lv].feverID);
		}
		if(UserManager.Instance.friendAddPoint > 0)
		{
			pwm.AddPopupHistoryFriend();
		}
		if(UserManager.Instance.OnTimeEventConsume != null)
		{
			pwm.AddPopupLoginBonus();
		}
		// The web notice has an image only for these services.
		if(MT2.Instance.serviceType == MT2.ServiceType.Japan || MT2.Instance.serviceType == MT2.ServiceType.USA)
		{
			pwm.AddpopupNotice();
		}
		if(!string.IsNullOrEmpty(MT2.Instance.noticeText))
		{
			pwm.AddPopupNoticeNew(MT2.Instance.noticeText, true);
		}

		pwm.executePopupSequence();
		return true;
	}
	#endregion

	#region update
	void Update()
	{
		// The back key asks the Android activity for its exit popup.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			AndroidJNI.AttachCurrentThread();
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("setPopupExit", MT2.Instance.makeInfoYDExitPopupString());
		}

		regenTickTime += Time.deltaTime;
		if(regenTickTime >= 1f)
		{
			updateRegenTimes((int)regenTickTime);
			regenTickTime -= (int)regenTickTime;
		}

		updateShortMessage();
	}

	/// <summary>
	/// Counts the recovering monsters down. RegenTime is the seconds left, as the server sends
	/// it; the countdown text the tower and the monster popups show is kept in
	/// UserManager.monSlotRegenTimeDict while it runs.
	/// </summary>
	private void updateRegenTimes(int seconds)
	{
		foreach(Monster monster in UserManager.Instance.monInfo.Values)
		{
			if(monster.RegenTime <= 0)
			{
				continue;
			}
			monster.RegenTime = Math.Max(0, monster.RegenTime - seconds);
			if(monster.RegenTime > 0)
			{
				MonsterRegenTime regen = new MonsterRegenTime();
				regen.strRecoveryTime = MT2.ConvertTimeToString(monster.RegenTime);
				UserManager.Instance.monSlotRegenTimeDict[monster.MonsterIDX] = regen;
			}
			else
			{
				UserManager.Instance.monSlotRegenTimeDict.Remove(monster.MonsterIDX);
			}
		}
	}

	private void updateShortMessage()
	{
		if(shortMessageTimeLeft > 0f)
		{
			shortMessageTimeLeft -= Time.deltaTime;
			if(shortMessageTimeLeft > 0f)
			{
				return;
			}
			objectShortMessage.SetActive(false);
		}
		if(shortMessages.Count > 0)
		{
			shortMessage message = shortMessages.Dequeue();
			lblShortMessage.text = message.strValue;
			objectShortMessage.SetActive(true);
			shortMessageTimeLeft = message.displayTime;
		}
	}
	#endregion

	#region panel moves
	public void OnClickBtnLabToField(GameObject go)
	{
		DisableMonsterSlotCollider();
		PWManager.Instance.pwm.setFieldSetActiveTrue();
		MovePanel(PanelType.Field, panelMoveTime);
	}

	/// <summary>
	/// Shows the tower of MT2.uiLastTower (a banner sets it before calling this).
	/// </summary>
	public void OnClickBtnLabToTower(GameObject go)
	{
		DisableMonsterSlotCollider();
		PWManager.Instance.pwm.setTowerSetActiveTrue();

		towerMain tm = PWManager.Instance.pwm.TowerMainScript();
		int eventType = TowerInfoManager.Instance.GetTowerEventType(MT2.Instance.uiLastTower);
		if(tm.currentTowerID != MT2.Instance.uiLastTower || tm.eventType != eventType)
		{
			tm.saveTowerYPos();
			tm.setTower(MT2.Instance.uiLastTower, eventType, false);
		}

		MovePanel(PanelType.Tower, panelMoveTime);
		SoundManager.Instance.PlayBGM(SoundManager.BGM.Tower);
	}

	public void OnClickBtnTowerToLab(GameObject go)
	{
		PWManager.Instance.pwm.TowerMainScript().saveTowerYPos();
		PWManager.Instance.pwm.setLabSetActiveTrue();
		EnableMonsterSlotCollider();
		MovePanel(PanelType.Lab, panelMoveTime);
		SoundManager.Instance.PlayBGM(SoundManager.BGM.Lab);
	}

	/// <summary>
	/// From the field (on the lab's right) back to the lab; fieldMain has activated the lab.
	/// </summary>
	public void MovePanelToRight(float time)
	{
		MovePanel(PanelType.Lab, time);
	}

	private void MovePanel(PanelType target, float time)
	{
		currentPanel = target;
		float x = target == PanelType.Field ? -panelWidth : (target == PanelType.Tower ? panelWidth : 0f);
		TweenPosition tween = TweenPosition.Begin(objectPanelMove, time, new Vector3(x, 0f, objectPanelMove.transform.localPosition.z));
		tween.onFinished = OnPanelMoved;
	}

	/// <summary>
	/// Only the panel in view stays active.
	/// </summary>
	private void OnPanelMoved(UITweener tween)
	{
		if(currentPanel != PanelType.Field) PWManager.Instance.pwm.setFieldSetActiveFalse();
		if(currentPanel != PanelType.Lab) PWManager.Instance.pwm.setLabSetActiveFalse();
		if(currentPanel != PanelType.Tower) PWManager.Instance.pwm.setTowerSetActiveFalse();
	}

	public void EnableMonsterSlotCollider()
	{
		SetMonsterSlotCollider(true);
	}

	private void DisableMonsterSlotCollider()
	{
		SetMonsterSlotCollider(false);
	}

	private void SetMonsterSlotCollider(bool isEnabled)
	{
		foreach(MonsterSlot slot in monsterListGrid.GetComponent<monsterListGrid>().monsterSlot)
		{
			BoxCollider col = slot.GetComponent<BoxCollider>();
			if(col != null)
			{
				col.enabled = isEnabled;
			}
		}
	}
	#endregion

	#region monsters
	/// <summary>
	/// Redraws everything the lab shows of the player's monsters: the count against the slots and
	/// the main party.
	/// </summary>
	public void refreshCurrentOwnMonsters()
	{
		lblMonsterCount.text = string.Format("{0}/{1}", UserManager.Instance.monInfo.Count, UserManager.Instance.userInfo.Slot);
		setSelectedMonsterPartyData(UserManager.Instance.monInfo);
		setSelectedMonsterPartySprite(UserManager.Instance.monInfo);
		SelectedPartyMonsterHP();
	}

	/// <summary>
	/// Puts the main party (party slots 0 to 2) into the lab's monster slots.
	/// </summary>
	public void setSelectedMonsterPartyData(Dictionary<Guid, Monster> monsters)
	{
		MonsterSlot[] slots = monsterListGrid.GetComponent<monsterListGrid>().monsterSlot;
		for(int i = 0; i < slots.Length; i++)
		{
			Guid idx = UserManager.Instance.monInfoPartyIndex[i];
			slots[i].slotIndex = i;
			slots[i].setMonInfo(idx != Guid.Empty && monsters.ContainsKey(idx) ? monsters[idx] : null);
		}
	}

	/// <summary>
	/// Draws the main party in the lab's slots and in the tower's party boxes.
	/// </summary>
	public void setSelectedMonsterPartySprite(Dictionary<Guid, Monster> monsters)
	{
		foreach(MonsterSlot slot in monsterListGrid.GetComponent<monsterListGrid>().monsterSlot)
		{
			slot.showSprite();
		}

		towerMain tm = PWManager.Instance.pwm.TowerMainScript();
		for(int i = 0; i < tm.textureMonsterBox.Length; i++)
		{
			Guid idx = UserManager.Instance.monInfoPartyIndex[i];
			Monster monster = idx != Guid.Empty && monsters.ContainsKey(idx) ? monsters[idx] : null;
			commonFuction.SetMonsterBox(false, monster, tm.textureMonsterBox[i], tm.textureMonsterBox_[i], tm.spriteMonSlotBG[i], tm.spriteMonFrame[i]);
			tm.txtIconLevel[i].enabled = monster != null;
			tm.txtMonLevel[i].text = monster != null ? monster.Level.ToString() : string.Empty;
		}
	}

	public void setRefreshMainSelectMonsterLevel()
	{
		foreach(MonsterSlot slot in monsterListGrid.GetComponent<monsterListGrid>().monsterSlot)
		{
			slot.showLevel();
		}
	}

	public void SelectedPartyMonsterHP()
	{
		MonsterSlot[] slots = monsterListGrid.GetComponent<monsterListGrid>().monsterSlot;
		for(int i = 0; i < slots.Length; i++)
		{
			slots[i].showHP(UserManager.Instance.getUserPartyMonsterMaxHP(i));
		}
		PWManager.Instance.pwm.TowerMainScript().setSelectedMonsterHP();
	}

	/// <summary>
	/// Revives a recovering monster at once for tokens; the callers have checked the tokens.
	/// </summary>
	public void sendMonsterRegeneration(Monster monster)
	{
		NetworkManager.Instance.MonsterReGenerationDel = MonsterReGenerationDelegate;
		NetworkManager.Instance.GetProxy().MonsterReGeneration(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, monster.MonsterIDX);
		regeneratingMonsterIDX = monster.MonsterIDX;
	}

	private bool MonsterReGenerationDelegate(HostID remote, RmiContext rmiContext, short error, Consume Token)
	{
		if(error == (short)errorType.NoError)
		{
			UserManager.Instance.SetConsume(Token);
			if(UserManager.Instance.monInfo.ContainsKey(regeneratingMonsterIDX))
			{
				UserManager.Instance.monInfo[regeneratingMonsterIDX].RegenTime = 0;
			}
			UserManager.Instance.monSlotRegenTimeDict.Remove(regeneratingMonsterIDX);

			PopupMonsterSelect popupMonsterSelect = PWManager.Instance.pwm.PanelDlgRoot.GetComponentInChildren<PopupMonsterSelect>();
			if(popupMonsterSelect != null)
			{
				popupMonsterSelect.resetDetailRegenMonster(regeneratingMonsterIDX);
			}
			DlgRoot.Instance.UpdatePlayerStatus();
			refreshCurrentOwnMonsters();
		}
		return true;
	}
	#endregion

	#region lab features
	private void OpenPopup(copyBackGroundDelegate addPopup)
	{
		StartCoroutine(PWManager.Instance.pwm.setCopiedBackGround(addPopup));
	}

	public void OnClickBtnSummon(GameObject go)
	{
		SetNewMark(NewManager.NewType.Coin, false);
		OpenPopup(() => { PWManager.Instance.pwm.AddpopupMonsterCoinBox(PopupMonsterCoinBox.CoinBoxType.Gallery); PWManager.Instance.pwm.executePopupSequence(); });
	}

	private void OnClickBtnMix(GameObject go)
	{
		if(!UserManager.Instance.CanPlayMix())
		{
			PWManager.Instance.pwm.AddPopupLock(PopupLock.Type.Mix, false, false);
			PWManager.Instance.pwm.executePopupSequence();
			return;
		}
		SetNewMark(NewManager.NewType.Recipe, false);
		OpenPopup(() => { PWManager.Instance.pwm.AddPopupRecipeSelect(); PWManager.Instance.pwm.executePopupSequence(); });
	}

	private void OnClickBtnRaid(GameObject go)
	{
		if(!UserManager.Instance.CanPlayRaid())
		{
			PWManager.Instance.pwm.AddPopupLock(PopupLock.Type.Raid, false, false);
			PWManager.Instance.pwm.executePopupSequence();
			return;
		}
		SetNewMark(NewManager.NewType.Raid, false);
		OpenPopup(() => { PWManager.Instance.pwm.AddpopupRaidList(); PWManager.Instance.pwm.executePopupSequence(); });
	}

	public void OnClickBtnGacha(GameObject go)
	{
		OpenPopup(() => { PWManager.Instance.pwm.AddpopupGacha(); PWManager.Instance.pwm.executePopupSequence(); });
	}

	public void OnClickBtnQuest(GameObject go)
	{
		SetNewMark(NewManager.NewType.Quest, false);
		OpenPopup(() => { PWManager.Instance.pwm.AddpopupQuest(); PWManager.Instance.pwm.executePopupSequence(); });
	}

	private void OnClickBtnFriend(GameObject go)
	{
		SetNewMark(NewManager.NewType.Friend, false);
		OpenPopup(() => { PWManager.Instance.pwm.AddPopupFriend(); PWManager.Instance.pwm.executePopupSequence(); });
	}

	private void OnClickBtnGiftBox(GameObject go)
	{
		SetNewMark(NewManager.NewType.Present, false);
		OpenPopup(() => { PWManager.Instance.pwm.AddPopupGiftBox(OnClosedGiftBox); PWManager.Instance.pwm.executePopupSequence(); });
	}

	/// <summary>
	/// The gift box closes with popupNext, which leaves the background as it is.
	/// </summary>
	private void OnClosedGiftBox()
	{
		StartCoroutine(PWManager.Instance.pwm.setOriginalBackGround(null));
	}

	private void OnClickBtnInventory(GameObject go)
	{
		OpenPopup(() => { PWManager.Instance.pwm.AddpopupInventory(); PWManager.Instance.pwm.executePopupSequence(); });
	}

	private void OnClickBtnPlayerStatus(GameObject go)
	{
		OnButtonPlayerStatus();
	}

	/// <summary>
	/// Shows or hides the experience text on the lab, field and tower together: experience
	/// within the level against the level's requirement.
	/// </summary>
	public void OnButtonPlayerStatus()
	{
		fieldMain fm = PWManager.Instance.pwm.FieldMainScript();
		towerMain tm = PWManager.Instance.pwm.TowerMainScript();
		bool isShow = !expTextGroup.activeSelf;
		expTextGroup.SetActive(isShow);
		fm.expTextGroup.SetActive(isShow);
		tm.expTextGroup.SetActive(isShow);
		if(!isShow)
		{
			return;
		}

		User user = UserManager.Instance.userInfo;
		long userExp = user.Exp;
		if(user.Lv > 1)
		{
			userExp -= LevelTableManager.Instance.levelInfoDict[user.Lv - 1].accumulatedExp;
		}
		long maxExp = LevelTableManager.Instance.levelInfoDict[(int)user.Lv].exp;
		txtExpString.text = fm.txtExpString.text = tm.txtExpString.text = string.Format(TextTableManager.Instance.getText(810145), userExp, maxExp);
	}

	/// <summary>
	/// The application quits (the answer to a quit prompt).
	/// </summary>
	public void OnQuitPopupYes()
	{
		PWManager.Instance.pwm.clearAllPopup();
		Application.Quit();
	}
	#endregion

	#region locks and new marks
	public void SetRaidButtonLock()
	{
		spriteLockRaid.enabled = !UserManager.Instance.CanPlayRaid();
	}

	public void SetMixButtonLock()
	{
		spriteLockMix.enabled = !UserManager.Instance.CanPlayMix();
	}

	/// <summary>
	/// Lights or clears the New mark of the lab button that leads to that kind: friends, invites
	/// and messages share the friend button.
	/// </summary>
	public void SetNewMark(NewManager.NewType type, bool isNew)
	{
		switch(type)
		{
		case NewManager.NewType.Friend:
		case NewManager.NewType.Invite:
		case NewManager.NewType.Message:
			spriteNewFriend.enabled = isNew;
			break;
		case NewManager.NewType.Coin:
			spriteNewCoin.enabled = isNew;
			break;
		case NewManager.NewType.Present:
			spriteNewGift.enabled = isNew;
			break;
		case NewManager.NewType.Quest:
			spriteNewQuest.enabled = isNew;
			break;
		case NewManager.NewType.Raid:
			spriteNewRaid.enabled = isNew;
			break;
		case NewManager.NewType.Recipe:
			spriteNewMix.enabled = isNew;
			break;
		}
	}
	#endregion

	#region server pushes and replies
	/// <summary>
	/// flag is the NewManager.NewType of the news, idx the ID of what is new.
	/// </summary>
	private bool NewAlertDelegate(HostID remote, RmiContext rmiContext, byte flag, long idx)
	{
		NewManager.NewType type = (NewManager.NewType)flag;
		NewManager.Instance.SetNew(type, idx);
		SetNewMark(type, true);
		return true;
	}

	/// <summary>
	/// msgType is the text ID of the message, values its arguments. Type 0 runs in the lab's
	/// ticker for displayTime seconds; any other type is a notification toast.
	/// </summary>
	private bool ShortMessageDelegate(HostID remote, RmiContext rmiContext, short displayTime, byte type, short msgType, List<string> values)
	{
		shortMessage message = new shortMessage();
		message.strValue = string.Format(TextTableManager.Instance.getText(msgType), values.ToArray());
		message.displayTime = displayTime;
		message.type = type;

		if(type == 0)
		{
			shortMessages.Enqueue(message);
		}
		else
		{
			DlgRoot.Instance.PushNotificationPopup(message.strValue);
		}
		return true;
	}

	/// <summary>
	/// An item the server gives outside a request (an operator's gift, an event).
	/// </summary>
	/// <summary>
	/// The reply to ListFriendMessage's read request: the message is already marked read there.
	/// </summary>
	private bool ReadMessageDelegate(HostID remote, RmiContext rmiContext)
	{
		return true;
	}

	private bool ItemDelegate(HostID remote, RmiContext rmiContext, short error, Consume consume)
	{
		if(error == (short)errorType.NoError)
		{
			UserManager.Instance.SetConsume(consume);
			DlgRoot.Instance.UpdatePlayerStatus();
			DlgRoot.Instance.UpdatePlayerPotionPanel();
		}
		return true;
	}

	/// <summary>
	/// The raids with news for the player, by raid type.
	/// </summary>
	private bool RaidNotificationDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<byte, List<int>> raidList)
	{
		if(error == (short)errorType.NoError)
		{
			foreach(List<int> raids in raidList.Values)
			{
				foreach(int raidIDX in raids)
				{
					NewManager.Instance.SetNew(NewManager.NewType.Raid, raidIDX);
					SetNewMark(NewManager.NewType.Raid, true);
				}
			}
		}
		return true;
	}

	private bool RequestBannerInfoDelegate(HostID remote, RmiContext rmiContext, short error, List<BannerInfo> bannerList)
	{
		if(error == (short)errorType.NoError)
		{
			AdTableManager.Instance.setBannerListData(bannerList);
			adView.Init();
		}
		return true;
	}

	/// <summary>
	/// The answer to the tutorial's saved position (TutorialManager sends it).
	/// </summary>
	private bool SetTutorialStateDelegate(HostID remote, RmiContext rmiContext, short error, User user, Dictionary<byte, List<int>> consumeList, Dictionary<int, Consume> consumes, Dictionary<int, Property> props)
	{
		if(error == (short)errorType.NoError)
		{
			UserManager.Instance.userInfo = user;
			DlgRoot.Instance.UpdatePlayerStatus();
		}
		return true;
	}

	private bool GetServerEventDataListDelegate(HostID remote, RmiContext rmiContext, short error, List<ServerEventData> serverEventDataList)
	{
		if(error == (short)errorType.NoError)
		{
			MT2.Instance.serverEventDataList = serverEventDataList;
		}
		return true;
	}
	#endregion
}
