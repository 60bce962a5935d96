/*
 * Drives the formation confirmation panel shown before a tower battle. Init fills the party,
 * friend bonus, enemy and tower labels. The battle button checks monster recovery and battle
 * points, then sends a JoinBattle request over Proud Net, and joinBattleDelegate handles the
 * server reply. Party slots 0 to 2 are the main monsters and 3 to 5 the sub monsters, read from
 * UserManager each time. Start must register the reply delegate, and Init must store friendInfo,
 * before the battle button is used, because both the request and the reply read that field. A
 * successful reply either starts the battle at once or first plays a boss cutscene whose callback
 * starts it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using Nettention.Proud;


public class ConfirmMonsterFormation : MonoBehaviour
{
	[SerializeField]
	private ListBattleFriendList lbfl;
	
	[SerializeField]
	public SelectMonster_Slot[] selectMonsterSlots;
	
	[SerializeField]
	private SubMonster_Slot[] subMonsterSlots;

	[SerializeField]
	public ListBattleFriendList listBattleFriendList;

	[SerializeField]
	private GameObject btnPopupBattle;
			
	[SerializeField]
	private GameObject btnPopupClose;

	[SerializeField]
	private EnemyMonsterInfo enemyMonsterInfo;

	[SerializeField]
	private UILabel txtFormationInfo;

	[SerializeField]
	private UILabel txtLeaderBonus;

	[SerializeField]
	private UILabel txtBattlePoint;	

	[SerializeField]
	private UILabel txtFloorNumber;

	[SerializeField]
	private UILabel txtTowerName;

	//다국어 처리 UI
	[SerializeField]
	private UILabel lblFormation;
	
	[SerializeField]
	private UILabel lblBattleStartBtn;

	[SerializeField]
	private UILabel lblFriendMonster;


	[SerializeField]
	private UILabel txtFriendStatBonus;

	[SerializeField]
	private UILabel txtFriendStatHp;

	[SerializeField]
	private UILabel txtFriendStatAtt;

	[SerializeField]
	private UILabel txtFriendStatDef;

	/// <summary>
	/// Friend chosen for this battle. It is set at the end of Init and read by the join request,
	/// the reply handler and StartBattle.
	/// </summary>
	private Friend friendInfo;

	/// <summary>
	/// Tower list from a successful reply, kept so the boss cutscene callback can start the battle
	/// later.
	/// </summary>
	private List<Tower> selectedTower;

	/// <summary>
	/// Parent popup captured in Init and hidden once the server accepts the battle.
	/// </summary>
	private PopupMonsterSelect popupMonsterSelect;
		
	/// <summary>
	/// Main formation, filled from party slots 0 to 2 in Init, with null for empty slots. The
	/// property returns this same array, so writes through it change the formation.
	/// </summary>
	private Monster[] _selectedMainMonsters = new Monster[3];
	public Monster[] SelectedMainMonsters
	{
		get { return _selectedMainMonsters; }
	}
	
	/// <summary>
	/// Sub formation, filled from party slots 3 to 5 in Init; index i pairs with main index i.
	/// </summary>
	private Monster[] _selectedSubMonsters = new Monster[3];
	public Monster[] SelectedSubMonsters
	{
		get { return _selectedSubMonsters; }
	}

	/// <summary>
	/// Registers the join reply handler before any request can be sent, then wires both popup
	/// buttons to their click handlers.
	/// </summary>
	private void Start()
	{
		// Proud Net delegate function에서 필요한 delegate 등록
		NetworkManager.Instance.JoinBattleDel  =  joinBattleDelegate;
     	UIEventListener.Get(btnPopupBattle).onClick = onClickBtnPopupBattle;
     	UIEventListener.Get(btnPopupClose).onClick=onClickBtnPopupClose;
	}

		
	private void Update()
	{
		
	}


	/// <summary>
	/// Tutorial entry to the battle button. It does nothing outside tutorial mode and passes a null
	/// sender, which onClickBtnPopupBattle never reads.
	/// </summary>
	public void onClickBtnPopupBattleTutorial()
	{
		if(TutorialManager.Instance.getIsTutorialMode())
		{
			onClickBtnPopupBattle(null);
		}
	}
	 
	/// <summary>
	/// Closes the current popup and queues the token shop in its place.
	/// </summary>
	private void OnClickYesBuyToken()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.AddpopupShopToken(null);
		PWManager.Instance.pwm.executePopupSequence();
	}
	/// <summary>
	/// Quick recovery needs at least 10 tokens, the same count formatted into the prompt in
	/// onClickBtnPopupBattle. With enough tokens it sends regeneration for the first recovering
	/// party slot only, or shows a notice if none is still recovering. Without enough tokens it
	/// opens the purchase dialog.
	/// </summary>
	private void OnClickYesQuickRecoverByUsingToken()
	{
		
		PWManager.Instance.pwm.clearToppestPopup();
		
		if(UserManager.Instance.userInfo.Token >= 10)
		{
			int recoveringMonsterClientSlot = getExistRecoveringMonster();
			
			if(recoveringMonsterClientSlot == -1)
			{
				PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810544));
				PWManager.Instance.pwm.executePopupSequence();
				return;
			}
			PWManager.Instance.pwm.LabMainScript().sendMonsterRegeneration(UserManager.Instance.getPartySlotMonsterInfo(recoveringMonsterClientSlot));
		}
		else
		{
			DlgRoot.Instance.ShowTokenPurchaseDlg2(810006); 
		}
	}
	
	private void onClickBtnPopupBattle(GameObject go)
	{
		// Any party slot still regenerating blocks the battle and offers quick recovery instead.
		// getExistRecoveringMonster returns -1 when no slot is regenerating, so this test passes
		// only for slots 0 to 5.
		if(getExistRecoveringMonster() > -1 && getExistRecoveringMonster() < 6)
		{
			PWManager.Instance.pwm.AddPopupCommon(false, string.Format(TextTableManager.Instance.getText(810455), 10), OnClickYesQuickRecoverByUsingToken);
			PWManager.Instance.pwm.executePopupSequence();
			return;
		}
		
		// UserInfo 의 BP와 누르고 있는 티어의 입장 비용을 비교.
 		TowerInfo currentFloor = transform.parent.GetComponent<PopupMonsterSelect>().selectedTowerFloorInfo;      	
     	// The entry cost comes from the floor chosen in the parent PopupMonsterSelect. The reply
     	// handler also has a separate NotEnoughBattlePoint case.
     	if(UserManager.Instance.userInfo.Bp >= currentFloor.BPCost)
      	{
			Dictionary< System.Guid, byte > partySlotMonstersIDX_monsterClientSlot = new Dictionary<System.Guid, byte>();
			
			for(int i = 0; i < 6; i++)
			{
				Monster targetMon;
				
				targetMon = UserManager.Instance.getPartySlotMonsterInfo(i);
				if(targetMon == null)
				{
					continue;
				}
				
				// Maps each filled slot's MonsterIDX to its slot index; Dictionary.Add throws if
				// two slots hold the same MonsterIDX.
				partySlotMonstersIDX_monsterClientSlot.Add(targetMon.MonsterIDX, (byte)i);
			}
			
			
			
			// 서버에 전투시작 메시지 전송			
			PWManager.Instance.pwm.TowerMainScript().saveTowerYPos();
			// The tower scroll position is saved just before the request, and the reply arrives
			// later in joinBattleDelegate. friendInfo must already be set by Init, or reading
			// AccountIDX throws.
			NetworkManager.Instance.GetProxy().JoinBattle(HostID.HostID_Server, 
			Nettention.Proud.RmiContext.SecureReliableSend, UserManager.Instance.accountID, 
			friendInfo.AccountIDX, 
			currentFloor.TowerID, 
			(short)currentFloor.Floor
			);     		
     	}
     	else
     	{    
     		// Queues the not-enough-BP popup and runs the sequence only when something is queued.
     		PWManager.Instance.pwm.AddpopupBattlePoint(PopupBattlePoint.Type.NotEnough);
				if(PWManager.Instance.pwm.popupSequenceList.Count > 0)
				{
					PWManager.Instance.pwm.executePopupSequence();
				}
			}
	}
	
	/// <summary>
	/// Returns the first party slot, 0 to 5, whose monster has RegenTime above zero, skipping empty
	/// slots, or -1 when none does.
	/// </summary>
	private int getExistRecoveringMonster()
	{
		for(int i = 0; i < 6; i++)
		{
			if(UserManager.Instance.getPartySlotMonsterInfo(i) != null && 
					  UserManager.Instance.getPartySlotMonsterInfo(i).RegenTime > 0)
			{
				return i;
			}
		}
		return -1;
	}

	private void onClickBtnPopupClose(GameObject go)
	{
		// Restores the original background in a coroutine and only then tears the popup down, so
		// the panel stays until the background is back.
		base.StartCoroutine(PWManager.Instance.pwm.setOriginalBackGround(()=>{_onClickBtnPopupClose();}));
	}
	/// <summary>
	/// Clears the friend buff and battleSelectedFriendInfo so no friend selection is left behind
	/// once the popup closes.
	/// </summary>
	private void _onClickBtnPopupClose()
	{
		// 가지고 있는 친구의 버프 스킬을 지운다.
		BattleBuffManager.Instance.clearFriendBuffSkill();
		UserManager.Instance.battleSelectedFriendInfo = null;
      	PWManager.Instance.pwm.clearToppestPopup();
	}

	/// <summary>
	/// Must run before the battle button is used. Each SelectMonster_Slot.Init writes its friend
	/// bonus into the parent popup's shown arrays through out parameters. The formation bonus list
	/// built from both formations drives the summary label and whether the formation info button is
	/// shown.
	/// </summary>
	public void Init(Friend fr, TowerInfo tInfo)
	{	
		PopupMonsterSelect tempPopup = gameObject.transform.parent.gameObject.GetComponent<PopupMonsterSelect>();
		
		listBattleFriendList.Init(fr, false);
		
		enemyMonsterInfo.Init(tInfo);
		tempPopup.madeStrFriendFormationInfo = listBattleFriendList.getFriendLeaderBonusString(fr);
		txtFriendStatBonus.text = TextTableManager.Instance.getText(810593);
		// Friend stats are shown at a tenth using integer division, so ATK 255 displays as +25.
		txtFriendStatAtt.text = string.Format("+{0}", fr.ATK/10);
		txtFriendStatDef.text = string.Format("+{0}", fr.DEF/10);
		txtFriendStatHp.text = string.Format("+{0}", fr.HP/10);
		
		SelectedMainMonsters[0] = UserManager.Instance.getPartySlotMonsterInfo(0);
		SelectedMainMonsters[1] = UserManager.Instance.getPartySlotMonsterInfo(1);
		SelectedMainMonsters[2] = UserManager.Instance.getPartySlotMonsterInfo(2);
		
		SelectedSubMonsters[0] = UserManager.Instance.getPartySlotMonsterInfo(3);
		SelectedSubMonsters[1] = UserManager.Instance.getPartySlotMonsterInfo(4);
		SelectedSubMonsters[2] = UserManager.Instance.getPartySlotMonsterInfo(5);

		for (int i=0; i<3; i++)
		{
			// A sub slot is hidden when either its main or its sub monster is missing. The Init
			// call below still runs on it.
			if (SelectedMainMonsters[i] == null || SelectedSubMonsters[i] == null)
			{
				subMonsterSlots[i].gameObject.SetActive(false);
			}
		}
		
		for(int i = 0 ; i < 3;i++)
		{
			selectMonsterSlots[i].Init(UserManager.Instance.getPartySlotMonsterInfo(i), i, fr, out tempPopup.shownAtkArray[i], out tempPopup.shownDefArray[i], out tempPopup.shownHPArray[i]);
			subMonsterSlots[i].Init(UserManager.Instance.getPartySlotMonsterInfo(i + 3));
		}


		popupMonsterSelect = tempPopup;

		txtFormationInfo.text = string.Empty;
		List<formationBonus> ret = FormationBonusFactoryManager.Instance.setFormationBonusList2(SelectedMainMonsters, SelectedSubMonsters);
		
		setTxtFormationInfo(ret);
		FormationBonusManager.Instance.setFormationBonusDetailInfo(ret);
		// The formation info button appears only for a non-empty bonus list; a null or empty list
		// hides it.
		if(ret != null && ret.Count > 0)
		{
			if(tempPopup != null)
			{
				tempPopup.btnFormationInfo.SetActive(true);
			}
		}
		else
		{
			if(tempPopup != null)
			{
				tempPopup.btnFormationInfo.SetActive(false);
			}
		}
		 
		checkLeaderBonus();

		txtBattlePoint.text = tInfo.BPCost.ToString();

		txtFloorNumber.text = tInfo.Floor.ToString ();

		int towerNameId = 0;
		// Event type -1 marks a regular tower, which is named from towerDict; other towers take
		// nameID from the event table. When neither lookup finds the TowerID, text id 0 is used.
		if (TowerInfoManager.Instance.GetTowerEventType(tInfo.TowerID) == -1)
		{
			if (TowerInfoManager.Instance.towerDict.ContainsKey(tInfo.TowerID))
			{
				towerNameId = TowerInfoManager.Instance.towerDict[tInfo.TowerID];
			}
		}
		else
		{
			if (EventManager.Instance.eventTableDict.ContainsKey(tInfo.TowerID))
			{
				towerNameId = EventManager.Instance.eventTableDict[tInfo.TowerID].nameID;
			}
		}
		txtTowerName.text = TextTableManager.Instance.getText(towerNameId);
		
		friendInfo = fr;
		
		//다국어 데이터 적용부	
		lblFormation.text = string.Format( TextTableManager.Instance.getText(810324));									// 편성
		lblBattleStartBtn.text = string.Format(TextTableManager.Instance.getText(810496));								// 전투 개시 버튼 text
		lblFriendMonster.text = string.Format(TextTableManager.Instance.getText(810494));								// 지원 몬스터


	}	


	/// <summary>
	/// Joins the names of bonuses with USEFLAG set, separated by slashes. Active bonuses A and B
	/// give A/B, and none gives an empty label. A null list also clears the label.
	/// </summary>
	public void setTxtFormationInfo(List<formationBonus> fbList)
	{
		string strTemp = string.Empty;
		
		if (fbList == null)
		{
			txtFormationInfo.text = string.Empty;
			return;
		}
		
		foreach(formationBonus fb in fbList)
		{
			if(fb.USEFLAG)
			{
				if(strTemp == string.Empty)
				{
					strTemp = new StringBuilder().AppendFormat("{0}", TextTableManager.Instance.getText(FormationBonusManager.Instance[fb.formationID].NameID)).ToString();
				}
				else
				{
					strTemp = new StringBuilder().AppendFormat("{0}/{1}", strTemp, TextTableManager.Instance.getText(FormationBonusManager.Instance[fb.formationID].NameID)).ToString();
				}
			}
		}
		
		txtFormationInfo.text = strTemp;
	}
	
	/// <summary>
	/// Counts the filled main slots, giving a result from 0 to 3.
	/// </summary>
	public int notNullCountSelectedMainMonster()
	{
		int retCount = 0;
		foreach(Monster men in SelectedMainMonsters)
		{
			if(men != null)
			{
				retCount++;
			}
		}
		return retCount;
	}
	
	
	/// <summary>
	/// The leader is main slot 0. Its LeaderSkill is looked up in the skill table, and that skill's
	/// description text fills the leader bonus template. With no leader the label is cleared.
	/// </summary>
	private void checkLeaderBonus()
	{
		if(SelectedMainMonsters[0] != null)
		{
			int n_leaderSkillId = SelectedMainMonsters[0].LeaderSkill;
			int n_skillInfoId = SkillTableManager.Instance[n_leaderSkillId].DescriptionID;
			
			string temp = TextTableManager.Instance.getText(n_skillInfoId);
			 
			txtLeaderBonus.text = new StringBuilder().AppendFormat(TextTableManager.Instance.getText(810511), temp).ToString();
		}

		else
		{
			txtLeaderBonus.text = string.Empty;
		}
	}

	/// <summary>
	/// Callback of the boss cutscene popup; it starts the battle with the tower list saved by the
	/// reply handler.
	/// </summary>
	void OnFinishedPopupCutsceneBoss()
	{
		StartBattle(selectedTower,friendInfo);
	}

	/// <summary>
	/// Hands the tower list and the friendInfo field to PWManager to begin the battle.
	/// </summary>
	void StartBattle(List<Tower> tower, Friend friend)
	{
		PWManager.Instance.pwm.StartBattle(tower,friendInfo);
	}	

	//참여 전투 메시지 
	public bool joinBattleDelegate( HostID remote , RmiContext rmiContext , short error , User user , List<Tower> tower )
	{
		// Handles the server reply to JoinBattle, with one case per known error code. Unlisted
		// codes do nothing, and the method returns true in every case.
		switch ((errorType)error) 
		{
		case errorType.NoError:			
			// 유저의 정보를 받아 저장 
			UserManager.Instance.userInfo = user;
			// The server sends remaining seconds, and adding them to the local clock gives
			// absolute refill times. For example, EnergySecond 90 puts LastTime 90 seconds from
			// now.
			System.DateTime currentTime = System.DateTime.Now;
			UserManager.Instance.userInfo.LastTime = currentTime + TimeSpan.FromSeconds(UserManager.Instance.userInfo.EnergySecond);
			UserManager.Instance.userInfo.LastBpTime = currentTime + TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);
			UserManager.Instance.battleSelectedFriendInfo = friendInfo;  
			PWManager.Instance.pwm.TowerMainScript().setSelectedMonsterHP();
			
			// The last entry in the tower list decides the tower and floor, so the list must not
			// be empty.
			int n_towerId = tower[tower.Count-1].TowerID;
			int n_floor = tower[tower.Count-1].Floor;
			
			// 티어의 마지막 층 일 경우 선택한 티어의 정보와 주요 몬스터의 정보를 Popup으로 보여준다.
			if(TowerInfoManager.Instance.GetTowerEventType(n_towerId) == -1 &&
				TowerInfoManager.Instance.isLastFloorInCurrentTower(n_towerId, n_floor, false))
			{
				// Saved so the cutscene callback can start the battle later.
				selectedTower = tower;
				PopupCutsceneBoss popup = PWManager.Instance.pwm.AddpopupCutsceneBoss(n_towerId);
				popup.del = this.OnFinishedPopupCutsceneBoss;
				popup.isDownSized = true;
				PWManager.Instance.pwm.executePopupSequence();
			}
			else
			{
				StartBattle(tower, friendInfo);
			}

			// BpSecond is copied from the reply again before the BP timer is refreshed.
			UserManager.Instance.userInfo.BpSecond = user.BpSecond;
			
			PWManager.Instance.pwm.TowerMainScript().setRefreshBPTime();

			// popupMonsterSelect was captured in Init.
			popupMonsterSelect.gameObject.SetActive(false);
			break;				
		case errorType.FloorCantEnter:	
			// A refused floor closes the top popup and resets the tower view before showing the
			// notice.
			PWManager.Instance.pwm.clearToppestPopup();	
			
			PWManager.Instance.pwm.TowerMain.GetComponent<towerMain>().setTower(1000, -1, true);
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810051));
			PWManager.Instance.pwm.executePopupSequence();
			break;
		case errorType.NotEnoughBattlePoint:		
			// The BP prompt calls UpdateBP when confirmed.
			PWManager.Instance.pwm.AddPopupCommon(true, TextTableManager.Instance.getText(810016), UpdateBP);
		
			break;
		case errorType.TowerChallengeLimit:			
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810441));
			if (PWManager.Instance.pwm.popupSequenceList.Count > 0)
			{
				PWManager.Instance.pwm.executePopupSequence();
			}
			break;		
		case errorType.FriendCooltimeNotFinished:		
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810325));
			if (PWManager.Instance.pwm.popupSequenceList.Count > 0)
			{
				PWManager.Instance.pwm.executePopupSequence();
			}
			break;		
		default:			
			
			break;
  		};
  		return true;
	}
	
	
	/// <summary>
	/// Closes every popup and asks the server for the account's current BP.
	/// </summary>
	void UpdateBP()
	{					
		PWManager.Instance.pwm.clearAllPopup();
		NetworkManager.Instance.GetProxy().UpdateBp(HostID.HostID_Server,RmiContext.ReliableSend,UserManager.Instance.accountID);
	}			
	
}
