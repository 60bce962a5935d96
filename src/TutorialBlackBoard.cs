/*
 * Drives a scripted tutorial by placing indicator buttons over real UI controls and forwarding
 * their clicks to the real screens and popups. Start wires each indicator's NGUI click to a
 * handler. Most handlers hide their own indicator, call the real control's handler with a null
 * sender, and then either show the next indicator or call TutorialManager.progressTutorial to end
 * the step. The public set* methods start a step by showing its first indicator. Two reward steps
 * register a reply delegate on NetworkManager before sending the request; the reply updates
 * UserManager, queues an obtain popup and shows the confirm indicator that closes the step.
 */
using UnityEngine;
using Nettention.Proud;

public class TutorialBlackBoard : MonoBehaviour
{

	// 모든 튜토리얼 Indicator 그룹들은 이 스크립트 클래스를 사용한다.
	// 여기에 그룹 오브젝트들을 붙이는 작업만 하면 됨.


	[SerializeField]
	private GameObject PanelDlgRoot;
	[SerializeField]
	private GameObject tutorialTransparentWall;
	[SerializeField]
	private GameObject btnBattleCenter;
	[SerializeField]
	private GameObject btnFriendTianaSelect;
	[SerializeField]
	private GameObject btnGacha;
	[SerializeField]
	private GameObject btnMonsterSelect;
	[SerializeField]
	private GameObject btnQuest;
	[SerializeField]
	private GameObject btnSelectFirstFloor;
	[SerializeField]
	private GameObject btnSummon;
	[SerializeField]
	private GameObject btnAirGem;
	[SerializeField]
	private GameObject btnBattleGetCoinConfirm;
	[SerializeField]
	private GameObject btnCashGacha;
	[SerializeField]
	private GameObject btnEarthGem;
	[SerializeField]
	private GameObject btnExpConfirm;
	[SerializeField]
	public GameObject btnFriendInviteConfirm;
	[SerializeField]
	private GameObject btnFriendInviteYes;
	[SerializeField]
	private GameObject btnGachaConfirmYes;
	[SerializeField]
	private GameObject btnGetCoinConfirm;
	[SerializeField]
	private GameObject btnGetCoinFromBattleConfirm;
	[SerializeField]
	private GameObject btnGetGachaCoin;
	[SerializeField]
	private GameObject btnGetGachaCoinConfirm;
	[SerializeField]
	private GameObject btnGetTokenFive;
	[SerializeField]
	private GameObject btnMinimanWatcherCoin;
	[SerializeField]
	private GameObject btnMonsterSelectConfirm;
	[SerializeField]
	public GameObject btnMonsterSummon;
	[SerializeField]
	private GameObject btnSelectMinimanWatcher;
	[SerializeField]
	private GameObject btnSelectMonsterConfirm;
	[SerializeField]
	private GameObject btnSelectMonsterNext;
	[SerializeField]
	private GameObject btnSelectStartMonster;
	[SerializeField]
	private GameObject btnSoulGem;
	[SerializeField]
	public GameObject btnSummonConfirm;
	[SerializeField]
	private GameObject btnTowerQuest;
	[SerializeField]
	private GameObject btnFieldToLab;
	[SerializeField]
	private GameObject btnLabToField;
	[SerializeField]
	private GameObject btnLabToTower;
	[SerializeField]
	private GameObject btnLabToTowerForQuest;
	[SerializeField]
	private GameObject btnTowerToLab;
	[SerializeField]
	private GameObject btnTowerToLabForQuest;

	public int earthGemClickCount = 0;
	public int airGemClickCount = 0;
	public int soulGemClickCount = 0;
	public bool isGemBtnEnable = true;




