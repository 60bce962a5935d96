/*
 * Shows a quest dialog in three modes, accepting, following or completing a quest, with a
 * character panel that slides and fades in and out. Init fills the text, objectives and rewards,
 * sets the buttons and registers this popup's reply handlers on the shared NetworkManager; Next
 * pages through the text before the action buttons appear. Accept, complete and abandon send a
 * request and wait for the matching reply, which updates UserManager and closes the popup. Every
 * close goes through the fade-out, whose finish calls the close delegate with the stored results
 * or, without one, moves to the next queued popup.
 */
using UnityEngine;
using Nettention.Proud;
using P31RestKit;
using UnityEngine.SocialPlatforms;

public class PopupQuestProcess : popupGameObject
{
		// Prefb
		[SerializeField]
		private UIImageButton btnDlgClose;
		[SerializeField]
		private UIImageButton btnNext;
		[SerializeField]
		private UIImageButton btnAccept;
		[SerializeField]
		private UIImageButton btnProcess;
		[SerializeField]
		private UIImageButton btnAbandon;
		[SerializeField]
		private UIImageButton btnComplete;
		[SerializeField]
		private UILabel labelQuestName;
		[SerializeField]
		private UILabel labelQuestText;
		[SerializeField]
		private UILabel labelQuestTextObject;
		[SerializeField]
		private UILabel labelRewardExp;
		[SerializeField]
		private UILabel labelRewards;

		//---------------------
		[SerializeField]
		private Transform transformTianaQuestProcessDest;
		[SerializeField]
		private Transform transformTianaQuestProcessStart;
		[SerializeField]
		private Transform transformTianaQuestCompleteDest;
		[SerializeField]
		private Transform transformTianaQuestCompleteStart;
		/// <summary>
		/// Init picks the start and destination for the current type; the fade-out moves the panel
		/// back to the start.
		/// </summary>
		private Transform transformActualDest;
		private Transform transformActualStart;

		[SerializeField]
		private GameObject prefPanelTianaQuestProcess;
		[SerializeField]
		private GameObject prefPanelTianaQuestComplete;

		[SerializeField]
		UILabel lblAbandonBtntxt;
		[SerializeField]
		UILabel lblAcceptBtntxt ; 
		[SerializeField]
		UILabel lblCompleteBtntxt;
		[SerializeField]
		UILabel lblNextBtntxt;
		[SerializeField]
		UILabel lblProcessBtntxt ;
		//-----------------------


		private PanelTianaBody panelTianaBody;

		private int questID;
		private int textID;
		/// <summary>
		/// The page of quest text now shown, counted from 0 up to textStepMax - 1 while paging.
		/// </summary>
		private int textStepCur;
		private int textStepMax;

		/// <summary>
		/// Eye and mouth sprite names handed to the character panel; the process pair is used for
		/// both Accept and Process.
		/// </summary>
		public static readonly string[] questProcessEyes =
	{
			"tiana_quest_process_eyes_00", "tiana_quest_process_eyes_01", "tiana_quest_process_eyes_02"
	};
		public static readonly string[] questProcessMouth = {
		"tiana_quest_process_mouth_00", "tiana_quest_process_mouth_01", "tiana_quest_process_mouth_02"
	};
		public static readonly string[] questCompleteEyes = {
		"tiana_quest_complete_eyes_00", "tiana_quest_complete_eyes_01", "tiana_quest_complete_eyes_02"
	};
		public static readonly string[] questCompleteMouth = {
		"tiana_quest_complete_mouth_00", "tiana_quest_complete_mouth_01", "tiana_quest_complete_mouth_02"
	};
		//---------------------------
		public enum Type : int {
			Accept = 0,
			Process,
			Complete
		}

		/// <summary>
		/// Receives the results kept from a quest-end reply. For any other close they keep their
		/// defaults, so isComplete is false and the exp, token and counts are zero.
		/// </summary>
		public delegate void OnClosePopupQuestProcess(bool isComplete, long exp, int token, Consume consume, int consumeCount, bool isLevelUp, int[] gem, System.Guid popupGUID);
		
		private OnClosePopupQuestProcess del;

