/*
 * Lists the player's quests for one category (normal, daily or event) as clickable rows, with step
 * filters for the normal list and a token-paid daily reset. Init stores the close callback and
 * registers both network reply handlers. For daily or event it also requests the daily quest list,
 * and the reply handler builds the rows and calls showPopupBecauseAllPacketDelegated; for normal
 * this happens at once. UpdateQuestList rebuilds every row from UserManager.Instance.quests after
 * each filter change, server reply and closed process popup, and clicking a row opens
 * PopupQuestProcess.
 */
using UnityEngine;
using System;
using System.Collections;
using PathologicalGames;
using System.Collections.Generic;
using Nettention.Proud;

public class PopupQuestList : popupGameObject {

	// Normal, Daily, Event Quest
	public enum QuestCategory : int {
		Normal = 0,
		Daily,
		Event,

		// 끝
		Max
	}

	public enum FilterType : int {
		Whole = 0,
		Available,
		Accepted,
		Completed,

		// 끝
		Max
	}

	//	================================================================================================================
	// Inspector Variables
	//	================================================================================================================
	[SerializeField] UIImageButton[] btnFilters = new UIImageButton[ (int)FilterType.Max ];

	[SerializeField] UIImageButton btnDlgClose;
	[SerializeField] UIImageButton btnInitialize;

	[SerializeField] UILabel labelReqToken;

	// https://www.assetstore.unity3d.com/kr/#!/content/11157
	// Scroll View with Clipping and Springs
	[SerializeField] UIPanel panelQuestList;
	[SerializeField] UIGrid gridQuestList;
	UnityEngine.Vector3 orgPosPanelQuestList;
	Vector4 orgClipRange; // NOTE: clipRange의 x, y는 Clipping area의 center를 의미함
	
	// 이 오브젝트를 chidren으로 갖는 gameobject
	// Resources/_GUI로부터 Instantiate
	[SerializeField] GameObject prefPanelDlgQuestProcess;
	[SerializeField] GameObject prefPanelDlgSimpleText;
	[SerializeField] GameObject prefListItemQuest;

	[SerializeField] GameObject objFilterControlls;

	[SerializeField] UILabel lblLabelQuestReset;
	[SerializeField] UILabel lblAllBtntxt ;
	[SerializeField] UILabel lblAcceptBtntxt;
	[SerializeField] UILabel lblProcessBtntxt;
	[SerializeField] UILabel lblCompleteBtntxt;


	[SerializeField] UISprite[] spriteCaptions = new UISprite[ 3 ];
	[SerializeField] UISlicedSprite[] spriteListFrames = new UISlicedSprite[ 3 ];


	//	================================================================================================================
	// Member Varaibles
	//	================================================================================================================
	// 필터 버튼 기능 선택된 저장
	FilterType filterType;

	/// <summary>
	/// In this code it receives the previous maxima in Init and the process popup's results; the
	/// rows use the quests in UserManager instead.
	/// </summary>
	QuestManager.Quest quest = new QuestManager.Quest();			// PopupQuestProcess와의 상호반응을 위해 필요
	ArrayList itemsQuestList = new ArrayList();						// ListItemQuestList들을 추가하는

	QuestCategory category;

	/// <summary>
	/// Called with tag 0 and Close when this popup closes.
	/// </summary>
	PopupWindowManager.PopupDelegate del;



