/*
 * Drives the gacha popup: Init wires the buttons and the network reply handlers, shows prices and
 * balances, picks a banner and asks the server for fresh user info. A button click checks the
 * cached balance, sets resultWaitFlag and sends a single, repeat or legacy draw request, sometimes
 * after a confirmation popup. The reply handlers queue prize popups and the draw animation, deduct
 * the spent friendship points, tokens or tickets from the cached user data (clamping at zero) and
 * refresh the labels. currentGachaID and currentGachaCount carry the chosen draw from the click to
 * the confirmation callback and the reply handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;

public class PopupGacha : popupGameObject
{
	[SerializeField]
	private UILabel labelGachaText;

	[SerializeField]
	private UILabel labelCurrentFriendshipPoint;
	[SerializeField]
	private UILabel labelCurrentToken;
	[SerializeField]
	private UILabel labelReqFriendshipPoint;
	[SerializeField]
	private UILabel labelReqToken;
	[SerializeField]
	private UIImageButton buttonClose;
	[SerializeField]
	private UIImageButton buttonGachaFriendshipPoint;
	[SerializeField]
	private UIImageButton buttonGachaToken;

	[SerializeField]
	private GameObject prefPanelDlgGachaAnimation;
	[SerializeField]
	private GameObject prefPanelDlgObtainMonsterCoin;
	[SerializeField]
	private GameObject prefPanelDlgSimpleText;

	[SerializeField]
	private UILabel labelCurrentTicket;
	[SerializeField]
	private UILabel labelCurrentTicketCount;
	[SerializeField]
	private UILabel labelCurrentTicketCountStatic;
	[SerializeField]
	private UILabel lblFriendGachaBtn;
	[SerializeField]
	private UILabel lblCashGachaBtn;

	[SerializeField]
	private UILabel lblGachaText;
	[SerializeField]
	public UITexture textureBanner;

	[SerializeField]
	public UISlicedSprite eventNormalBanner;

	[SerializeField]
	public UISlider sliderMileage;
	[SerializeField]
	public UILabel labelMileageInfo;

	/// <summary>
	/// Set by the click handlers and PlayGacha; OnReturnDlgSimpleText reads it to send the draw the
	/// user just confirmed.
	/// </summary>
	private int currentGachaID;
	/// <summary>
	/// Number of draws in the pending request; the list reply handlers multiply the price by it,
	/// then reset it to 1.
	/// </summary>
	private int currentGachaCount;

	/// <summary>
	/// Its values double as the gacha IDs sent in draw requests and are compared with, and cast
	/// from, the gachaID that replies carry.
	/// </summary>
	public enum GachaType
	{
		FriendShip = 8000,
		Token = 8001,
		Ticket = 8002,
	}

	/// <summary>
	/// While true, both gacha buttons return at once, so no second request is sent from them before
	/// the current one is answered.
	/// </summary>
	private bool resultWaitFlag;

	public void Init()
	{
		if ( MT2.Instance.IOS_CHECK_REDIRECT_FLAG )
		{
			eventNormalBanner.spriteName = "gacha_event_gara";
		} 

		// Handlers are assigned with =, replacing any set by an earlier Init; the network
		// delegates below are assigned the same way.
		UIEventListener.Get(buttonClose.gameObject).onClick = OnClickBtnDlgClose;
		UIEventListener.Get(buttonGachaFriendshipPoint.gameObject).onClick = OnClickBtnDlgGachaFriendshipPoint;
		UIEventListener.Get(buttonGachaToken.gameObject).onClick = OnClickBtnDlgGachaToken;

		NetworkManager.Instance.GetGachaInfoDel = GetGachaInfoDelegate;
		NetworkManager.Instance.PlayGachaDel = PlayGachaDelegate;
		NetworkManager.Instance.PlayGacha2Del = PlayGacha2Delegate;
		NetworkManager.Instance.PlayGacha3Del = PlayGacha3Delegate;

		labelReqFriendshipPoint.text = (GlobalConst.GACHA_FRIENDSHIP_PRICE).ToString();
		labelReqToken.text = (GlobalConst.GACHA_TOKEN_PRICE).ToString();

		UpdateUserInfo();
		UpdateBannerTexture();


		// Sent only after GetGachaInfoDel is set above, so the reply can reach
		// GetGachaInfoDelegate, which refreshes the balances that UpdateUserInfo just showed from
		// the cache.
		NetworkManager.Instance.GetProxy().GetGachaInfo(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
		
		this.lblFriendGachaBtn.text = string.Format(TextTableManager.Instance.getText(810498));
		this.lblCashGachaBtn.text = string.Format(TextTableManager.Instance.getText(810499));
		
		this.lblGachaText.text = string.Format(TextTableManager.Instance.getText(810497));
		
		// The mileage caption is set only when the mileage system is on; otherwise the label keeps
		// whatever text it already had.
		if( MT2.Instance.specs.SYSTEM_GACHAMILEAGE_001)
		{
			this.labelMileageInfo.text = string.Format( TextTableManager.Instance.getText( 810053 ) );
		}
	}

	private bool GetGachaInfoDelegate(HostID remote, RmiContext rmiContext, Int16 error, User user)
	{
		// The received user replaces the cached userInfo whatever the error value.
		UserManager.Instance.userInfo = user;

		// .FP(.Token), .LastTime(.LastBpTime) - .EnergySecond(.BpSecond)
		DateTime currentTime = DateTime.Now;
		// EnergySecond and BpSecond are turned into absolute local times by adding them to the
		// current clock, e.g. EnergySecond 90 gives LastTime ninety seconds from now.
		UserManager.Instance.userInfo.LastTime =
			currentTime + TimeSpan.FromSeconds(UserManager.Instance.userInfo.EnergySecond);
		UserManager.Instance.userInfo.LastBpTime =
			currentTime + TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);

		UpdateUserInfo();

		return true;
	}

	private bool PlayGachaDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Int16 error, Consume consume, Int32 gachaID )
	{
		// ConsumeAlreadyMax is handled as a success: the prize is still shown and the price still
		// deducted, with an extra notice queued before the prize popups.
		if ( error == ErrorCode.Success || error == ErrorNotification.ConsumeAlreadyMax )
		{
			// In tutorial mode each successful draw asks the server to move the tutorial one step
			// ahead.
			if ( TutorialManager.Instance.getIsTutorialMode() )
			{
				NetworkManager.Instance.GetProxy().SetTutorialState( Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend,
					UserManager.Instance.accountID, ( short )( TutorialManager.Instance.GetCurrentTutorialPosition() + 1 ) );
			}

			if ( error == ErrorNotification.ConsumeAlreadyMax )
			{
				PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText( 810582 ) );
			}

			// packet.Type does not defines to Consumes.(Items)
			if ( consume.Type >= ConsumeType.Monster && consume.Type <= ConsumeType.MonsterEnd )
			{
				// Types from Monster to MonsterEnd inclusive get a monster coin popup for ClassID;
				// every other type gets the item popup with the whole consume.
				PWManager.Instance.pwm.AddPopupObtainMonsterCoin( consume.ClassID );
			}
			else
			{
				PWManager.Instance.pwm.AddPopupObtainItem( consume );
			}
			// The animation is queued after the prize popups, and its finish callback clears
			// resultWaitFlag, as an error reply does.
			PWManager.Instance.pwm.AddpopupGachaAnimation( consume, (GachaType)gachaID, OnFinishedGachaAnimation );
			PWManager.Instance.pwm.executePopupSequence();

			UserManager.Instance.SetConsume( consume );

			{
				if ( gachaID == (int)GachaType.FriendShip )
				{
					// Deducted from the cached value without waiting for new user info; a balance
					// that would go negative is set to 0.
					UserManager.Instance.userInfo.FP -= GlobalConst.GACHA_FRIENDSHIP_PRICE;
					if ( UserManager.Instance.userInfo.FP < 0 )
					{
						UserManager.Instance.userInfo.FP = 0;
					}
				}
				else if ( gachaID == (int)GachaType.Token )
				{
					UserManager.Instance.userInfo.Token -= GlobalConst.GACHA_TOKEN_PRICE;
					if ( UserManager.Instance.userInfo.Token < 0 )
					{
						UserManager.Instance.userInfo.Token = 0;
					}
				}
				else if ( gachaID == (int)GachaType.Ticket )
				{
					// Tickets are only reduced when the blue ticket entry exists, and its count is
					// kept at 0 or more.
					if ( UserManager.Instance.gachaTickets.ContainsKey( WingTicket.GACHA_BLUE_TICKET_ID ) )
					{
						UserManager.Instance.gachaTickets[ WingTicket.GACHA_BLUE_TICKET_ID ].Count--;
						if ( UserManager.Instance.gachaTickets[ WingTicket.GACHA_BLUE_TICKET_ID ].Count < 0 )
						{
							UserManager.Instance.gachaTickets[ WingTicket.GACHA_BLUE_TICKET_ID ].Count = 0;
						}
					}
				}
			}
			UpdateUserInfo();

            // The shared player status and potion panels are refreshed too, since the cached
            // balances just changed.
            DlgRoot.Instance.UpdatePlayerStatus();
            DlgRoot.Instance.UpdatePlayerPotionPanel();
		}
		else
		{
			// On an error no animation is queued, so the flag must be cleared here or both buttons
			// would stay locked.
			resultWaitFlag = false;
			PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText( 810018 ) );
			PWManager.Instance.pwm.executePopupSequence();
		}

		return true;
	}

	private bool PlayGacha2Delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Int16 error, List<Consume> consumeList, Int32 gachaID) 
	{
		if ( error == ErrorCode.Success || error == ErrorNotification.ConsumeAlreadyMax )
		{
			if ( TutorialManager.Instance.getIsTutorialMode() )
			{
				NetworkManager.Instance.GetProxy().SetTutorialState( Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend,
					UserManager.Instance.accountID, ( short )( TutorialManager.Instance.GetCurrentTutorialPosition() + 1 ) );
			}

			if ( error == ErrorNotification.ConsumeAlreadyMax )
			{
				PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText( 810582 ) );
			}

			for ( int i = 0; i < consumeList.Count; ++i )
			{
				Consume consume = consumeList[ i ];

				// packet.Type does not defines to Consumes.(Items)
				if ( consume.Type >= ConsumeType.Monster && consume.Type <= ConsumeType.MonsterEnd )
				{
					PWManager.Instance.pwm.AddPopupObtainMonsterCoin( consume.ClassID, 1, true );
				}
				else
				{
					PWManager.Instance.pwm.AddPopupObtainItem( consume, 1, true );
				}
			}
			// The animation shows only consumeList[0], so the list must hold at least one prize;
			// the others appear only as popups.
			PWManager.Instance.pwm.AddpopupGachaAnimation( consumeList[ 0 ], (GachaType)gachaID, OnFinishedGachaAnimation );
			PWManager.Instance.pwm.executePopupSequence();

			{
				if ( gachaID == (int)GachaType.FriendShip )
				{
					// With a price of 200 and currentGachaCount 10, 2000 is deducted in one step;
					// the product is cast to Int16, so it must fit that range.
					UserManager.Instance.userInfo.FP -= (Int16)( GlobalConst.GACHA_FRIENDSHIP_PRICE * currentGachaCount );
					if ( UserManager.Instance.userInfo.FP < 0 )
					{
						UserManager.Instance.userInfo.FP = 0;
					}
				}
				else if ( gachaID == (int)GachaType.Token )
				{
					UserManager.Instance.userInfo.Token -= (Int16)( GlobalConst.GACHA_TOKEN_PRICE * currentGachaCount );
					if ( UserManager.Instance.userInfo.Token < 0 )
					{
						UserManager.Instance.userInfo.Token = 0;
					}
				}
				else if ( gachaID == (int)GachaType.Ticket )
				{
					if ( UserManager.Instance.gachaTickets.ContainsKey( WingTicket.GACHA_BLUE_TICKET_ID ) )
					{
						// Tickets drop by the draw count, e.g. a count of 3 leaves 5 tickets at 2,
						// and a result below 0 becomes 0.
						UserManager.Instance.gachaTickets[ WingTicket.GACHA_BLUE_TICKET_ID ].Count -= currentGachaCount;
						if ( UserManager.Instance.gachaTickets[ WingTicket.GACHA_BLUE_TICKET_ID ].Count < 0 )
						{
							UserManager.Instance.gachaTickets[ WingTicket.GACHA_BLUE_TICKET_ID ].Count = 0;
						}
					}
				}
			}
			// repeatable:  add consume
			for ( int i = 0; i < consumeList.Count; ++i )
			{
				Consume consume = consumeList[ i ];
				// Every prize in the list is recorded, not just the one the animation shows.
				UserManager.Instance.SetConsume( consume );
			}
			// Reset to a single draw so the default count is 1 again once this reply is handled.
			currentGachaCount = 1;
			UpdateUserInfo();

            DlgRoot.Instance.UpdatePlayerStatus();
            DlgRoot.Instance.UpdatePlayerPotionPanel();
		}
		else
		{
			resultWaitFlag = false;
			PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText( 810018 ) );
			PWManager.Instance.pwm.executePopupSequence();
		}

		return true;
	}

	private bool PlayGacha3Delegate(	Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, 
									   Int16 error, List<Consume> consumeList, Int32 gachaID, Int32 mileage, Int32 rewardClassID, Int32 rewardCount) 
	{
		if ( error == ErrorCode.Success || error == ErrorNotification.ConsumeAlreadyMax )
		{
			if ( TutorialManager.Instance.getIsTutorialMode() )
			{
				NetworkManager.Instance.GetProxy().SetTutorialState( Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend,
					UserManager.Instance.accountID, ( short )( TutorialManager.Instance.GetCurrentTutorialPosition() + 1 ) );
			}
			
			// When mileage is on, the server's mileage value replaces the cached one, and a
			// nonzero rewardCount queues notice 810054 ahead of the ConsumeAlreadyMax notice and
			// the prizes.
			if( MT2.Instance.specs.SYSTEM_GACHAMILEAGE_001)
			{
				UserManager.Instance.SetGachaMileage( mileage );
				
				if ( rewardCount != 0 )
				{
					PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810054));
				}
			}

			if ( error == ErrorNotification.ConsumeAlreadyMax )
			{
				PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText( 810582 ) );
			}


			for ( int i = 0; i < consumeList.Count; ++i )
			{
				Consume consume = consumeList[ i ];

				// packet.Type does not defines to Consumes.(Items)
				if ( consume.Type >= ConsumeType.Monster && consume.Type <= ConsumeType.MonsterEnd )
				{
					PWManager.Instance.pwm.AddPopupObtainMonsterCoin( consume.ClassID, 1, true );
				}
				else
				{
					PWManager.Instance.pwm.AddPopupObtainItem( consume, 1, true );
				}
			}
			PWManager.Instance.pwm.AddpopupGachaAnimation( consumeList[ 0 ], (GachaType)gachaID, OnFinishedGachaAnimation );
			PWManager.Instance.pwm.executePopupSequence();

			{
				if ( gachaID == (int)GachaType.FriendShip )
				{
					UserManager.Instance.userInfo.FP -= (Int16)( GlobalConst.GACHA_FRIENDSHIP_PRICE * currentGachaCount );
					if ( UserManager.Instance.userInfo.FP < 0 )
					{
						UserManager.Instance.userInfo.FP = 0;
					}
				}
				else if ( gachaID == (int)GachaType.Token )
				{
					UserManager.Instance.userInfo.Token -= (Int16)( GlobalConst.GACHA_TOKEN_PRICE * currentGachaCount );
					if ( UserManager.Instance.userInfo.Token < 0 )
					{
						UserManager.Instance.userInfo.Token = 0;
					}
				}
				else if ( gachaID == (int)GachaType.Ticket )
				{
					if ( UserManager.Instance.gachaTickets.ContainsKey( WingTicket.GACHA_BLUE_TICKET_ID ) )
					{
						UserManager.Instance.gachaTickets[ WingTicket.GACHA_BLUE_TICKET_ID ].Count -= currentGachaCount;
						if ( UserManager.Instance.gachaTickets[ WingTicket.GACHA_BLUE_TICKET_ID ].Count < 0 )
						{
							UserManager.Instance.gachaTickets[ WingTicket.GACHA_BLUE_TICKET_ID ].Count = 0;
						}
					}
				}
			}
			// repeatable:  add consume
			for ( int i = 0; i < consumeList.Count; ++i )
			{
				Consume consume = consumeList[ i ];
				UserManager.Instance.SetConsume( consume );
			}
			currentGachaCount = 1;
			UpdateUserInfo();

            DlgRoot.Instance.UpdatePlayerStatus();
            DlgRoot.Instance.UpdatePlayerPotionPanel();
			
			// Analytics events are sent only after the local state is updated; FOX reports token
			// and friendship draws, Upsight token and ticket draws, and other combinations send
			// nothing.
			if( MT2.Instance.specs.SDK_FOX_001 )
			{
				if( gachaID == ( int )GachaType.Token )
				{
					MT2.Instance.FOXSendLtv( MT2.FOXLtvType.PlayGachaByToken );
				}
				else if( gachaID == ( int )GachaType.FriendShip )
				{
					MT2.Instance.FOXSendLtv( MT2.FOXLtvType.PlayGachaByFP );
				}
			}

			if( MT2.Instance.specs.SDK_UPSIGHT_001 )
			{
				if( gachaID == ( int )GachaType.Token )
				{
					MT2.Instance.UpsightReportCustomEvent( MT2.UpsightCustomEvent.PlayGachaByToken );
				}
				else if( gachaID == ( int )GachaType.Ticket )
				{
					MT2.Instance.UpsightReportCustomEvent( MT2.UpsightCustomEvent.PlayGachaByTicket );
				}
			}
		}
		else
		{
			resultWaitFlag = false;
			PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText( 810018 ) );
			PWManager.Instance.pwm.executePopupSequence();
		}

		return true;
	}

	/// <summary>
	/// Records the draw type and count for the reply handlers, then sends PlayGacha3 when the
	/// mileage system is on and PlayGacha2 otherwise; both carry the count.
	/// </summary>
	private void PlayGacha( GachaType gachaType, int count )
	{
		currentGachaID = (int)gachaType;
		currentGachaCount = count;

		if( MT2.Instance.specs.SYSTEM_GACHAMILEAGE_001 )
		{
			NetworkManager.Instance.GetProxy().PlayGacha3( HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, currentGachaID, count );
		}
		else
		{
			NetworkManager.Instance.GetProxy().PlayGacha2( HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, currentGachaID, count );
		}
	}


	/// <summary>
	/// Yes on the repeat prompt closes it and requests GACHA_FRIENDSHIP_REPEAT_COUNT friendship
	/// draws; No requests a single draw.
	/// </summary>
	private void OnFinishedPopupGachaRepeatYes()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		PlayGacha( GachaType.FriendShip, GlobalConst.GACHA_FRIENDSHIP_REPEAT_COUNT );
	}

	private void OnFinishedPopupGachaRepeatNo()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		PlayGacha( GachaType.FriendShip, 1 );
	}

	#region User Info Update

	/// <summary>
	/// Reads only cached UserManager data, so it reflects local deductions immediately; a missing
	/// blue ticket entry shows 0.
	/// </summary>
	private void UpdateUserInfo()
	{
		int tokenStone = UserManager.Instance.userInfo.Token;
		int friendshipPoint = UserManager.Instance.userInfo.FP;

		labelCurrentToken.text = tokenStone.ToString();
		labelCurrentFriendshipPoint.text = friendshipPoint.ToString();

		labelCurrentTicket.text = TextTableManager.Instance.getText(810343);
		int ticketCount = 0;
		if( UserManager.Instance.gachaTickets.ContainsKey( WingTicket.GACHA_BLUE_TICKET_ID ) )
		{
			ticketCount = UserManager.Instance.gachaTickets[ WingTicket.GACHA_BLUE_TICKET_ID ].Count;
		}
		labelCurrentTicketCount.text = string.Format( "{0}", ticketCount );
		labelCurrentTicketCountStatic.text = TextTableManager.Instance.getText(810378);
		
		if ( MT2.Instance.specs.SYSTEM_GACHAMILEAGE_001 )
		{
			int currentMileage = UserManager.Instance.GetGachaMileage();
			
			// Mileage is scaled by 0.01 for the slider's 0 to 1 range: 40 shows as 0.4 and 100
			// fills it.
			sliderMileage.sliderValue = currentMileage * 0.01f;
		}
	}
	#endregion

	#region Banner 광고

	/// <summary>
	/// Shows the first ad entry, in dictionary enumeration order, that is marked VALID_RANGE, has
	/// the server time within its start and end, and has BanType 3; if none matches, the banner
	/// object is hidden.
	/// </summary>
	public void UpdateBannerTexture()
	{
		bool isBanner = false;

		DateTime curST = MT2.getDateToServerTime();
		if ( AdTableManager.Instance.AdTableInfoDict.Count > 0 )
		{
			foreach ( KeyValuePair<int, AdTableManager.AdTableInfo> kv in AdTableManager.Instance.AdTableInfoDict )
			{
				if ( kv.Value.validFlag == AdTableManager.BANNER_VALID_TYPE.VALID_RANGE )
				{
					// Entries are skipped when the server time is before BanStartTime or after
					// BanEndTime; both ends count as inside.
					if ( kv.Value.BanStartTime > curST || kv.Value.BanEndTime < curST )
					{
						continue;
					}
					if ( kv.Value.BanType == 3 )
					{
						{
							textureBanner.gameObject.SetActive( true );
							AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule( textureBanner, kv.Value.GachaSprite,
								 "Banner/NewBanner/" + kv.Value.GachaSprite );
							isBanner = true;
							break;
						}
					}
				}
			}
		}

		if ( isBanner == false )
		{
			textureBanner.gameObject.SetActive( false );
		}

	}
	#endregion

	#region Deligate Dialog
	public void OnClickBtnDlgClose( GameObject go )
	{
		_OnClickBtnDlgClose();
	}

	/// <summary>
	/// Closes the topmost popup and, if more popups are still queued, shows the next one.
	/// </summary>
	private void _OnClickBtnDlgClose()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		if ( PWManager.Instance.pwm.popupSequenceList.Count > 0 )
		{
			PWManager.Instance.pwm.executePopupSequence();
		}
	}

	/// <summary>
	/// A draw needs at least one price in FP; otherwise only a notice is shown and the flag stays
	/// clear.
	/// </summary>
	private void OnClickBtnDlgGachaFriendshipPoint( GameObject go )
	{
		if ( resultWaitFlag == true )
		{
			return;
		}
		if ( UserManager.Instance.userInfo.FP >= GlobalConst.GACHA_FRIENDSHIP_PRICE )
		{
			// The flag is set before any request, and is cleared when the animation finishes or
			// the reply is an error.
			resultWaitFlag = true;
			currentGachaID = (int)GachaType.FriendShip;
			if ( MT2.Instance.specs.SYSTEM_REPEATGACHA_001 )
			{
				// With the repeat feature on and at least ten prices of FP, e.g. 2000 FP for a
				// price of 200, the user is asked whether to repeat and the answer's callback
				// sends the request.
				if ( UserManager.Instance.userInfo.FP >= 10 * GlobalConst.GACHA_FRIENDSHIP_PRICE )
				{
					PWManager.Instance.pwm.AddPopupCommon( false, TextTableManager.Instance.getText( 810437 ), OnFinishedPopupGachaRepeatYes, OnFinishedPopupGachaRepeatNo );
					PWManager.Instance.pwm.executePopupSequence();
				}
				else
				{
					PlayGacha( GachaType.FriendShip, 1 );
				}
			}
			else
			{
				NetworkManager.Instance.GetProxy().PlayGacha( HostID.HostID_Server, RmiContext.ReliableSend,
					UserManager.Instance.accountID, currentGachaID );
			}
		}
		else
		{
			PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText( 810413 ) );
			PWManager.Instance.pwm.executePopupSequence();
		}
	}

	/// <summary>
	/// Tickets take priority: while at least one blue ticket is held, a confirmation popup is shown
	/// and its callback sends a ticket draw, even when tokens would suffice.
	/// </summary>
	private void OnClickBtnDlgGachaToken( GameObject go )
	{
		if ( resultWaitFlag == true )
		{
			return;
		}
		// 신비한 교감티켓 존재시.
		if ( UserManager.Instance.gachaTickets.ContainsKey( WingTicket.GACHA_BLUE_TICKET_ID ) == true &&
			 UserManager.Instance.gachaTickets[ WingTicket.GACHA_BLUE_TICKET_ID ].Count > 0 )
		{
			resultWaitFlag = true;
			currentGachaID = (int)GachaType.Ticket;
			PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback( TextTableManager.Instance.getText( 810344 ), OnReturnDlgSimpleText );
			PWManager.Instance.pwm.executePopupSequence();
		}
		else if ( UserManager.Instance.userInfo.Token >= GlobalConst.GACHA_TOKEN_PRICE	)
		{
			resultWaitFlag = true;
			currentGachaID = (int)GachaType.Token;
			if ( MT2.Instance.specs.SYSTEM_REPEATGACHA_001 )
			{
				PlayGacha( (GachaType)currentGachaID, 1 );
			}
			else
			{
				NetworkManager.Instance.GetProxy().PlayGacha( HostID.HostID_Server, RmiContext.ReliableSend,
					UserManager.Instance.accountID, currentGachaID );
			}
		}
		else
		{
			// Without tickets or enough tokens the purchase dialog opens and resultWaitFlag is not
			// set; its finish callback refreshes the labels.
			DlgRoot.Instance.ShowTokenPurchaseDlg2( 0, OnFinishedPopupPurchaseToken );
		}
	}

	/// <summary>
	/// Sends the draw chosen before the confirmation, using the same repeat-feature switch as the
	/// click handlers; a currentGachaID outside GachaType sends nothing.
	/// </summary>
	private void OnReturnDlgSimpleText()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		if ( currentGachaID == (int)GachaType.FriendShip ||
			 currentGachaID == (int)GachaType.Token ||
			 currentGachaID == (int)GachaType.Ticket )
		{
			if ( MT2.Instance.specs.SYSTEM_REPEATGACHA_001 )
			{
				PlayGacha( (GachaType)currentGachaID, 1 );
			}
			else
			{
				NetworkManager.Instance.GetProxy().PlayGacha( HostID.HostID_Server, RmiContext.ReliableSend,
					UserManager.Instance.accountID, currentGachaID );
			}
		}
	}
	
	/// <summary>
	/// In tutorial mode with too few tokens the draw is skipped and the tutorial advanced instead;
	/// otherwise this acts like a tap on the token button, including the purchase dialog when
	/// tokens run short outside the tutorial.
	/// </summary>
	public void OnClickBtnDlgGachaTokenTutorial()
	{
		if ( UserManager.Instance.userInfo.Token < GlobalConst.GACHA_TOKEN_PRICE && TutorialManager.Instance.getIsTutorialMode() )
		{
			// 튜토리얼에 토큰이 없을 때 자동적으로 turnPosition update
			NetworkManager.Instance.GetProxy().SetTutorialState( Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend,
														 UserManager.Instance.accountID, (short)(TutorialManager.Instance.GetCurrentTutorialPosition() + 1) );
		}
		else
		{
			OnClickBtnDlgGachaToken( null );
		}
	}

	# region on finish gacha action

	/// <summary>
	/// Passed as the animation's finish callback; clearing the flag here unlocks the gacha buttons
	/// after a successful draw.
	/// </summary>
	private void OnFinishedGachaAnimation()
	{
		resultWaitFlag = false;
	}

	private void OnFinishedPopupPurchaseToken()
	{
		UpdateUserInfo();
	}
	#endregion
	#endregion
}