		private Type type;
		private bool isComplete_ = false;
		private long exp_ = 0L;
		private int token_ = 0;
		private Consume consume_;
		private int consumeCount_ = 0;
		private bool isLevelUp_ = false;

		/// <summary>
		/// Passed on to SetQuestProperty when the start reply arrives.
		/// </summary>
		private bool isCallFromPopupQuestList;
		/// <summary>
		/// Set by a button press and cleared only by an abandon reply or a declined abandon, so after any other action
		/// every further press is ignored until the popup is gone.
		/// </summary>
		private bool buttonPressWaitFlag = false;

	public const float PopupQuestProcess_FADEINTIME = 0.4f;
	public const float PopupQuestProcess_FADEOUTTIME = 0.4f;

	public void Init(Type type, int questID, OnClosePopupQuestProcess del, bool _isCallFromPopupQuestList) {
		// The popup stays inactive while it is being filled and is switched on at the end of Init.
		gameObject.SetActive(false);
	
		// A fresh ID identifies this popup to the delegate and to popupNext.
		popupGUID = System.Guid.NewGuid();	// popupGameObject
		playStartEndAnimation = false;	// 큐라이브러리에서 작동하는 모달 윈도우 트랜지션 비활성화

		this.del = del;
		this.isCallFromPopupQuestList = _isCallFromPopupQuestList;
		// The quest at startQuestID gets no close button, so it can only be left through its
		// action buttons.
		if (questID == QuestManager.Instance.startQuestID) {
			btnDlgClose.gameObject.SetActive(false);
		}

		UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
		UIEventListener.Get(btnNext.gameObject).onClick = OnClickBtnNext;
		UIEventListener.Get(btnAccept.gameObject).onClick = OnClickBtnAccept;
		UIEventListener.Get(btnProcess.gameObject).onClick = OnClickBtnProcess;
		UIEventListener.Get(btnAbandon.gameObject).onClick = OnClickBtnAbandon;
		UIEventListener.Get(btnComplete.gameObject).onClick = OnClickBtnComplete;
		
		// These handlers replace whatever the shared NetworkManager held before, so the popup that
		// called Init last receives the quest replies.
		NetworkManager.Instance.SetQuestStartDel = SetQuestStartDelegate;
		NetworkManager.Instance.SetQuestEndDel = SetQuestEndDelegate;
		NetworkManager.Instance.QuestAbandonDel = QuestAbandonDelegate;

		this.questID = questID;
		// The quest must already be in UserManager's quest list.
		QuestManager.Quest quest = UserManager.Instance.quests[questID];

		// Accept and Process show the process text, and Complete shows the completion text.
		textID = quest.info.textIDProcess;	// 퀘스트 수락
		if (type == Type.Complete) {
			textID = quest.info.textIDComplete;
		}

		this.type = type;
		textStepCur = 0;
		textStepMax = QuestManager.Instance.getQuestTextCount(textID);

		labelQuestText.text = QuestManager.Instance.getQuestText(textID, 0);
		labelQuestName.text = TextTableManager.Instance.getText(quest.info.nameID);
		labelRewardExp.text = quest.info.rewExp.ToString();

		// A single page needs no paging, so the action buttons appear at once.
		if (textStepMax == 1) {
			ChangeButtonsNext();
		}

		// category indexes spriteCaptions directly, so it must lie within that array.
		spriteCaptions[(int)quest.info.category].gameObject.SetActive(true); // 퀘스트 종류 단어 팝업 켬

		if (type == Type.Accept || type == Type.Process) {
			GameObject objpopuptianaBody;		// 팝업창 바디
			// The character panel is created as a child, placed at the start point and kept fully
			// transparent until OnActualPopupAppear fades it in.
			objpopuptianaBody = NGUITools.AddChild(base.gameObject, prefPanelTianaQuestProcess);
			objpopuptianaBody.transform.position = transformTianaQuestProcessStart.position;
			panelTianaBody = objpopuptianaBody.GetComponent<PanelTianaBody>();
			panelTianaBody.SetTianaTexture(PopupTianaRoom.TianaPos.TIANA_PROCESS, true);
			panelTianaBody.gameObject.GetComponent<UIPanel>().alpha = 0;
			panelTianaBody.setSprite(questProcessEyes, questProcessMouth);

			transformActualDest = transformTianaQuestProcessDest;
			transformActualStart = transformTianaQuestProcessStart;
		} else if (type == Type.Complete) {
			GameObject objpopupTianaBody;		// 팝업창 바디
			objpopupTianaBody = NGUITools.AddChild(base.gameObject, prefPanelTianaQuestComplete);
			objpopupTianaBody.transform.position = transformTianaQuestCompleteStart.position;
			panelTianaBody = objpopupTianaBody.GetComponent<PanelTianaBody>();
			panelTianaBody.SetTianaTexture(PopupTianaRoom.TianaPos.TIANA_COMPLETE, true);
			panelTianaBody.gameObject.GetComponent<UIPanel>().alpha = 0;
			panelTianaBody.setSprite(questCompleteEyes, questCompleteMouth);

			transformActualDest = transformTianaQuestCompleteDest;
			transformActualStart = transformTianaQuestCompleteStart;
		}

		
	        // Builds the objective text with one line per objective, each with its progress capped
	        // at the target.
	        string tempstr = string.Empty;

            
		if(quest.info.objItemID != 0 && ItemTableManager.Instance.itemInfoDict.ContainsKey(quest.info.objItemID)){							
			string tempitemname = TextTableManager.Instance.getText(ItemTableManager.Instance[quest.info.objItemID].ItemNameID);

			tempstr += string.Format(TextTableManager.Instance.getText(810436), tempitemname, quest.info.objItemCount);
			// Progress is capped at the target: 7 items held against a target of 5 reads 5/5.
			tempstr += string.Format(" {0}/{1}", Mathf.Min(quest.itemCount, quest.info.objItemCount), quest.info.objItemCount);
                           
		}
        if (quest.info.objTower != 0 && TowerInfoManager.Instance.towerDict.ContainsKey(quest.info.objTower))
        {
            int _clearCount = Mathf.Min(quest.towerClearCount, quest.info.objClearCount);
            // Negative counts are flags, handled after the cap: -2 shows as 0 and -1 as done, so
            // -1 against a target of 5 reads 5/5.
            if (_clearCount == -2) {
                _clearCount = 0;
            } else if (_clearCount == -1) {
                _clearCount = quest.info.objClearCount;
            }
            if (tempstr != string.Empty) {
                tempstr += "\n";
            }
			string temptower = TextTableManager.Instance.getText(TowerInfoManager.Instance.towerDict[quest.info.objTower]);
			
			tempstr += string.Format(TextTableManager.Instance.getText(810435), temptower, quest.info.objFloor, quest.info.objClearCount);
			tempstr += string.Format(" {0}/{1}", _clearCount, quest.info.objClearCount);
		}
		// Each nonzero coin slot adds a line that asks for one coin. Holding 3 of that coin still
		// reads 1/1, and a coin missing from the monster table gets an empty name.
		for (int i = 0; i < QuestManager.MaxObjMonsterCoin; i++)
		{
			int monsterCoinID = quest.info.objMonsterCoinIDs[i];

			if (monsterCoinID != 0)
			{	
				if (tempstr != string.Empty)
				{
					tempstr += "\n";
				}
									
				string tempname = string.Empty;			
				if (MonsterInfoManager.Instance.monsterInfoDict.ContainsKey(monsterCoinID))
				{
					tempname = TextTableManager.Instance.getText(MonsterInfoManager.Instance[monsterCoinID].MonNameTextID);
				}
		
				int tempcount = 0;

				if (UserManager.Instance.coins.ContainsKey(monsterCoinID))
				{
					tempcount = UserManager.Instance.coins[monsterCoinID].Count;					
				}

				tempstr += string.Format(TextTableManager.Instance.getText(810434), tempname, 1);
				tempstr += string.Format(" {0}/{1}", Mathf.Min(tempcount, 1), 1);
				
			}

			// The button captions are set inside the loop, so each pass writes the same texts.
			lblAbandonBtntxt.text = string.Format(TextTableManager.Instance.getText(810505));
			lblAcceptBtntxt.text = string.Format(TextTableManager.Instance.getText(810506));
			lblCompleteBtntxt.text = string.Format(TextTableManager.Instance.getText(810507));
			lblNextBtntxt.text = string.Format(TextTableManager.Instance.getText(810508));
			lblProcessBtntxt.text = string.Format(TextTableManager.Instance.getText(810509));
		}

		labelQuestTextObject.text = tempstr;

		// Gem rewards take over the reward area. When any of the five gem amounts is nonzero, only
		// the gem blocks are shown. Otherwise a text list of coin, item and token rewards is shown
		// and the gem blocks are hidden.
		bool isGemCheck = true;
        for (int i = 0; i < 5; ++i) {
            if(0 != quest.info.rewGem[i]) {
                isGemCheck = false;
                break;
            }
        }
		if ( isGemCheck ) {
			// isFirst1 puts ", " between entries but not before the first one.
			bool isFirst1 = true;
			string temprews = string.Empty;
						
			if(0 != quest.info.rewMonsterCoinID) {

				string wardmon1 = string.Empty;
				if(isFirst1) {
					isFirst1 = false;
				} else {
					temprews += ", ";
				}
				
				if (MonsterInfoManager.Instance.monsterInfoDict.ContainsKey(quest.info.rewMonsterCoinID))
				{
					wardmon1 = TextTableManager.Instance.getText(MonsterInfoManager.Instance[quest.info.rewMonsterCoinID].MonNameTextID);
				}
				
				temprews += string.Format(TextTableManager.Instance.getText(810622), wardmon1, quest.info.rewMonsterCount);
				
			}
			
			if (0 != quest.info.rewItemID) {
				if (isFirst1) {
					isFirst1 = false;
				} else {
					temprews += ", ";
				}
				// The reward name is looked up in the item table, then in the material table, and
				// otherwise rewItemID itself is used as a text ID.
				if(ItemTableManager.Instance.itemInfoDict.ContainsKey(quest.info.rewItemID) )
				{
					temprews += string.Format(TextTableManager.Instance.getText(810623),
					                               TextTableManager.Instance.getText(ItemTableManager.Instance.itemInfoDict[quest.info.rewItemID].ItemNameID),
					                               quest.info.rewItemCount);
				}
				else if(MaterialManager.Instance.materialInfoDict.ContainsKey(quest.info.rewItemID))
				{
					temprews += string.Format(TextTableManager.Instance.getText(810623),
					                               TextTableManager.Instance.getText(MaterialManager.Instance.materialInfoDict[quest.info.rewItemID].NameID),
					                               quest.info.rewItemCount);
				}
				else
				{
					temprews += string.Format(TextTableManager.Instance.getText(810623),
					                               TextTableManager.Instance.getText(quest.info.rewItemID),
					                               quest.info.rewItemCount);
				}
			}

			if (0 != quest.info.rewToken) {
				if (isFirst1) {
					isFirst1 = false;
				} else {
					temprews += ", ";
				}
				temprews += string.Format(TextTableManager.Instance.getText(810624), 
					quest.info.rewToken);
			}
			labelRewards.text = temprews;
			
			for(int i=0;i<5;i++)
				rewardBlock[i].SetActive(false);
			
		}
		else{
			labelRewards.gameObject.SetActive(false);
			for(int i=0;i<5;i++) {
				lblRewardGem[i].text = string.Format("x{0}", quest.info.rewGem[i]);
			}
		}

		gameObject.SetActive(true);
	}		
	