	void Start()
	{
		// Overwrites the serialized reference with the direct parent, so this component must sit
		// directly under the dialog root. Every GetComponentInChildren lookup below searches under
		// that object for open popups.
		PanelDlgRoot = gameObject.transform.parent.gameObject;

		// Every button registered here must be assigned in the inspector before Start runs. Each
		// registration replaces any onClick already set on that object's listener rather than
		// adding to it.
		UIEventListener.Get (btnLabToTowerForQuest).onClick = btnLabToTowerForQuestOnClick;
		UIEventListener.Get (btnTowerToLabForQuest).onClick = btnTowerToLabForQuestOnClick;
		UIEventListener.Get (btnQuest).onClick = BtnQuestOnClick;
		UIEventListener.Get (btnTowerQuest).onClick = btnTowerQuestOnClick;
		UIEventListener.Get (btnGetCoinConfirm).onClick = btnGetCoinConfirmOnClick;
		UIEventListener.Get (btnLabToField).onClick = btnLabToFieldOnClick;
		UIEventListener.Get (btnEarthGem).onClick = btnEarthGemOnClick;
		UIEventListener.Get (btnAirGem).onClick = btnAirGemOnClick;
		UIEventListener.Get (btnSoulGem).onClick = btnSoulGemOnClick;
		UIEventListener.Get (btnFieldToLab).onClick = btnFieldToLabOnClick;
		UIEventListener.Get (btnSummon).onClick = btnSummonOnClick;
		UIEventListener.Get (btnSummonConfirm).onClick = btnSummonConfirmOnClick;
		UIEventListener.Get (btnMinimanWatcherCoin).onClick = btnMinimanWatcherCoinOnClick;
		UIEventListener.Get (btnMonsterSummon).onClick = btnMonsterSummonOnClick;
		UIEventListener.Get (btnMonsterSelect).onClick = btnMonsterSelectOnClick;
		UIEventListener.Get (btnSelectStartMonster).onClick = btnSelectStartMonsterOnClick;
		UIEventListener.Get (btnSelectMinimanWatcher).onClick = btnSelectMinimanWatcherOnClick;
		UIEventListener.Get (btnSelectMonsterConfirm).onClick = btnSelectMonsterConfirmOnClick;
		UIEventListener.Get (btnLabToTower).onClick = btnLabToTowerOnClick;
		UIEventListener.Get (btnSelectFirstFloor).onClick = btnSelectFirstFloorOnClick;
		UIEventListener.Get (btnFriendTianaSelect).onClick = btnFriendTianaSelectOnClick;
		UIEventListener.Get (btnMonsterSelectConfirm).onClick = btnMonsterSelectConfirmOnClick;
		UIEventListener.Get (btnExpConfirm).onClick = btnExpConfirmOnClick;
		UIEventListener.Get (btnBattleGetCoinConfirm).onClick = btnBattleGetCoinConfirmOnClick;
		UIEventListener.Get (btnFriendInviteYes).onClick = btnFriendInviteYesOnClick;
		UIEventListener.Get (btnFriendInviteConfirm).onClick = btnFriendInviteConfirmOnClick;
		UIEventListener.Get (btnTowerToLab).onClick = btnTowerToLabOnClick;
		UIEventListener.Get (btnGetTokenFive).onClick = btnGetTokenFiveOnClick;
		UIEventListener.Get (btnGacha).onClick = btnGachaOnClick;
		UIEventListener.Get (btnCashGacha).onClick = btnCashGachaOnClick;
		UIEventListener.Get (btnGetGachaCoinConfirm).onClick = btnGetGachaCoinConfirmOnClick;
	}

	void Update()
	{
	}

	public void setBtnLabToTowerForQuest()
	{
		// The board object itself is activated as well, so this step also works when the whole
		// board was hidden. monsterCoinDelegate does the same before it shows its confirm button.
		this.gameObject.SetActive (true);
		btnLabToTowerForQuest.SetActive (true);
	}

	public void getMinimanWatcherCoin()
	{
		// The reply handler is set before the request is sent, so the server's answer goes to
		// monsterCoinDelegate. The account ID and the two numeric arguments are passed to
		// AddMonsterCoin unchanged.
		NetworkManager.Instance.monsterCoinDel = monsterCoinDelegate;
		NetworkManager.Instance.GetProxy().AddMonsterCoin(HostID.HostID_Server, RmiContext.ReliableSend,
		                                                  UserManager.Instance.accountID,
		                                                  10000,
		                                                  1);
	}

	public void setBtnTowerToLabForQuest()
	{
		btnTowerToLabForQuest.SetActive (true);
	}

	public void setBtnEarthGem()
	{
		btnEarthGem.SetActive (true);
	}