	//	================================================================================================================
	// Public Member Functions
	//	================================================================================================================
	public void Init(QuestCategory category, PopupWindowManager.PopupDelegate del) {
		gameObject.SetActive(false);
		// Cleared so the popup waits for the packet step; showPopupBecauseAllPacketDelegated is
		// reached below or in GetDailyQuestListDelegate.
		isNoNeedToWaitForPacketsDelegate = false;
		this.del = del;

		// The panel's start position and clip range are saved before any row exists, so every
		// rebuild can return the scroll view to this state.
		orgPosPanelQuestList = panelQuestList.gameObject.transform.localPosition;
		orgClipRange = panelQuestList.clipRange;

		// 캡션 ON
		spriteCaptions[ (int)category ].gameObject.SetActive(true);
		// Caption and frame arrays hold three entries indexed by the QuestCategory value: Normal
		// 0, Daily 1, Event 2.
		spriteListFrames[ (int)category ].gameObject.SetActive(true);


		// 필터 ON/OFF - Normal Quest가 해당
		if (category == QuestCategory.Normal) {
			objFilterControlls.SetActive(true);
			// The reset button belongs to the daily list; the event list sets neither filters nor
			// the reset button here.
			btnInitialize.gameObject.SetActive(false);

			// 필터 초기화
			OffFilterButtonAll();
			// This highlighted tab matches filterType, whose default value is Whole.
			SetFilterButtonOn((int)FilterType.Whole);
		}
		else if (category == QuestCategory.Daily) {
			btnInitialize.gameObject.SetActive(true);
			// The price shown matches the 10-token check and the amount in OnClickBtnInitialize.
			labelReqToken.text = 10.ToString();
		}


		// 닫기
		UIEventListener.Get(btnDlgClose.gameObject).onClick			= OnClickBtnDlgClose;
		UIEventListener.Get(btnInitialize.gameObject).onClick		= OnClickBtnInitialize;


		// 필터버튼
		for (int i = 0; i < (int)FilterType.Max; ++i) {
			// All filter tabs share one handler, which tells them apart by GameObject name.
			UIEventListener.Get(btnFilters[i].gameObject).onClick = OnClickBtnFilters;
		}

		// GetDailyQuestListDelegate
		NetworkManager.Instance.GetDailyQuestListDel = GetDailyQuestListDelegate;

		// Both reply handlers sit in single slots on NetworkManager, so each Init replaces the
		// handlers set before.
		NetworkManager.Instance.SetDailyQuestRefreshDel = SetDailyQuestRefreshDelegate;

		this.category = category;	
		if (category == QuestCategory.Daily || category == QuestCategory.Event) {
			// Daily and event share this request; GetDailyQuestListDelegate fills both sets.
			NetworkManager.Instance.GetProxy().GetDailyQuestList( HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID );
		}
		else {
			// quest 보여주기
			UpdateQuestList();
			showPopupBecauseAllPacketDelegated();
		}

		// refreshMaxes
		quest.prevMaxEnergy = UserManager.Instance.userInfo.MaxEnergy;
		// Current energy, BP and friend maxima are stored on the member quest before any quest is
		// finished from this list.
		quest.prevMaxBp = UserManager.Instance.userInfo.MaxBp;
		quest.prevMaxFriend = UserManager.Instance.userInfo.MaxFriend;

		// 텍스트 
		lblLabelQuestReset.text = string.Format(TextTableManager.Instance.getText( 810092 ));
		lblAllBtntxt.text = string.Format(TextTableManager.Instance.getText( 810088 ));
		lblAcceptBtntxt.text = string.Format(TextTableManager.Instance.getText( 810089 ));
		lblProcessBtntxt.text = string.Format(TextTableManager.Instance.getText( 810090 ));
		lblCompleteBtntxt.text = string.Format(TextTableManager.Instance.getText( 810091 ));

		gameObject.SetActive(true);
	}

	private void UpdateQuestList() {
		// Old rows are destroyed and the list emptied first, so repeated calls never stack rows.
		foreach (GameObject go in itemsQuestList) {
			NGUITools.Destroy(go);
		}
		itemsQuestList.Clear();
		

		// clipRange, position을 가져와서 시작
		panelQuestList.gameObject.transform.localPosition = orgPosPanelQuestList;
		panelQuestList.clipRange = orgClipRange;


		// user가 보유중인 quests 
		// readytocomplete에 해당하는 정렬된 데이터를 보여줌
		var e = UserManager.Instance.quests.GetEnumerator();
		while (e.MoveNext()) {
			// This local quest shadows the member field of the same name inside the loop.
			QuestManager.Quest quest = e.Current.Value;
			bool pers = false;

			// 카테고리별로 일단 걸러냄
			// 필터는 노말에서만 
			if ((quest.info.category == QuestManager.QuestCategory.Main || quest.info.category == QuestManager.QuestCategory.Sub) && (category != QuestCategory.Normal)) {
				// Main and sub quests appear only in the normal list, daily ones only in the daily
				// list and event ones only in the event list; any other category goes on to the
				// step filter in every list.
				continue;
			}
			else if (quest.info.category == QuestManager.QuestCategory.Daily && category != QuestCategory.Daily) {
				continue;
			}
			else if (quest.info.category == QuestManager.QuestCategory.Event && category != QuestCategory.Event) {
				continue;
			}


			// Under Whole every quest passes except one whose step is itself Whole; each other
			// filter passes only its matching step.
			if (filterType == FilterType.Whole && quest.step != QuestManager.QuestStep.Whole) {
				pers = true;
			}
			else if (filterType == FilterType.Available && quest.step == QuestManager.QuestStep.Available) {
				pers = true;
			}
			else if (filterType == FilterType.Accepted && quest.step == QuestManager.QuestStep.Accepted) {
				pers = true;
			}
			else if (filterType == FilterType.Completed && quest.step == QuestManager.QuestStep.Completed) {
				pers = true;
			}

			if (pers) {
				// 리스트 아이템	- 모든 quest type 받아들임
				GameObject go = NGUITools.AddChild(gridQuestList.gameObject, prefListItemQuest);
				go.GetComponent<ListItemQuestList>().Init(quest);
				// The badge comes from NewManager and is then forced off for completed quests.
				go.GetComponent<ListItemQuestList>().SetNew(NewManager.Instance.IsNew(NewManager.NewType.Quest, quest.info.questID, true));
				if (quest.step == QuestManager.QuestStep.Completed) {
					go.GetComponent<ListItemQuestList>().SetNew(false);
				}

				// 나중에 필요함..
				itemsQuestList.Add(go);

				// 이벤트 처리하기
				UIEventListener.Get(go).onClick = OnClickBtnListItemQuestList;

				// sorting
				int index = 0;
				// Sort key: 0 ready to complete, 1 accepted in progress, 2 available, 3 completed
				// or any other step.
				if (quest.step == QuestManager.QuestStep.Accepted) {
					if (quest.isReadyToComplete) {
						index = 0;
					}
					else {
						index = 1;
					}
				}
				else if (quest.step == QuestManager.QuestStep.Available) {
					index = 2;
				}
				else if (quest.step == QuestManager.QuestStep.Completed) {
					index = 3;
				}


				// 이런 형식으로 name을 정합니다.
				// index_quest.info.questID789
				string str = string.Format("{0:D2}_{1}", index, quest.info.questID);
				// For example, index 1 and quest 789 give "01_789". The two-digit prefix makes
				// name order follow the key, while ids under one key compare as text, so "00_12"
				// comes before "00_9".
				go.name = str;
			}

		}
		
		// sort 시키기
		gridQuestList.repositionNow = true;
	}

