/*
 * Drives the raid popup: it fills a raid's monster, parts, timer, rank and player panels from
 * server data, then turns button clicks into server requests and server replies back into panel
 * changes and queued popups. Init must run first, because it registers this popup's reply handlers
 * with NetworkManager and builds the raid state that every later handler reads and updates.
 * Clicking a part leads to GetPartInfoDelegate, and clicking attack leads to
 * AttackRaidPartDelegate. After an attack reply, Update uses two 1.5-second timers to re-enable
 * the attack button and to show the popups queued after the hit. Closing restores the previous
 * background music and reports Close to the owner's delegate.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Context = Nettention.Proud.Context;
using ErrorInfo = Nettention.Proud.ErrorInfo;
using HostID = Nettention.Proud.HostID;
using HostType = Nettention.Proud.HostType;
using Proud = Nettention.Proud;
using ProudC = Nettention.Proud.ProudNetClient;
using Quantize = Nettention.Proud.Quantize;
using RmiContext = Nettention.Proud.RmiContext;
using Vector = Nettention.Proud.Vector;

public class PopupRaid : popupGameObject
{
	[SerializeField]
	private UILabel labelMonsterName = null;

	[SerializeField]
	private UILabel labelRemainTime = null;

	[SerializeField]
	private UILabel labelRaidCompleted = null;
	
	[SerializeField]
	private UILabel labelPlayerLevel = null;

	[SerializeField]
	private UILabel labelPlayerExp = null;

	[SerializeField]
	private UITexture textureTowerIn = null;
	
	[SerializeField]
	private UITexture textureMonster = null;

	[SerializeField]
	private TextureBattleMonster textureBattleMonster = null;

	[SerializeField]
	private UIRaidPart[] uiRaidPart = null;

	[SerializeField]
	private UISprite[] spritesCaption = new UISprite[3];

	[SerializeField]
	private UIImageButton buttonClose = null;

	[SerializeField]
	private UIImageButton buttonLog = null;
	
	[SerializeField]
	private UIImageButton buttonRewardInfo = null;

	[SerializeField]
	private UIImageButton buttonAttack = null;

	[SerializeField]
	private UIImageButton buttonRanking = null;

	[SerializeField]
	private UIRaidParts uiRaidParts = null;

	[SerializeField]
	private UIRaidFriends uiRaidFriends = null;

	[SerializeField]
	private UIRaidTargetPart uiRaidTargetPart = null;

	[SerializeField]
	public UIRaidAttackCommand uiRaidAttackCommand = null;

	[SerializeField]
	private UIRaidAttackResult uiRaidAttackResult = null;

	[SerializeField]
	private GameObject prefPanelDlgSimpleText = null;

	[SerializeField]
	private GameObject prefPanelDlgRaidLog = null;

	[SerializeField]
	private GameObject prefPanelDlgRaidReward = null;

	[SerializeField]
	private UILabel labelFreeAttack = null;

	[SerializeField]
	private GameObject ObjRemainTime = null;

	[SerializeField]
	private GameObject objCurrentRank = null;

	[SerializeField]
	private UILabel lblCurrentRank = null;

	[SerializeField]
	private UILabel txtCurrentRankPercent = null;

	[SerializeField]
	private UILabel lblBtnOut = null;

	[SerializeField]
	private UILabel lblExpStatic = null;

	public UILabel lblBtnAttackLabel = null;
	public UILabel lblObjectRemainTimeLblTime = null;
	public UILabel lblBtnInfoLabel = null;
	public UILabel lblBtnLogLabel = null;
	public UILabel lblBtnCloseLabel = null;
	public UILabel lblExpStaticLabel = null;

	[SerializeField]
	private UILabel lblPersonAlert = null;
	

	/// <summary>
	/// Local raid state built in Init; part HP here is the cached value that part clicks check
	/// before asking the server.
	/// </summary>
	private RaidManager.Raid raid;
	/// <summary>
	/// Accumulates frame time so Update can count the raid timer down once per whole second.
	/// </summary>
	private float deltaSum = 0;
	/// <summary>
	/// Attack-button re-enable timer; -1 means idle, and 0 starts it after each attack reply.
	/// </summary>
	private float deltaSum2 = -1.0f;
	/// <summary>
	/// After-hit popup timer; -1 means idle, and while it runs, attack clicks are ignored.
	/// </summary>
	private float deltaSum3 = -1.0f;

	/// <summary>
	/// When true, the start label is shown and is hidden again on the first part selection; it is
	/// cleared for non-NORMAL raids and for finished raids.
	/// </summary>
	private bool raidStartText = true;
	/// <summary>
	/// Set true by an attack reply so the button may be re-enabled once, either by the Update timer
	/// or by the next part-info reply; set false once that happens or when an attack is sent.
	/// </summary>
	private bool buttonAttackIsEnabled = true;

	/// <summary>
	/// Messages queued by an attack reply, shown by Update once the hit delay ends.
	/// </summary>
	private System.Collections.ArrayList popupMessagesAfterHit;
	private YesBtnClicked popupDelegateAfterHit;
	private bool isPopupLevelUpAfterHit;

	private PopupWindowManager.PopupDelegate del = null;
	private SoundManager.BGM prevBgm;

	/// <summary>
	/// True while the current non-NORMAL raid part costs no BP, which lets the attack skip the BP
	/// check; any attack reply clears it.
	/// </summary>
	private bool freeAttackFlag = false;

	/// <summary>
	/// Rank percentile in hundredths, so 1234 displays as 12.34; a negative value means there is no
	/// rank.
	/// </summary>
	private short totalRankPercent;	// ptg
	private int myPos;				// pos
	private int totalUserCount;		// totalUser

	RaidList raidList;

	public PopupRaid ()
	{

	}

	/// <summary>
	/// Label texts, click handlers and network reply handlers are set before the raid data is
	/// loaded. The loop wires exactly four part buttons, so uiRaidPart needs at least four entries.
	/// Any exception from InitRaidInfo is caught here and setup continues with whatever fields were
	/// already filled.
	/// </summary>
	public void Init(RaidList raidList, byte phase, List<Parts> raidParts, PopupWindowManager.PopupDelegate del, short totalRankPercent_, int pos_, int totalUser_)
	{
		this.del = del;

		lblBtnAttackLabel.text = TextTableManager.Instance.getText( 810537 );
		lblObjectRemainTimeLblTime.text = TextTableManager.Instance.getText( 810535 );
		lblBtnInfoLabel.text = TextTableManager.Instance.getText( 810536 );
		lblBtnLogLabel.text = TextTableManager.Instance.getText( 810098 );
		lblBtnCloseLabel.text = TextTableManager.Instance.getText( 810669 );
		lblExpStaticLabel.text = TextTableManager.Instance.getText( 810538 );
		
		SetPlayerStatus();

		UIEventListener.Get(buttonClose.gameObject).onClick = OnClickBtnDlgClose;
		UIEventListener.Get(buttonLog.gameObject).onClick = OnClickBtnLog;
		UIEventListener.Get(buttonAttack.gameObject).onClick = OnClickBtnAttack;
		UIEventListener.Get(buttonRewardInfo.gameObject).onClick = OnClickBtnRewardInfo;
		UIEventListener.Get(buttonRanking.gameObject).onClick = OnClickBtnRanking;

		for(int i = 0; i < 4; i++)
		{
			UIEventListener.Get(uiRaidPart[i].gameObject).onClick = OnClickBtnPart;
		}

		NetworkManager.Instance.GetPartInfoDel = this.GetPartInfoDelegate;
		NetworkManager.Instance.AttackRaidPartDel = this.AttackRaidPartDelegate;
		NetworkManager.Instance.GetRaidLogDel = this.GetRaidLogDelegate;
		NetworkManager.Instance.GetRaidRankingDel = this.GetRaidRankingDelegate;
		
		// The raid object must exist before InitRaidInfo, which writes its info, phase, time, type
		// and part HP.
		raid = new RaidManager.Raid();
		raid.raidIDX = raidList.RaidIDX;

		try
		{
			InitRaidInfo(raidList, phase, raidParts);
		}
		catch(System.Exception)
		{
		}

		if( raid.type != RaidManager.Type.NORMAL )
		{
			raidStartText = false;
			lblPersonAlert.gameObject.SetActive( true );
			lblPersonAlert.text = TextTableManager.Instance.getText( 810316 );
		}
		
		DlgRoot.Instance.popupRaidCurrent = this;
		// The current BGM is saved so both close paths can switch back to it.
		this.prevBgm = SoundManager.Instance.lastBgmNumber;
		SoundManager.Instance.PlayBGM(SoundManager.BGM.Raid);

		lblCurrentRank.text = TextTableManager.Instance.getText( 810617 );
		totalRankPercent = totalRankPercent_;
		myPos = pos_;
		totalUserCount = totalUser_;

		// With more than 100 users, the rank is shown as a percentile, e.g. 537 becomes "5.37";
		// otherwise it is shown as the position, and position 0 gets the same text as no rank.
		if( totalRankPercent < 0 )
		{
			txtCurrentRankPercent.text = TextTableManager.Instance.getText( 810042 );
		}
		else
		{
			if( totalUserCount > 100 )
			{
				txtCurrentRankPercent.text = string.Format( TextTableManager.Instance.getText( 810131 ), string.Format( "{0}.{1:D2}", totalRankPercent / 100, totalRankPercent % 100 ) );
			}
			else
			{
				if( myPos == 0 )
				{
					txtCurrentRankPercent.text = TextTableManager.Instance.getText( 810042 );
				}
				else
				{
					txtCurrentRankPercent.text = string.Format( TextTableManager.Instance.getText( 810131 ), myPos );
				}
			}
		}

		lblBtnOut.text = TextTableManager.Instance.getText( 810669 );
		lblExpStatic.text = TextTableManager.Instance.getText( 810538 );

		if( raidStartText )
		{
			labelRaidCompleted.gameObject.SetActive(true);
			labelRaidCompleted.text = TextTableManager.Instance.getText( 810046 );
			raidStartText = true;
		}
		
		int monNo = 1000;
		AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(
			textureTowerIn, string.Format("{0}_towerin", monNo),
			string.Format("Tower/Towerin/{0}_towerin", monNo), null);

		EffectManager.Instance.LoadEffectsByBattle(null, null);
	}

	/// <summary>
	/// Shows experience gained inside the current level. For example, at level 3 with total Exp
	/// 500, and 300 accumulated through level 2, it shows 200 against level 3's required exp. Both
	/// levels must be present in levelInfoDict.
	/// </summary>
	private void SetPlayerStatus()
	{
		int currentLevel = UserManager.Instance.userInfo.Lv;
		this.labelPlayerLevel.text = string.Format("Lv. {0}", currentLevel);

		long currentExp = UserManager.Instance.userInfo.Exp;
		if(currentLevel > 1)
		{
			currentExp -= LevelTableManager.Instance.levelInfoDict[currentLevel - 1].accumulatedExp;
		}

		long requiredExpForNextLevel = LevelTableManager.Instance.levelInfoDict[currentLevel].exp;
		this.labelPlayerExp.text = string.Format(TextTableManager.Instance.getText(810145), currentExp, requiredExpForNextLevel);
	}
	
	/// <summary>
	/// Nothing is assigned when the raid id is not in RaidManager's dictionary, so raid.info and
	/// the labels stay unset. A raid counts as running only when endTime is non-negative and the
	/// state is 0; any other case is drawn as finished.
	/// </summary>
	private void InitRaidInfo(RaidList _raidList, byte phase, List<Parts> raidParts)
	{
		raidList = _raidList;
		int raidId = raidList.RaidID;
		int endTime = raidList.EndTime;
		int monsterId = raidList.MonsterID;
		int grade = raidList.Grade;
		int raidType = (int)raidList.RaidType;
		int createTime = raidList.CreateTime;
		int raidState = (int)raidList.state;

		if(RaidManager.Instance.raidInfoDict.ContainsKey(raidId))
		{
			raid.info = RaidManager.Instance.raidInfoDict[raidId];

			raid.phaseCurrent = phase;
			raid.remainTime = endTime;
			raid.type = (RaidManager.Type)raidType;
			// Part numbers are used directly as indexes into partsHP.
			foreach(Parts parts in raidParts)
			{
				int partId = (int)parts.PartNo;
				raid.partsHP[(int)partId] = parts.HP;
			}

			labelMonsterName.text = TextTableManager.Instance.getText(MonsterInfoManager.Instance[monsterId].MonNameTextID);

			string filename = string.Format("{0}_{1}", monsterId.ToString(), grade.ToString());
			string bundleName =
				string.Format("monster/{0}_{1}", monsterId.ToString(), grade.ToString());

			AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(
				textureMonster, filename, bundleName, null);

			if(raid.remainTime <= 0)
			{
				labelRemainTime.text = TextTableManager.Instance.getText(810327);
			}
			else
			{
				labelRemainTime.text = MT2.ConvertTimeToString((int)raid.remainTime);
			}

			// Raid type 0 hides the log button.
			if( raidType == 0 )
			{
				buttonLog.gameObject.SetActive( false );
			}

			// If raid is underway
			if(endTime >= 0 && raidState == 0)
			{
				// NORMAL raids show one button per part. Other types hide the part selector and
				// show a single target, taking BP from the first part, so raidParts must not be
				// empty there.
				if( raid.type == RaidManager.Type.NORMAL )
				{
					foreach(Parts parts in raidParts)
					{
						uiRaidPart[(int)parts.PartNo].Init(raidId, (int)parts.PartNo, phase, parts.HP, parts.MaxHP);
					}

					uiRaidAttackCommand.gameObject.SetActive(false);
					uiRaidTargetPart.gameObject.SetActive(false);
					uiRaidAttackResult.gameObject.SetActive(false);
				}
				else
				{
					uiRaidParts.gameObject.SetActive(false);
					uiRaidAttackCommand.gameObject.SetActive(true);
					uiRaidAttackCommand.SetBP( raidParts[0].BP );
					uiRaidTargetPart.gameObject.SetActive(true);
					uiRaidAttackResult.gameObject.SetActive(false);
					objCurrentRank.SetActive( false );
					labelFreeAttack.text = TextTableManager.Instance.getText( 810548 );
					// A first-part BP of 0 marks a free attack until the next attack reply.
					if( raidParts[0].BP == 0 )
					{
						labelFreeAttack.gameObject.SetActive( true );
						freeAttackFlag = true;
					}

					// Each call re-initialises the same target widget, so the last part in the
					// list is the one left on screen.
					foreach(Parts parts in raidParts)
					{
						uiRaidTargetPart.Init( raidId, (int)parts.PartNo, phase, parts.HP, parts.MaxHP, raid.type );
					}
				}
			}
			// If raid is finished
			else
			{
				uiRaidAttackCommand.gameObject.SetActive(false);
				uiRaidTargetPart.gameObject.SetActive(false);
				uiRaidAttackResult.gameObject.SetActive(false);

				uiRaidParts.gameObject.SetActive(false);
				ObjRemainTime.SetActive( false );
				if( raid.type == RaidManager.Type.NORMAL )
				{
				}
				else
				{
					objCurrentRank.SetActive( false );
				}
				// The closing hour comes from the creation time plus 86400 seconds for NORMAL
				// raids or 43200 for others. For example, createTime 7200 on a NORMAL raid gives
				// 93600, and 93600 / 3600 + 1 = 27.
				int endingTime = createTime;
				if( raid.type == RaidManager.Type.NORMAL )
				{
					endingTime += 86400;
				}
				else
				{
					endingTime += 43200;
				}

				int endingHour = endingTime / 3600 + 1;

				string closing = string.Format(TextTableManager.Instance.getText(810416), endingHour);

				labelRaidCompleted.gameObject.SetActive(true);
				labelRaidCompleted.text = closing;

				raidStartText = false;	// turn off text RAID MONSTER APPEARED

				// Grays the monster texture to half brightness to show the raid is over.
				textureMonster.color = new Color(128f / 255f, 128f / 255f, 128f / 255f);
			}

			for( int i =0;i<3;i++ )
			{
				spritesCaption[ i ].gameObject.SetActive( false );
			}

			// raidType indexes the three caption sprites, so only types 0 to 2 fit.
			spritesCaption[ raidType ].gameObject.SetActive( true );
		}
	}

	private void UpdateAllUIParts()
	{
		for (int i = 0; i < 4; i++)
		{

		}
	}
	
	/// <summary>
	/// Updates the button radio.
	/// Disables the pressed button
	/// </summary>
	private void UpdateButtonRadio(int PartNo)
	{
		foreach(UIRaidPart part in uiRaidPart)
		{
			if(PartNo == part.partID)
			{
				part.setPressed(true);
				part.gameObject.GetComponent<UIImageButton>().isEnabled = false;
			}
			else
			{
				part.setPressed(false);
				part.gameObject.GetComponent<UIImageButton>().isEnabled = true;
			}
		}

		if( raidStartText )
		{
			labelRaidCompleted.gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// The countdown subtracts one second and keeps the remainder in deltaSum, so slow frames do
	/// not lose time. It stops ticking once remainTime drops below zero, and the expired text stays
	/// on the label.
	/// </summary>
	void Update()
	{
		if( raid != null && raid.remainTime >= 0 )
		{
			deltaSum += Time.deltaTime;
			if(deltaSum > 1.0f)
			{
				deltaSum--;
				raid.remainTime--;
				if(raid.remainTime >= 0)
				{
					labelRemainTime.text = MT2.ConvertTimeToString((int)raid.remainTime);
				}
				else
				{
					labelRemainTime.text = TextTableManager.Instance.getText(810327);
				}
			}
		}
		// Re-enables attack 1.5 seconds after an attack reply, but only if buttonAttackIsEnabled
		// has not already been used by a part-info reply.
		if(deltaSum2 != -1.0f)
		{
			deltaSum2 += Time.deltaTime;
			
			if(deltaSum2 > 1.5f && buttonAttackIsEnabled)
			{
				deltaSum2 = -1.0f;
				buttonAttack.isEnabled = true;
				buttonAttackIsEnabled = false;
			}
		}
		// Timer is reset to -1 before the popups are queued, which ends the attack-click block.
		// The first message closes with the delegate chosen by the attack reply; later ones just
		// advance the popup sequence.
		if(deltaSum3 != -1.0f)
		{
			deltaSum3 += Time.deltaTime;
			if(deltaSum3 > 1.5f)
			{
				deltaSum3 = -1.0f;
				
				bool first = true;
				bool someoneShowed = false;
				foreach(string message in popupMessagesAfterHit)
				{
					if(first)
					{
						first = false;
						PWManager.Instance.pwm.AddPopupCommon(true, message, this.popupDelegateAfterHit);
					}
					else
					{
						PWManager.Instance.pwm.AddPopupCommon(true, message, OnDelReturnCommonPopupNext);
					}
					someoneShowed = true;
				}
				
				// The level-up popup is queued after the hit messages, with an extra message first
				// when the user flag is 0 and the level is 15 or 40. SetBP() with no argument then
				// refreshes BP after the level-up refill.
				if(isPopupLevelUpAfterHit)
				{
					if(UserManager.Instance.reviewFlag == 0)
					{
						if(UserManager.Instance.userInfo.Lv == 15 || UserManager.Instance.userInfo.Lv == 40)
						{
							PWManager.Instance.pwm.AddPopupCommon(false, TextTableManager.Instance.getText(810720), MT2.Instance.OnClickReviewOk);
						}
					}
					PWManager.Instance.pwm.AddPopupLevelUP(someoneShowed, UserManager.Instance.levelBeforeLevelUp, 
					                                       UserManager.Instance.maxEnergyBeforeLevelUp, UserManager.Instance.maxBpBeforeLevelUp, 
					                                       UserManager.Instance.maxFriendBeforeLevelUp);
					someoneShowed = true;
					uiRaidAttackCommand.SetBP();
				}
				
				// The sequence runs only if something was queued, so a hit with no messages and no
				// level-up shows nothing.
				if(someoneShowed)
				{
					PWManager.Instance.pwm.executePopupSequence();
				}
			}
		}
	}

	/// <summary>
	/// Turns the server's zero-based rank into a reward rank: -1 becomes 101, and other values add
	/// one and cap at 100, so 0 gives 1 and 150 gives 100. Non-zero errors show nothing.
	/// </summary>
	private bool GetRaidRankingDelegate( HostID remote, RmiContext rmiContext, short error, short rank )
	{
		// error = 0 : 성공
		if( error == 0 )
		{
			if( rank == -1 )
			{
				rank = 101;
			}
			else
			{
				rank += 1;
				if( rank > 100 )
				{
					rank = 100;
				}
			}
			ShowDlgReward( rank );
		}
		else
		{

		}
		
		return true;
	}

	/// <summary>
	/// Reply to a part click. It stores the part's HP first, so later clicks use the fresh value.
	/// </summary>
	private bool GetPartInfoDelegate(HostID remote, RmiContext rmiContext, short error, Parts part, List<string> friends)
	{
		// error = 0 : 성공
		if(error == 0)
		{
			raid.partsHP[(int)part.PartNo] = part.HP;

			// 선택한 파츠가 살아있는 상황이면
			if( part.HP > 0)
			{
				uiRaidAttackCommand.gameObject.SetActive(true);
				uiRaidAttackCommand.SetBP( part.BP );
				uiRaidTargetPart.gameObject.SetActive(true);
				uiRaidAttackResult.gameObject.SetActive(false);

				// The attack button comes back here only if the last attack reply has not yet
				// re-enabled it.
				uiRaidTargetPart.Init(raid.info.raidID, part.PartNo, raid.phaseCurrent, part.HP, part.MaxHP, raid.type );

				if(buttonAttackIsEnabled)
				{
					buttonAttack.isEnabled = true;
					buttonAttackIsEnabled = false;
				}

				UpdateButtonRadio(part.PartNo);

				// The selected part swaps the monster image to "monsterId_partNo", replacing the
				// "monsterId_grade" image set in InitRaidInfo.
				string fileName = string.Format("{0}_{1}",
					raidList.MonsterID.ToString(),
					part.PartNo.ToString());
				string bundleName = 
					string.Format("monster/{0}_{1}", raidList.MonsterID.ToString(), part.PartNo.ToString());

				AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(
					textureMonster, fileName, bundleName, null);
			}
			// 선택한 파츠가 죽어있는 상황이면
			else
			{
				int partNameId = raid.info.GetPartInfo(raid.phaseCurrent, part.PartNo).nameID;
				PWManager.Instance.pwm.AddPopupCommon(true, 
				                                      string.Format(TextTableManager.Instance.getText(810135), TextTableManager.Instance.getText(partNameId)), 
				                                      OnDelReturnCommonPopupDlgGoesOn);
				PWManager.Instance.pwm.executePopupSequence();

				uiRaidAttackCommand.gameObject.SetActive(true);
				uiRaidAttackCommand.SetBP( part.BP );
				uiRaidTargetPart.gameObject.SetActive(true);
				uiRaidAttackResult.gameObject.SetActive(false);
				uiRaidTargetPart.Init(raid.info.raidID, part.PartNo, raid.phaseCurrent, part.HP, part.MaxHP, raid.type);
				
				// A dead part still shows its target panel, but attack stays disabled and every
				// part button is released.
				buttonAttackIsEnabled = false;
				buttonAttack.isEnabled = false;
				UpdateButtonRadio(-1);
			}
		}
		else
		{
		}
		
		return true;
	}
	
	/// <summary>
	/// Stores what Update shows once the 1.5-second hit delay ends, and starts that delay and the
	/// monster hit animation.
	/// </summary>
	private void PlayAttackEffect(System.Collections.ArrayList popupMessagesAfterHit, bool isLevelUp,
	                              YesBtnClicked popupDelegateAfterHit)
	{
		this.deltaSum3 = 0.0f;
		this.popupMessagesAfterHit = popupMessagesAfterHit;
		this.popupDelegateAfterHit = popupDelegateAfterHit;
		this.isPopupLevelUpAfterHit = isLevelUp;
		textureBattleMonster.Hit();
	}

	/// <summary>
	/// Reply to an attack. The part HP, free-attack flag and rank are updated for every error code,
	/// not only on success. The first-attack message is added only for NORMAL raids, and only on
	/// success.
	/// </summary>
	private bool AttackRaidPartDelegate(HostID remote, RmiContext rmiContext, short error, bool isLevelup, User user, int damage, int exp, Parts part, byte raidState, Dictionary<int, Consume> lvlupReward, byte isFirstAttack , short ptg, int pos, int totalUser )
	{
		raid.partsHP[(int)part.PartNo] = part.HP;
		labelFreeAttack.gameObject.SetActive( false );
		this.freeAttackFlag = false;

		bool isFirstRaidAttack = false;
		if( isFirstAttack != 0 && raid.type == RaidManager.Type.NORMAL )
		{
			isFirstRaidAttack = true;
		}
		System.Collections.ArrayList popupMessagesAfterHit = new System.Collections.ArrayList();

		this.buttonAttackIsEnabled = true;
		
		// error = 0 : 성공
		if(error == 0)
		{
			// The server's user object replaces the local one. Energy and BP refill times are then
			// rebuilt from now plus the remaining seconds the server sent.
			UserManager.Instance.userInfo = user;
		
			DateTime now = DateTime.Now;
			UserManager.Instance.userInfo.LastTime = now + TimeSpan.FromSeconds(UserManager.Instance.userInfo.EnergySecond);
			UserManager.Instance.userInfo.LastBpTime = now + TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);

			if(isLevelup)
			{
				UserManager.Instance.userInfo.Bp = UserManager.Instance.userInfo.MaxBp;
			}
						
			PWManager.Instance.pwm.TowerMainScript().setRefreshBPTime();
			
			DlgRoot.Instance.UpdatePlayerBPPanel();
			DlgRoot.Instance.UpdatePlayerStatus();
			
			// 사용된 BP만큼 업데이트 시켜줌
			uiRaidAttackCommand.SetBP( part.BP );
			
			// raidState 1 queues the result messages with OnDelReturnCommonPopup as the first
			// popup's handler, so dismissing it closes the raid panel. The other branches keep the
			// panel open.
			if(raidState == 1)
			{
				uiRaidAttackResult.gameObject.SetActive(true);
				uiRaidAttackResult.SetInfoPlayEffect(damage, exp);
				
				uiRaidTargetPart.SetHP(part.HP);
				if( isFirstRaidAttack )
				{
					popupMessagesAfterHit.Add(TextTableManager.Instance.getText(810697));
					DlgRoot.Instance.lm.SetNewMark(NewManager.NewType.Present, true);
				}
				popupMessagesAfterHit.Add(TextTableManager.Instance.getText(810134));
				
				PlayAttackEffect(popupMessagesAfterHit, isLevelup, OnDelReturnCommonPopup);
				
				UpdateButtonRadio(-1);
			}
			else if( part.HP > 0)
			{
				uiRaidAttackResult.gameObject.SetActive(true);
				uiRaidAttackResult.SetInfoPlayEffect(damage, exp);
				
				uiRaidTargetPart.SetHP(part.HP);
				uiRaidPart[(int)part.PartNo].SetHP(part.HP);
				if( isFirstRaidAttack )
				{
					popupMessagesAfterHit.Add(TextTableManager.Instance.getText(810697));
					DlgRoot.Instance.lm.SetNewMark(NewManager.NewType.Present, true);
				}
				PlayAttackEffect(popupMessagesAfterHit, isLevelup, OnDelReturnCommonPopupDlgGoesOn);
			}
			else if( part.HP <= 0)
			{			
				int partNameId = raid.info.GetPartInfo(raid.phaseCurrent, part.PartNo).nameID;
				
				if( isFirstRaidAttack )
				{
					popupMessagesAfterHit.Add(TextTableManager.Instance.getText(810697));
					DlgRoot.Instance.lm.SetNewMark(NewManager.NewType.Present, true);
				}
				popupMessagesAfterHit.Add(string.Format(TextTableManager.Instance.getText(810415), TextTableManager.Instance.getText(partNameId)));
				PlayAttackEffect(popupMessagesAfterHit, isLevelup, OnDelReturnCommonPopupDlgGoesOn);
				
				uiRaidAttackCommand.gameObject.SetActive(false);
				uiRaidTargetPart.gameObject.SetActive(false);
				uiRaidAttackResult.gameObject.SetActive(false);
				
				uiRaidPart[(int)part.PartNo].SetHP(part.HP);
				
				UpdateButtonRadio(-1);
			}



			EffectManager.Instance.ShowRaidAttackEffect();
			
			// A raid rank rate of zero or less is replaced with 99.
			if(UserManager.Instance.currentRaidRankRate <= 0 )
			{
				UserManager.Instance.currentRaidRankRate = 99;
			}
		}
		else if(error == -2301)
		{
			// 전투진행 중인상황
			if(raidState == 0)
			{
				int partNameId = raid.info.GetPartInfo(raid.phaseCurrent, part.PartNo).nameID;
				PWManager.Instance.pwm.AddPopupCommon(true, 
				                                      string.Format(TextTableManager.Instance.getText(810135), TextTableManager.Instance.getText(partNameId)), 
				                                      OnDelReturnCommonPopupDlgGoesOn);
				PWManager.Instance.pwm.executePopupSequence();

				uiRaidAttackCommand.gameObject.SetActive(false);
				uiRaidTargetPart.gameObject.SetActive(false);
				uiRaidAttackResult.gameObject.SetActive(false);
				
				uiRaidPart[(int)part.PartNo].SetHP(part.HP);
				UpdateButtonRadio(-1);
			}
			// 전투완료된 상황
			else
			{
				PWManager.Instance.pwm.AddPopupCommon(true, TextTableManager.Instance.getText(810416), OnDelReturnCommonPopup);
				PWManager.Instance.pwm.executePopupSequence();
			}
		}
		else if(error == -2106)
		{
			NetworkManager.Instance.GetProxy().UpdateBp(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
			PWManager.Instance.pwm.AddPopupCommon(true, TextTableManager.Instance.getText(810011), OnDelReturnCommonPopupDlgGoesOn);
			PWManager.Instance.pwm.executePopupSequence();
		}
		else if(error == -2302)
		{
			PWManager.Instance.pwm.AddPopupCommon(true, TextTableManager.Instance.getText(810416), OnDelReturnCommonPopup);
			PWManager.Instance.pwm.executePopupSequence();
		}
		else if( error == -2401 )
		{
			PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText( 810011 ) );
			PWManager.Instance.pwm.executePopupSequence();
		}
		else{
		}
		// Unlike Init, a negative percentile here shows the rank text with 0 instead of the
		// no-rank text.
		totalRankPercent = ptg;
		myPos = pos;
		totalUserCount = totalUser;

		if( totalRankPercent < 0 )
		{
			txtCurrentRankPercent.text = string.Format( TextTableManager.Instance.getText( 810131 ), 0 );
		}
		else
		{
			if( totalUserCount > 100 )
			{
				txtCurrentRankPercent.text = string.Format( TextTableManager.Instance.getText( 810131 ), string.Format( "{0}.{1:D2}", totalRankPercent / 100, totalRankPercent % 100 ) );
			}
			else
			{
				txtCurrentRankPercent.text = string.Format( TextTableManager.Instance.getText( 810131 ), myPos );
			}
		}

		SetPlayerStatus();
		// Starts the 1.5-second timer that re-enables the attack button in Update.
		deltaSum2 = 0.0f;

		return true;
	}
	
	/// <summary>
	/// Opens the log popup for the part currently in the target panel; errors show nothing.
	/// </summary>
	private bool GetRaidLogDelegate(HostID remote, RmiContext rmiContext, short error, string log)
	{
		// error = 0 : 성공
		if(error == 0)
		{
			PWManager.Instance.pwm.AddpopupRaidLog(raid, uiRaidTargetPart.partID, log);
			PWManager.Instance.pwm.executePopupSequence();
		}
		else
		{
		}
		return true;
		
	}

	/// <summary>
	/// Handler for popups that end the raid view. It drops the top popup, unregisters this popup as
	/// current, restores the saved BGM and reports Close to the owner.
	/// </summary>
	private void OnDelReturnCommonPopup()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		
		DlgRoot.Instance.popupRaidCurrent = null;
		SoundManager.Instance.PlayBGM(this.prevBgm);

		if(del != null)
			del(0, PopupWindowManager.PopupReturnValue.Close);
	}
	
	/// <summary>
	/// Handler for popups after which the raid view stays open; it only drops the top popup.
	/// </summary>
	private void OnDelReturnCommonPopupDlgGoesOn()
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
	
	private void OnDelReturnCommonPopupNext()
	{
		PWManager.Instance.pwm.popupNext(this.popupGUID);
	}

	#region Button Callback
	/// <summary>
	/// Same close steps as OnDelReturnCommonPopup, but effects are released and no popup is
	/// cleared.
	/// </summary>
	private void OnClickBtnDlgClose(GameObject go)
	{
		EffectManager.Instance.ReleaseEffects();
		DlgRoot.Instance.popupRaidCurrent = null;
		SoundManager.Instance.PlayBGM(this.prevBgm);

		if(del != null)
		{
			del(0, PopupWindowManager.PopupReturnValue.Close);
		}
	}
	
	/// <summary>
	/// Uses the cached HP: a live part is asked of the server, and the reply goes to
	/// GetPartInfoDelegate. A dead part is handled locally, with max HP taken from the raid table
	/// for the current phase.
	/// </summary>
	private void OnClickBtnPart( GameObject go )
	{
		int partId = (int)go.GetComponent<UIRaidPart>().partID;
		long partHp = raid.partsHP[go.GetComponent<UIRaidPart>().partID];
		if(partHp > 0)
		{
			NetworkManager.Instance.GetProxy().GetPartInfo(
				HostID.HostID_Server, RmiContext.ReliableSend, raid.raidIDX, raid.info.raidID,
				raid.phaseCurrent, (byte)(partId));
		}
		else
		{
			uiRaidAttackCommand.gameObject.SetActive(false);
			uiRaidTargetPart.gameObject.SetActive(false);
			uiRaidAttackResult.gameObject.SetActive(false);

			int partNameId = raid.info.GetPartInfo(raid.phaseCurrent, partId).nameID;
			PWManager.Instance.pwm.AddPopupCommon(true, 
			                                      string.Format(TextTableManager.Instance.getText(810135), TextTableManager.Instance.getText(partNameId)), 
			                                      OnDelReturnCommonPopupDlgGoesOn);
			PWManager.Instance.pwm.executePopupSequence();

			long maxHp = raid.info.GetPartInfo(raid.phaseCurrent, partId).hp;
			uiRaidTargetPart.Init(raid.info.raidID, partId, raid.phaseCurrent, partHp, maxHp, raid.type);

			UpdateButtonRadio(-1);
		}
	}

	private void OnClickBtnLog(GameObject go)
	{
		NetworkManager.Instance.GetProxy().GetRaidLog(HostID.HostID_Server, RmiContext.ReliableSend, raid.raidIDX);
	}

	/// <summary>
	/// Turns the stored rank into a reward rank, rounding the percentile up. For example, 1234
	/// gives 13 and 1200 gives 12. No rank, and every non-NORMAL raid, passes 0.
	/// </summary>
	private void OnClickBtnRewardInfo(GameObject go)
	{
		if( raid.type == RaidManager.Type.NORMAL )
		{
			if( totalRankPercent < 0 )
			{
				ShowDlgReward( 0 );
			}
			else
			{
				if( totalUserCount > 100 )
				{
					if( totalRankPercent % 100 == 0 )
					{
						ShowDlgReward( totalRankPercent / 100 );
					}
					else
					{
						ShowDlgReward( totalRankPercent / 100 + 1 );
					}
				}
				else
				{
					ShowDlgReward( myPos );
				}
			}
		}
		else
		{
			ShowDlgReward( 0 );
		}
	}

	/// <summary>
	/// Ignored while the after-hit popups are pending. A free attack skips the BP cost check. The
	/// button is disabled until the reply arrives and the 1.5-second timer runs.
	/// </summary>
	private void OnClickBtnAttack( GameObject go )
	{
		if(deltaSum3 != -1.0f)
			return;

		int partId = uiRaidTargetPart.partID;
		int partBPCost = raid.info.GetPartInfo(raid.phaseCurrent, partId).bpCoast;

		if( freeAttackFlag || ( UserManager.Instance.userInfo.Bp >= partBPCost ) )
		{
			lblPersonAlert.gameObject.SetActive( false );
			buttonAttackIsEnabled = false;
			buttonAttack.isEnabled = false;
			NetworkManager.Instance.GetProxy().AttackRaidPart(HostID.HostID_Server, RmiContext.ReliableSend, 
			                                                  UserManager.Instance.accountID, raid.raidIDX, raid.info.raidID, 
			                                                  raid.phaseCurrent, (byte)(partId));
		}
		else
		{
			// When BP is short, the BP popup is queued instead; its close handler refreshes BP
			// from the server.
			PWManager.Instance.pwm.AddpopupBattlePoint(
				PopupBattlePoint.Type.NotEnough, OnClosePopupBPCharge
			);
			
			if(PWManager.Instance.pwm.popupSequenceList.Count > 0)
			{
				PWManager.Instance.pwm.executePopupSequence();
			}
		}
	}
	
	private void OnClosePopupBPCharge(int tag, PopupWindowManager.PopupReturnValue popupReturnValue)
	{
		uiRaidAttackCommand.SetBP(); // update from the server
	}
	
	/// <summary>
	/// Passes both reward table ids with the rank to the reward popup.
	/// </summary>
	private void ShowDlgReward( int rank )
	{
		PWManager.Instance.pwm.AddpopupRaidReward( new int[]{ raid.info.rewardTableID0, raid.info.rewardTableID1 }, rank, labelMonsterName.text, TextTableManager.Instance.getText( 810321 ) );
		PWManager.Instance.pwm.executePopupSequence();
	}

	/// <summary>
	/// Opens the world raid ranking popup for this raid.
	/// </summary>
	private void OnClickBtnRanking( GameObject go )
	{
		PWManager.Instance.pwm.AddpopupWorldRaidRanking( raid, 1, true );
		PWManager.Instance.pwm.executePopupSequence();
	}
	#endregion
}