	public void setBtnAirGem()
	{
		btnAirGem.SetActive (true);
	}

	public void setBtnSoulGem()
	{
		btnSoulGem.SetActive (true);
	}

	public void setBtnFieldToLab()
	{
		btnFieldToLab.SetActive (true);
	}

	public void setBtnSummon()
	{
		// The monster list grid is shifted and recentred first, so the list is already in its new
		// position when the summon indicator appears.
		setMoveMonsterSlotTo2ndSlot ();
		btnSummon.SetActive (true);
	}

	public void setBtnMonsterSelect()
	{
		btnMonsterSelect.SetActive (true);
	}
	
	public void setBtnLabToTower()
	{
		btnLabToTower.SetActive (true);
	}

	public void setBtnSelectFirstFloor()
	{
		btnSelectFirstFloor.SetActive (true);
	}

	public void setBtnTowerToLab()
	{
		btnTowerToLab.SetActive (true);
	}

	public void setPopupTutorialReward()
	{
		// As with the coin request, addTokenDelegate is registered before the AddToken call, so
		// the reply raises the token popup and then the confirm indicator.
		NetworkManager.Instance.addTokenDel = addTokenDelegate;
		NetworkManager.Instance.GetProxy().AddToken(HostID.HostID_Server, RmiContext.ReliableSend,
		                                            UserManager.Instance.accountID, 50);
	}

	public void setBtnGacha()
	{
		btnGacha.SetActive (true);
	}

	public void setPopupSummonerName()
	{
		// The transparent wall is hidden before the summoner-name popup is queued and the popup
		// sequence is run.
		tutorialTransparentWall.SetActive (false);
		PWManager.Instance.pwm.AddPopupSummonerName ();
		PWManager.Instance.pwm.executePopupSequence ();
	}

	private void setMoveMonsterSlotTo2ndSlot()
	{
		// Moves the grid 550 units left; for example, x = 0 becomes -550. Recenter then snaps the
		// centre-on-child component to the nearest slot. setMoveMonsterSlotTo1ndSlot adds the same
		// amount back, so one call of each cancels out.
		float moveValue = 550f;
		PWManager.Instance.pwm.LabMainScript().monsterListGrid.transform.localPosition = new Vector3 (PWManager.Instance.pwm.LabMainScript().monsterListGrid.transform.localPosition.x - moveValue,
		                                                                                                 PWManager.Instance.pwm.LabMainScript().monsterListGrid.transform.localPosition.y,
		                                                                                                 PWManager.Instance.pwm.LabMainScript().monsterListGrid.transform.localPosition.z);
		PWManager.Instance.pwm.LabMainScript().monsterListGrid.GetComponent<UICenterOnChildMonsterSlot> ().Recenter();
	}

	public void setMoveMonsterSlotTo1ndSlot()
	{
		float moveValue = 550f;
		PWManager.Instance.pwm.LabMainScript().monsterListGrid.transform.localPosition = new Vector3 (PWManager.Instance.pwm.LabMainScript().monsterListGrid.transform.localPosition.x + moveValue,
		                                                                                             PWManager.Instance.pwm.LabMainScript().monsterListGrid.transform.localPosition.y,
		                                                                                             PWManager.Instance.pwm.LabMainScript().monsterListGrid.transform.localPosition.z);
		PWManager.Instance.pwm.LabMainScript().monsterListGrid.GetComponent<UICenterOnChildMonsterSlot> ().Recenter();
	}

	public void setBtnGetGachaCoinConfirm()
	{
		btnGetGachaCoinConfirm.SetActive (true);
	}

	public void setBtnGetTokenFive()
	{
		btnGetTokenFive.SetActive (true);
	}

	#region onClick Methodes

	/// <summary>
	/// Starts a chain of three clicks: lab to tower, then quest, then tower quest. Only the last
	/// one calls progressTutorial.
	/// </summary>
	public void btnLabToTowerForQuestOnClick(GameObject go)
	{
		btnLabToTowerForQuest.SetActive (false);
		PWManager.Instance.pwm.LabMainScript ().OnClickBtnLabToTower (null);
		btnQuest.SetActive (true);
	}