	// 필터 버튼 - 재설정
	private void OffFilterButtonAll() {

		// Every tab gets the unselected sprite in all four button states.
		for (int i = 0; i < (int)FilterType.Max; ++i) {

			btnFilters[i].normalSprite = "tap_02";
			btnFilters[i].hoverSprite = "tap_02";
			btnFilters[i].pressedSprite = "tap_02";
			btnFilters[i].disabledSprite = "tap_02";
			btnFilters[i].RefreshImage();
		}
	}

	private void SetFilterButtonOn(int index) {

		btnFilters[index].normalSprite = "tap_01";
		btnFilters[index].hoverSprite = "tap_01";
		btnFilters[index].pressedSprite = "tap_01";
		btnFilters[index].disabledSprite = "tap_01";
		btnFilters[index].RefreshImage();
	}

	// 받음
	bool GetDailyQuestListDelegate(HostID remote, RmiContext rmiContext, Int16 error, Dictionary<int, Property> props) {
		// On success the daily and event sets are reset before the server properties are applied;
		// ids not in quests are skipped, and an exception from one property is swallowed so the
		// rest still apply.
		if (error == 0) {
			UserManager.Instance.InitDailyQuestWhole();
			UserManager.Instance.InitEventQuestWhole();
			
			foreach (KeyValuePair<int, Property> pair in props) {
				Property property = pair.Value;
				try {
					if (UserManager.Instance.quests.ContainsKey( property.PropertyID )) {
						UserManager.Instance.quests[property.PropertyID].SetQuestProperty( property.Value, true);
					}
				} catch (System.Exception) {
				}


			}
			

			UpdateQuestList();
			showPopupBecauseAllPacketDelegated();
		}
		else {
			// On failure the list is still rebuilt and the popup shown, with quests as they were.
			UpdateQuestList();
			showPopupBecauseAllPacketDelegated();
		}

		return true;
	}