	private void Update()
	{		
	}

		/// <summary>
		/// Plays the quest sound and slides and fades the character panel to its destination over
		/// 0.4 seconds.
		/// </summary>
		public override void OnActualPopupAppear() {
			SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.QuestStartEnd);

			TweenAlpha.Begin(panelTianaBody.gameObject, PopupQuestProcess_FADEINTIME, 1);
			TweenPosition.Begin(panelTianaBody.gameObject, PopupQuestProcess_FADEINTIME, transformActualDest.localPosition);
		}

		/// <summary>
		/// Every close path here ends in this fade-out. When the alpha tween finishes, it calls
		/// OnFinishedTianaDisappear by name on this object, so that method must keep its name.
		/// </summary>
		private void CloseQuestProcessPopup() {
			TweenAlpha ta = TweenAlpha.Begin(panelTianaBody.gameObject, PopupQuestProcess_FADEOUTTIME, 0);
			ta.eventReceiver = base.gameObject;
			ta.callWhenFinished = "OnFinishedTianaDisappear"; 

			TweenPosition.Begin(panelTianaBody.gameObject, PopupQuestProcess_FADEOUTTIME, transformActualStart.localPosition);
		}

		/// <summary>
		/// Runs after the fade-out; the result fields hold what a quest-end reply set, or their
		/// defaults.
		/// </summary>
		void OnFinishedTianaDisappear() {
			if (del != null) {
				del(isComplete_, exp_, token_, consume_, consumeCount_, isLevelUp_, gem_, popupGUID);
			} else { 
				PWManager.Instance.pwm.popupNext(popupGUID);
			}
		}
	
	[SerializeField]
	private UISprite[] spriteCaptions = new UISprite[4];
	[SerializeField]
	private GameObject[] rewardBlock = new GameObject[5]; 
	[SerializeField]
	private UILabel[] lblRewardGem = new UILabel[5];
	
	
	/// <summary>
	/// Gem rewards copied from the quest when it is completed and passed to the delegate.
	/// </summary>
	private int[] gem_=new int[5];
	
	/// <summary>
	/// Replaces Next with the action buttons for the current type; under Process, Abandon appears
	/// only for quests whose category is not 0.
	/// </summary>
	private void ChangeButtonsNext()
	{
		btnNext.gameObject.SetActive(false);

		if (type == Type.Accept)
			btnAccept.gameObject.SetActive(true);
		else if (type == Type.Process)
		{
			btnProcess.gameObject.SetActive(true);

			QuestManager.Quest quest = UserManager.Instance.quests[questID];

			if (quest.info.category != 0)
				btnAbandon.gameObject.SetActive(true);
		}
		else if (type == Type.Complete)
		{
			btnComplete.gameObject.SetActive(true);
			btnAbandon.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Handles the reply to an accept request. On success the property and quest state are updated;
	/// either way the quest indicator is refreshed and the popup closes.
	/// </summary>
	private bool SetQuestStartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, 
	                                   short error, Property property)
	{ 
		if (error == 0) 
		{
			UserManager.Instance.SetProperty(property);

			if (UserManager.Instance.quests.ContainsKey(property.PropertyID)) {
				UserManager.Instance.quests[property.PropertyID].SetQuestProperty(property.Value, isCallFromPopupQuestList);
			}

		} else {
			// 서버 오류! 
		}

		PWManager.Instance.pwm.TowerMainScript().RefreshQuestIndicator();

		CloseQuestProcessPopup();
		return true;
	}

	private bool SetQuestEndDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, 
	                                 short error, bool levelUp, User user, Consume consume, Property property, 
	                                 System.Collections.Generic.Dictionary<int, Consume> lvlupReward)
	{
		if (error == 0) 
		{
			UserManager.Instance.SetProperty(property);

			if (UserManager.Instance.quests.ContainsKey(property.PropertyID) ) 
			{
				UserManager.Instance.quests[property.PropertyID].CompleteQuest();
			}

			// Gains are measured against the old user info, so they must be computed before
			// userInfo is replaced below; 1500 exp after against 1200 before gives 300.
			long exp = user.Exp - UserManager.Instance.userInfo.Exp;
			int token = 0;
			
			// Only a consume of type 30 yields a token gain, measured against the current token
			// count.
			if (consume.Type == 30)
				token = consume.Count - UserManager.Instance.userInfo.Token;
			
			for(int i=0;i<5;i++)
			{
				// Reads the quest again by PropertyID, so it must still be in the list at this
				// point.
				gem_[i] = (short)UserManager.Instance.quests[property.PropertyID].info.rewGem[i];
				
	        }
	        
		
			// SetConsume also runs before userInfo is replaced, and its return value is passed on
			// as the consume count.
			int consumeCount = UserManager.Instance.SetConsume(consume, false);
			UserManager.Instance.userInfo = user;

			// LastTime 받아온 값에 LastTime 시간 차를 더해준다.
			// BP도 동일하게 처리
			System.DateTime tempcurDT = System.DateTime.Now;
			
			UserManager.Instance.userInfo.LastTime = tempcurDT + System.TimeSpan.FromSeconds(UserManager.Instance.userInfo.EnergySecond);
			UserManager.Instance.userInfo.LastBpTime = tempcurDT + System.TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);
			
			DlgRoot.Instance.UpdatePlayerBPPanel();
			DlgRoot.Instance.UpdatePlayerStatus();
			UserManager.Instance.CheckQuestAvailable(false);
			DlgRoot.Instance.UpdatePlayerPotionPanel();

			// These results are only stored here and handed over when the fade-out finishes.
			isComplete_ = true;
			exp_ = exp;
			token_ = token;
			consume_ = consume;
			consumeCount_ = consumeCount;
			isLevelUp_ = levelUp;

			PWManager.Instance.pwm.TowerMainScript().RefreshQuestIndicator();
			CloseQuestProcessPopup();
			
			SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.Success);			
		} 
		else 
		{
			// 서버 오류! 
			PWManager.Instance.pwm.TowerMainScript().RefreshQuestIndicator();
			// On an error the popup still closes, with default results.
			CloseQuestProcessPopup();
		}
		return true;
	}

	private bool QuestAbandonDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, 
	                                  short error, Property property)
	{
		// An abandon reply releases the button lock whether it succeeds or not; on success the
		// quest is removed from the list.
		buttonPressWaitFlag = false;
		if (error == 0) 
		{
			if (UserManager.Instance.quests.ContainsKey(property.PropertyID) )
				UserManager.Instance.quests.Remove(property.PropertyID);
		}

		PWManager.Instance.pwm.TowerMainScript().RefreshQuestIndicator();
		CloseQuestProcessPopup();
		return true;
	}
	
	private void OnClickBtnDlgClose(GameObject go)
	{
		if (buttonPressWaitFlag) {
			return;
		}
		buttonPressWaitFlag = true;

		CloseQuestProcessPopup();
	}
	
	private void OnClickBtnNext(GameObject go)
	{
		if (buttonPressWaitFlag) {
			return;
		}

		// Example with three pages: the first press shows page 1, and the second shows page 2 and
		// swaps in the action buttons.
		textStepCur++;
		if (textStepCur < textStepMax)
		{
			labelQuestText.text = QuestManager.Instance.getQuestText(textID, textStepCur);
		}

		if (textStepCur >= textStepMax - 1)
		{
			ChangeButtonsNext();
		}
	}

	private void OnClickBtnAccept(GameObject go)
	{
		if (buttonPressWaitFlag) {
			return;
		}
		buttonPressWaitFlag = true;

		// The popup stays open until SetQuestStartDelegate handles the reply.
		NetworkManager.Instance.GetProxy().SetQuestStart(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, questID);
	}
	
	private void OnClickBtnProcess(GameObject go)
	{
		if (buttonPressWaitFlag) {
			return;
		}
		buttonPressWaitFlag = true;

		// Process sends nothing; it only refreshes the indicator and closes the popup.
		PWManager.Instance.pwm.TowerMainScript().RefreshQuestIndicator();
		CloseQuestProcessPopup();
	}
	
	void OnClickBtnAbandon(GameObject go)
	{
		if (buttonPressWaitFlag) {
			return;
		}
		buttonPressWaitFlag = true;

		// Asks for confirmation in a common popup and runs the popup queue if anything is waiting
		// in it.
		PWManager.Instance.pwm.AddPopupCommon(false, TextTableManager.Instance.getText(810528), OnDlgAbandonWithYes, OnDlgAbandonWithNo);
		if (PWManager.Instance.pwm.popupSequenceList.Count > 0) {
			PWManager.Instance.pwm.executePopupSequence();
		}
	}

	private void OnDlgAbandonWithNo()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		buttonPressWaitFlag = false;
	}

	void OnDlgAbandonWithYes()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		// The lock stays set until QuestAbandonDelegate handles the reply.
		NetworkManager.Instance.GetProxy().QuestAbandon(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, questID);
	}

	private void OnClickBtnComplete(GameObject go)
	{
		if (buttonPressWaitFlag) {
			return;
		}
		
		buttonPressWaitFlag = true;

		// The popup stays open until SetQuestEndDelegate handles the reply.
		NetworkManager.Instance.GetProxy().SetQuestEnd(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, questID);
	}
}