	public void BtnQuestOnClick(GameObject go)
	{
		btnQuest.SetActive (false);
		// The tutorial position is saved before the quest popup opens. This is the only save point
		// in this chain.
		TutorialManager.Instance.saveTutorialPosition ();
		PWManager.Instance.pwm.LabMainScript ().OnClickBtnQuest(null);
		btnTowerQuest.SetActive (true);
	}

	public void btnTowerQuestOnClick(GameObject go)
	{
		btnTowerQuest.SetActive (false);
		//<PopupQuest>component찾기
		PanelDlgRoot.GetComponentInChildren<PopupQuest>().OnClickBtnDlgClose(null);
		TutorialManager.Instance.progressTutorial ();
	}

	public void btnGetCoinConfirmOnClick(GameObject go)
	{
		btnGetCoinConfirm.SetActive (false);
		PWManager.Instance.pwm.clearToppestPopup ();
		TutorialManager.Instance.progressTutorial ();
	}

	public void btnTowerToLabForQuestOnClick(GameObject go)
	{
		btnTowerToLabForQuest.SetActive (false);
		// Starts a two-click chain, tower to lab and then lab to field; the step ends in
		// btnLabToFieldOnClick.
		PWManager.Instance.pwm.LabMainScript ().OnClickBtnTowerToLab(null);
		btnLabToField.SetActive (true);
	}

	public void btnLabToFieldOnClick(GameObject go)
	{
		btnLabToField.SetActive (false);
		PWManager.Instance.pwm.LabMainScript ().OnClickBtnLabToField(null);
		TutorialManager.Instance.progressTutorial ();
	}

	public void btnEarthGemOnClick(GameObject go)
	{
		// Each gem takes two clicks, tracked by its own counter and by isGemBtnEnable, which all
		// three gems share. Click one (count 0, flag true) clears the flag, forwards the click and
		// sets the count to 1. Click two (count 1, flag false) sets the flag back, forwards the
		// click again, hides this gem and shows the next one. Any click in another state is
		// ignored. Because click two restores the flag to true, the next gem can accept its first
		// click.
		if (earthGemClickCount < 1 && isGemBtnEnable == true)
		{
			isGemBtnEnable = false;

			PWManager.Instance.pwm.FieldMainScript ().btnEarthGemClick (null);
			earthGemClickCount++;
		}
		else if(earthGemClickCount == 1 && isGemBtnEnable == false)
		{
			isGemBtnEnable = true;
			btnEarthGem.SetActive (false);
			PWManager.Instance.pwm.FieldMainScript ().btnEarthGemClick (null);
			btnAirGem.SetActive (true);
		}
	}

	public void btnAirGemOnClick(GameObject go)
	{
		if(airGemClickCount < 1 && isGemBtnEnable == true)
		{
			isGemBtnEnable = false;

			PWManager.Instance.pwm.FieldMainScript ().btnAirGemClick (null);
			airGemClickCount++;
		}
		else if (airGemClickCount == 1 && isGemBtnEnable == false)
		{
			isGemBtnEnable = true;
			btnAirGem.SetActive (false);
			PWManager.Instance.pwm.FieldMainScript ().btnAirGemClick (null);
			btnSoulGem.SetActive (true);
		}
	}

	public void btnSoulGemOnClick(GameObject go)
	{
		if(soulGemClickCount < 1 && isGemBtnEnable == true)
		{
			isGemBtnEnable = false;
			PWManager.Instance.pwm.FieldMainScript ().btnSoulGemClick (null);
			soulGemClickCount++;
		}
		else if(soulGemClickCount == 1&& isGemBtnEnable == false)
		{
			isGemBtnEnable = true;
			btnSoulGem.SetActive (false);
			PWManager.Instance.pwm.FieldMainScript ().btnSoulGemClick (null);
			// Instead of progressing at once, the step continues 3 seconds later. Invoke finds
			// startDelay by its name string, so renaming that method breaks this step.
			Invoke ("startDelay", 3f);
		}
	}

	private void startDelay()
	{
		TutorialManager.Instance.progressTutorial ();
	}