	// 받음
	bool SetDailyQuestRefreshDelegate(HostID remote, RmiContext rmiContext, Int16 error, User user, Dictionary<int, Property> props) {
		
		
		if (error == 0) {
			// Only daily quests are reset here, not event quests, and the server's user replaces
			// the local userInfo.
			UserManager.Instance.InitDailyQuestWhole();
			
            UserManager.Instance.userInfo = user;
			DateTime nowTime = DateTime.Now;
			// Times are set relative to the reply: with an EnergySecond of 120, LastTime becomes
			// two minutes after now.
			UserManager.Instance.userInfo.LastTime = nowTime + TimeSpan.FromSeconds(UserManager.Instance.userInfo.EnergySecond);
			UserManager.Instance.userInfo.LastBpTime = nowTime + TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);
		
			
			foreach (KeyValuePair<int, Property> pair in props) {
				Property property = pair.Value;
				if (UserManager.Instance.quests.ContainsKey( property.PropertyID )) {
					UserManager.Instance.quests[property.PropertyID].SetQuestProperty( property.Value, true);
				}
			}


			UpdateQuestList();
			// Player status is redrawn because userInfo was replaced.
			DlgRoot.Instance.UpdatePlayerStatus();
		}
		else if (error == -2405) {
			// Error -2405 shows a confirm popup; any other error changes nothing.
			PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText( 810087 ));
			PWManager.Instance.pwm.executePopupSequence();
		}
		return true;
	}




	//	================================================================================================================
	// EventHandler
	//	================================================================================================================
	

	void OnClickBtnDlgClose(GameObject go) {
		if (del != null)
			del( 0, PopupWindowManager.PopupReturnValue.Close );

		// popupNext with this popup's GUID runs whether or not del is set.
		PWManager.Instance.pwm.popupNext(popupGUID);
	}


	void OnClickBtnInitialize(GameObject go) {

		// Ten tokens are needed. With enough, a confirm popup formatted with 10 calls
		// OnCloseDlgInitQuestUseToken; otherwise the token purchase dialog opens.
		if (UserManager.Instance.userInfo.Token >= 10) {
			PWManager.Instance.pwm.AddPopupCommon(false, string.Format(TextTableManager.Instance.getText(810084), 10), OnCloseDlgInitQuestUseToken, null);
			PWManager.Instance.pwm.executePopupSequence();
		}
		else {
			DlgRoot.Instance.ShowTokenPurchaseDlg2(0);
		}

		

	}




	void OnClickBtnFilters(GameObject go) {
		// The filter index is parsed from the button's name starting at its thirteenth character,
		// so the name must carry the FilterType number there, or int.Parse throws.
		FilterType type = (FilterType)int.Parse(go.name.Substring( 12 ));

		filterType = type;

		// 활성화 필터 갱신
		OffFilterButtonAll();
		SetFilterButtonOn((int)type);

		// 리스트 갱신
		UpdateQuestList();

	}


	void OnClickBtnListItemQuestList(GameObject go) {
		int id = go.GetComponent<ListItemQuestList>().questID;

		// The indexer throws if the id is no longer in UserManager.Instance.quests.
		QuestManager.Quest localQuest = UserManager.Instance.quests[id];

		// 허용
		PopupQuestProcess.Type popupType = PopupQuestProcess.Type.Accept;
		// Available maps to Accept, and Accepted maps to Process or, when ready, Complete. A
		// completed quest returns before any popup and keeps its badge, and any other step falls
		// back to Accept.
		if (localQuest.step == QuestManager.QuestStep.Available) {
			popupType = PopupQuestProcess.Type.Accept;
		}
		else if (localQuest.step == QuestManager.QuestStep.Accepted) {
			if (localQuest.isReadyToComplete == false) {
				popupType = PopupQuestProcess.Type.Process;
			}
			else {
				popupType = PopupQuestProcess.Type.Complete;
			}
		}
		else if (localQuest.step == QuestManager.QuestStep.Completed) {
			return;
		}

		PWManager.Instance.pwm.AddpopupQuestProcess(popupType, id, OnClosePopupQuestProcess, true);
		PWManager.Instance.pwm.executePopupSequence();

		// new 아이콘 끔
		go.GetComponent<ListItemQuestList>().SetNew(false);
		// The badge is cleared on the row and the quest is marked seen, so later rebuilds keep it
		// off.
		NewManager.Instance.SawNew(NewManager.NewType.Quest, (long)localQuest.info.questID);
	}


	// 팝업창으로부터 결과 취할 때까지 대기
	public void OnClosePopupQuestProcess(bool isComplete, long exp, int token, Consume consume, int consumeCount, bool isLevelUp, int[] gem, Guid popupGUID) {
		// Results go to the member quest, then the rows are rebuilt to show the new steps.
		quest.OnClosePopupQuestProcess(isComplete, exp, token, consume, consumeCount, isLevelUp, gem, popupGUID);

		UpdateQuestList();
	}



	// 사용 확인 완료... Reset!!!
	public void OnCloseDlgInitQuestUseToken() {
		// The confirm popup is cleared before a request or another popup is queued.
		PWManager.Instance.pwm.clearToppestPopup();
		

		if (UserManager.Instance.CanRefreshDailyQuest()) {
			// The reply arrives in SetDailyQuestRefreshDelegate, registered in Init.
			NetworkManager.Instance.GetProxy().SetDailyQuestRefresh( HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
		}
		else {
			// When CanRefreshDailyQuest refuses, no request is sent and a confirm popup is shown
			// instead.
			PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText( 810278 ));
			PWManager.Instance.pwm.executePopupSequence();
		}
	}


}