	public void btnFieldToLabOnClick(GameObject go)
	{
		btnFieldToLab.SetActive (false);
		PWManager.Instance.pwm.FieldMainScript ().btnLabClick (null);
		TutorialManager.Instance.saveTutorialPosition ();
		TutorialManager.Instance.progressTutorial ();
	}

	private void btnSummonOnClick(GameObject go)
	{
		btnSummon.SetActive (false);
		PWManager.Instance.pwm.LabMainScript ().OnClickBtnSummon (null);
		btnMinimanWatcherCoin.SetActive (true);
	}
	private void btnMinimanWatcherCoinOnClick(GameObject go)
	{
		btnMinimanWatcherCoin.SetActive (false);
		// Takes the first bundle in the coin box grid and raycasts its first coin box button,
		// which simulates a tap on the real coin box.
		Transform CoinBundle = PanelDlgRoot.GetComponentInChildren<PopupMonsterCoinBox>().gridCoinBoxBundle.transform.GetChild(0); //Button튜토리얼을 위해서 코인최상위부모 버튼의 RayCast 호출.
		CoinBundle.gameObject.GetComponent<CoinBoxBundleNew>().CoinBoxBtns[0].GetComponent<CoinBoxButton>().RayCast();
		btnMonsterSummon.SetActive (true);
	}
	private void btnMonsterSummonOnClick(GameObject go)
	{
		btnMonsterSummon.SetActive (false);
		PanelDlgRoot.GetComponentInChildren<PopupMonsterSummon> ().OnClickBtnMonSummon (null);
	}
	
	public void OnFinishedSummonAnimation()
	{
		btnSummonConfirm.SetActive (true);
	}

	private void btnSummonConfirmOnClick(GameObject go)
	{
		btnSummonConfirm.SetActive (false);
		PanelDlgRoot.GetComponentInChildren<popupMonsterSummonSuccess> ().OnClickBtnConfirm (null);
		TutorialManager.Instance.saveTutorialPosition ();
		TutorialManager.Instance.progressTutorial ();
	}

	private void btnMonsterSelectOnClick(GameObject go)
	{
		btnMonsterSelect.SetActive (false);
		PWManager.Instance.pwm.AddpopupMonsterSelect (UserManager.Instance.selectedSortType);
		PWManager.Instance.pwm.executePopupSequence ();
		PWManager.Instance.pwm.PanelDlgRoot.GetComponentInChildren<PopupMonsterSelect> ().disableAllSpriteLongPress ();
		btnSelectStartMonster.SetActive(true);
	}

	private void btnSelectStartMonsterOnClick(GameObject go)
	{
		btnSelectStartMonster.SetActive (false);
		Transform monBundle = PanelDlgRoot.GetComponentInChildren<PopupMonsterSelect> ().monBtnBundleGrid.transform.GetChild(0);
		// Raycasts the second monster box (index 1) of the first bundle. The next step,
		// btnSelectMinimanWatcherOnClick, then raycasts index 0, so both boxes must exist.
		monBundle.gameObject.GetComponent<MonBtnBundle> ().BtnMonBoxs[1].GetComponent<BtnMonBox> ().RayCast();
		btnSelectMinimanWatcher.SetActive (true);
	}
	private void btnSelectMinimanWatcherOnClick(GameObject go)
	{
		btnSelectMinimanWatcher.SetActive (false);
		Transform monBundle = PanelDlgRoot.GetComponentInChildren<PopupMonsterSelect> ().monBtnBundleGrid.transform.GetChild(0);
		monBundle.gameObject.GetComponent<MonBtnBundle> ().BtnMonBoxs[0].GetComponent<BtnMonBox> ().RayCast();
		btnSelectMonsterConfirm.SetActive (true);
	}
	private void btnSelectMonsterConfirmOnClick(GameObject go)
	{
		btnSelectMonsterConfirm.SetActive (false);
		PanelDlgRoot.GetComponentInChildren<PopupMonsterSelect> ().OnClickBtnNext (null);
	}

	private void OnFinishedPopupTowerCutscene()
	{
		TutorialManager.Instance.progressTutorial ();
	}

	private void btnLabToTowerOnClick(GameObject go)
	{
		btnLabToTower.SetActive (false);
		PWManager.Instance.pwm.LabMainScript ().OnClickBtnLabToTower (null);
		// The completion callback is attached before executePopupSequence runs, so the end of the
		// cutscene calls OnFinishedPopupTowerCutscene, which advances the tutorial. The 1000
		// argument is passed through unchanged.
		PopupCutsceneTower popup = PWManager.Instance.pwm.AddpopupCutsceneTower (1000);
		popup.del = OnFinishedPopupTowerCutscene;
		popup.isDownSized = true;
		PWManager.Instance.pwm.executePopupSequence ();
	}

	private void btnSelectFirstFloorOnClick(GameObject go)
	{
		btnSelectFirstFloor.SetActive (false);
		// Forwards the click to the floor button on the grid child at index 19. The tower floor
		// grid must therefore have at least 20 children.
		Transform firstFloor = PWManager.Instance.pwm.TowerMainScript().towerFloorGrid.transform.GetChild(19);
		firstFloor.gameObject.GetComponent<floorBtn> ().floorBtnOnClick (null);
		btnFriendTianaSelect.SetActive (true);
	}

	private void btnFriendTianaSelectOnClick(GameObject go)
	{
		btnFriendTianaSelect.SetActive (false);
		// Picks the entry at index 0 of the battle friend list in the open PopupMonsterSelect.
		PanelDlgRoot.GetComponentInChildren<PopupMonsterSelect> ().getListBattleFriendList(0).OnClickListBattleFriendListTutorial ();
		btnMonsterSelectConfirm.SetActive (true);
	}

	private void btnMonsterSelectConfirmOnClick(GameObject go)
	{
		btnMonsterSelectConfirm.SetActive (false);
		PanelDlgRoot.GetComponentInChildren<PopupMonsterSelect> ().confirmBattleReadyForTutorial ();
		// The wall is lowered for the battle. popupBattleMonsterEndDelegate raises it again when
		// the battle ends.
		tutorialTransparentWall.SetActive (false);
	}

	public void OnFinishedBattleIntroAnimation()
	{
		btnBattleCenter.SetActive (true);
	}

	public void popupBattleMonsterEndDelegate()//battleEnd 시에 cartoRtClone.cs에서 delegation 되어 옴.
	{
		tutorialTransparentWall.SetActive (true);
		// Hides the battle-centre indicator that OnFinishedBattleIntroAnimation showed, then
		// starts the post-battle chain: coin confirm, then exp confirm, then friend invite.
		btnBattleCenter.SetActive(false);
		btnBattleGetCoinConfirm.SetActive (true);
	}
	public void btnBattleGetCoinConfirmOnClick(GameObject go)
	{
		btnBattleGetCoinConfirm.SetActive (false);
		PanelDlgRoot.GetComponentInChildren<popupObtainMonsterCoin> ().OnClickBtnDlgConfirmTutorial ();
		btnExpConfirm.SetActive (true);
	}
	public void btnExpConfirmOnClick(GameObject go)
	{
		btnExpConfirm.SetActive (false);
		PanelDlgRoot.GetComponentInChildren<popupObtainExp> ().OnClickBtnDlgConfirmTutorial ();
		btnFriendInviteYes.SetActive (true);
	}
	public void btnFriendInviteYesOnClick(GameObject go)
	{
		btnFriendInviteYes.SetActive (false);
		// No next indicator is shown here. btnFriendInviteConfirm is public and is not activated
		// anywhere in this class.
		PanelDlgRoot.GetComponentInChildren<popupFriendInvitation> ().OnClickBtnYesAddTutorial ();
	}
	public void btnFriendInviteConfirmOnClick(GameObject go)
	{
		btnFriendInviteConfirm.SetActive (false);
		PanelDlgRoot.GetComponentInChildren<popupCommon> ().OnClickBtnConfirmTutorial ();
		TutorialManager.Instance.progressTutorial ();
	}

	public void btnTowerToLabOnClick(GameObject go)
	{
		btnTowerToLab.SetActive (false);
		PWManager.Instance.pwm.LabMainScript ().OnClickBtnTowerToLab (null);
		TutorialManager.Instance.progressTutorial ();
	}

	public void btnGetTokenFiveOnClick(GameObject go)
	{
		btnGetTokenFive.SetActive (false);
		PanelDlgRoot.GetComponentInChildren<popupObtainItem> ().btnConfirmOnClickTutorial ();
		TutorialManager.Instance.progressTutorial ();
	}

	public void btnGachaOnClick(GameObject go)
	{
		btnGacha.SetActive (false);
		// Unlike the other lab actions, this call reaches the fieldLabTower component directly
		// through labMain.
		PWManager.Instance.pwm.labMain.GetComponent<fieldLabTower> ().OnClickBtnGacha (null);
		btnCashGacha.SetActive (true);
	}

	public void btnCashGachaOnClick(GameObject go)
	{
		btnCashGacha.SetActive (false);
		PanelDlgRoot.GetComponentInChildren<PopupGacha> ().OnClickBtnDlgGachaTokenTutorial ();
	}

	public void btnGetGachaCoinConfirmOnClick(GameObject go)
	{
		btnGetGachaCoinConfirm.SetActive (false);
		// Confirms the coin popup first and then closes the gacha popup beneath it, before
		// progressing.
		PanelDlgRoot.GetComponentInChildren<popupObtainMonsterCoin> ().OnClickBtnDlgConfirmTutorial ();
		PanelDlgRoot.GetComponentInChildren<PopupGacha> ().OnClickBtnDlgClose (null);
		TutorialManager.Instance.progressTutorial ();
	}

	#endregion


	#region Delegation 함수
	//이곳은 Delegation되어서 불려지는 함수를 놓는 곳
	public bool monsterCoinDelegate(HostID remote, RmiContext rmiContext, short error, System.Guid itemID, int classID, int itemCount)
	{
		// The short error code is cast to errorType. Only NoError changes any state; every other
		// code is ignored. The method always returns true.
		switch ((errorType)error)
		{
		case errorType.NoError:
			TutorialManager.Instance.saveTutorialPosition();

			Coin userItem =  new Coin();
			userItem.ItemIDX = itemID;
			userItem.ClassID = classID;
			
			// Both branches store the server's itemCount as the new count, replacing the old one
			// rather than adding to it. collectCoin is extended only when the class ID is seen for
			// the first time. For example, a first reply for class 5 adds it to coins and to
			// collectCoin; a later reply for class 5 only replaces coins[5].
			if (UserManager.Instance.coins.ContainsKey(classID))
			{
				userItem.Count = itemCount;
				UserManager.Instance.coins[classID] = userItem;
			}
			else
			{
				userItem.Count = itemCount;
				UserManager.Instance.coins.Add(classID, userItem);
				UserManager.Instance.collectCoin.Add(classID);
			}
			
			PWManager.Instance.pwm.AddPopupObtainMonsterCoin(classID,itemCount, true);
			PWManager.Instance.pwm.executePopupSequence();
			// The board is reactivated before the confirm indicator is shown.
			// btnGetCoinConfirmOnClick then clears the top popup and progresses.
			this.gameObject.SetActive(true);
			btnGetCoinConfirm.SetActive(true);
			break;
			
		case errorType.NoEnrollUser:
			break;
			
		case errorType.ItemGiving:
			break;
			
		default:
			break;
		}

		return true;
	}

	public bool addTokenDelegate(HostID remote, RmiContext rmiContext, short error, int tokenCount)
	{
		switch ((errorType)error)
		{
		case errorType.NoError:
			TutorialManager.Instance.saveTutorialPosition();
			// Unlike the coin reply, the token count is added to the stored total. The player
			// status display is refreshed right after.
			UserManager.Instance.userInfo.Token += tokenCount;
			DlgRoot.Instance.UpdatePlayerStatus();

			Consume token = new Consume();
			// Builds a token-type Consume purely so the obtain-item popup can show it. The class
			// ID is used as it stands.
			token.ClassID = 150001;
			token.Type = (byte)e_consume.e_token;
			PWManager.Instance.pwm.AddPopupObtainItem(token, tokenCount);
			PWManager.Instance.pwm.executePopupSequence();
			// Shows the confirm indicator; btnGetTokenFiveOnClick closes the popup and progresses
			// the tutorial.
			setBtnGetTokenFive();
			break;

		default:
			break;
		}

		return true;
	}

	#endregion

}
