/*
 * Drives the gacha sales popup. Init wires the buttons, installs two network reply handlers and
 * requests fresh gacha info; each reply stores user data and redraws the balance labels through
 * UpdateUserInfo. The token button prefers a blue ticket, which needs confirmation before
 * PlayGacha is sent, then tokens, which send PlayGacha at once, and otherwise opens the token
 * purchase dialog. The PlayGacha reply queues reward popups, lowers the local balance for the
 * gacha ID it reports and refreshes this popup and DlgRoot's panels. currentGachaID carries the
 * chosen kind from the click to the confirmation callback.
 */
using UnityEngine;
using System.Collections.Generic;

using Nettention.Proud;
using System;

public class PopupSales : popupGameObject
{
	#region Enum
	
	/// <summary>
	/// These values double as the gacha IDs sent in PlayGacha and compared with the gachaID in its
	/// reply.
	/// </summary>
	public enum GachaType
	{
		FriendShip = 8000,
		Token = 8001,
		Ticket = 8002,
	}
	#endregion
	
	#region UILabel
	
	[SerializeField] UILabel labelGachaText;
	
	[SerializeField] UILabel labelCurrentFriendshipPoint;
	[SerializeField] UILabel labelCurrentToken;
	
	[SerializeField] UILabel labelReqFriendshipPoint;
	[SerializeField] UILabel labelReqToken;
	
	#endregion
	
	#region UIImageButton
	
	[SerializeField] UIImageButton buttonClose;
	[SerializeField] UIImageButton buttonNextCheck;
	[SerializeField] UIImageButton buttonGachaToken;
	
	#endregion
	
	#region UIRoot
	
	[SerializeField] GameObject prefPanelDlgGachaAnimation;
	[SerializeField] GameObject prefPanelDlgObtainMonsterCoin;
	[SerializeField] GameObject prefPanelDlgSimpleText;
	
	#endregion
	
	#region ...
	
	[SerializeField] UILabel labelCurrentTicket;
	[SerializeField] UILabel labelCurrentTicketCount;
	
	[SerializeField] UILabel labelCurrentTicketCountStatic;
	
	[SerializeField] UILabel lblFriendGachaBtn;
	[SerializeField] UILabel lblCashGachaBtn;
	[SerializeField] UILabel lblGachaText;
	
	/// <summary>
	/// The token button sets this and OnReturnDlgSimpleText reads it. It starts at 0, which matches
	/// no GachaType, so the callback sends nothing before a click.
	/// </summary>
	int currentGachaID;
	
	[SerializeField] public UITexture textureBanner;

	#endregion
	
	
	#region Function
	
	public void Init()
	{
		UIEventListener.Get (buttonClose.gameObject).onClick = OnClickBtnDlgClose;
		UIEventListener.Get (buttonNextCheck.gameObject).onClick = OnClickBtnDlgNextCheck;
		UIEventListener.Get (buttonGachaToken.gameObject).onClick = OnClickBtnDlgGachaToken;

		// The handlers are installed before the request goes out, so the reply finds them. They
		// replace whatever handlers NetworkManager held before.
		NetworkManager.Instance.GetGachaInfoDel = GetGachaInfoDelegate;
		NetworkManager.Instance.PlayGachaDel = PlayGachaDelegate;

		UpdateUserInfo();
		NetworkManager.Instance.GetProxy().GetGachaInfo(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
	}
	
	bool GetGachaInfoDelegate(HostID remote, RmiContext rmiContext, short error, User user) {
		UserManager.Instance.userInfo = user;
		DateTime currentTime = System.DateTime.Now;
		// Stored second counts become absolute times: with EnergySecond 90, LastTime is the local
		// time of this reply plus 90 seconds.
		UserManager.Instance.userInfo.LastTime = currentTime + TimeSpan.FromSeconds( UserManager.Instance.userInfo.EnergySecond );
		UserManager.Instance.userInfo.LastBpTime = currentTime + TimeSpan.FromSeconds( UserManager.Instance.userInfo.BpSecond );
		
		UpdateUserInfo();
		return true;
	}

	bool PlayGachaDelegate(HostID remote, RmiContext rmiContext, short error, Consume consume, int gachaID) {
		// Code -2202 is handled like success, with one extra confirmation popup queued ahead of
		// the reward popup. Any other non-zero code only shows a confirmation.
		if( error == 0 || error == -2202) {
			if( TutorialManager.Instance.getIsTutorialMode()) {
				// In tutorial mode, the position sent to the server is the current tutorial
				// position plus one.
				NetworkManager.Instance.GetProxy().SetTutorialState( HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, (short)(TutorialManager.Instance.GetCurrentTutorialPosition() + 1));
			}
			if(error == -2202) {
				PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText( 810582 ) );
			}
			// Consume types 1 to 9 inclusive show the monster coin popup for consume.ClassID;
			// every other type shows the generic item popup.
			if( consume.Type >= 1 && consume.Type <= 9 ) {
				PWManager.Instance.pwm.AddPopupObtainMonsterCoin( consume.ClassID, 1);
			} else {
				PWManager.Instance.pwm.AddPopupObtainItem(consume, 1);
			}
			PWManager.Instance.pwm.executePopupSequence();
			UserManager.Instance.SetConsume( consume );
			if(gachaID == (int)GachaType.FriendShip) {
				// Only the local copy is reduced, by the GlobalConst prices or one ticket 150005, and
				// each is clamped at 0. The server reply in GetGachaInfoDelegate overwrites these
				// values.
				UserManager.Instance.userInfo.FP -= GlobalConst.GACHA_FRIENDSHIP_PRICE;
				if( UserManager.Instance.userInfo.FP < 0) {
					UserManager.Instance.userInfo.FP = 0;
				}
			} else if(gachaID == (int)GachaType.Token) {
				UserManager.Instance.userInfo.Token -= GlobalConst.GACHA_TOKEN_PRICE;
				if( UserManager.Instance.userInfo.Token < 0 ) {
					UserManager.Instance.userInfo.Token = 0;
				}
			} else if( gachaID == (int)GachaType.Ticket ) {
				if(UserManager.Instance.gachaTickets.ContainsKey( WingTicket.GACHA_BLUE_TICKET_ID ) ) {
					// Nothing changes when the user holds no blue ticket entry.
					UserManager.Instance.gachaTickets[WingTicket.GACHA_BLUE_TICKET_ID].Count--;
					if( UserManager.Instance.gachaTickets[WingTicket.GACHA_BLUE_TICKET_ID].Count < 0) {
						UserManager.Instance.gachaTickets[WingTicket.GACHA_BLUE_TICKET_ID].Count = 0;
					}
				}
			}
			UpdateUserInfo();
			DlgRoot.Instance.UpdatePlayerStatus();
			DlgRoot.Instance.UpdatePlayerPotionPanel();
		} else {
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810018));
			PWManager.Instance.pwm.executePopupSequence();
		}
		
		return true;
	}
	
	void UpdateUserInfo()
	{
		int currentToken = UserManager.Instance.userInfo.Token;
		int currentFriendshipPoint = UserManager.Instance.userInfo.FP;
		
		labelCurrentToken.text = currentToken.ToString();
		labelCurrentFriendshipPoint.text = currentFriendshipPoint.ToString();
		
		labelCurrentTicket.text = TextTableManager.Instance.getText(810343);
		int ticketCount = 0;
		if(UserManager.Instance.gachaTickets.ContainsKey( WingTicket.GACHA_BLUE_TICKET_ID ) ) {
			ticketCount = UserManager.Instance.gachaTickets[WingTicket.GACHA_BLUE_TICKET_ID].Count;
		}
		labelCurrentTicketCount.text = string.Format("{0}", ticketCount);
		labelCurrentTicketCountStatic.text = TextTableManager.Instance.getText(810378);

	}

	public void UpdateBannerTexture() {
		bool isActive = false;
		System.DateTime currentTime = MT2.getDateToServerTime();
		// Picks the first entry, in the dictionary's enumeration order, that is flagged
		// VALID_RANGE, has BanType 3 and has a window containing the current server time. Both
		// window ends count as inside, because only negative spans are skipped. The texture is
		// loaded under its GachaSprite name, with Banner/NewBanner/ plus that name as the
		// resources path. The banner is hidden when no entry qualifies.
		if( AdTableManager.Instance.AdTableInfoDict.Count > 0 ) {
			foreach(KeyValuePair<int, AdTableManager.AdTableInfo> element in AdTableManager.Instance.AdTableInfoDict) {
				if( element.Value.validFlag == AdTableManager.BANNER_VALID_TYPE.VALID_RANGE) {
					TimeSpan startCompareValue = currentTime - element.Value.BanStartTime;
					TimeSpan endCompareValue = element.Value.BanEndTime - currentTime;
					
					if(startCompareValue.Ticks < 0 || endCompareValue.Ticks < 0) {
						continue;
					}
					
					if(element.Value.BanType == 3) {
						textureBanner.gameObject.SetActive(true);
						AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(textureBanner, element.Value.GachaSprite, string.Format("Banner/NewBanner/{0}",element.Value.GachaSprite));
						isActive = true;
						break;
					}
				}
			}
		}
		if(!isActive) {
				textureBanner.gameObject.SetActive(false);
		}
	}
	
	#region OnClickEvent
	public void OnClickBtnDlgClose(GameObject go)
	{
		_OnClickBtnDlgClose();
	}
	
	void _OnClickBtnDlgClose() {
		PWManager.Instance.pwm.clearToppestPopup();
	}
	
	void OnClickBtnDlgNextCheck(GameObject go)
	{
	}
	
	void OnClickBtnDlgGachaToken(GameObject go)
	{
		// The order of preference is a blue ticket with a count above 0, then a token balance of
		// at least GACHA_TOKEN_PRICE, and otherwise the purchase dialog. Only the ticket path asks
		// for confirmation first.
		if(UserManager.Instance.gachaTickets.ContainsKey( WingTicket.GACHA_BLUE_TICKET_ID ) && UserManager.Instance.gachaTickets[WingTicket.GACHA_BLUE_TICKET_ID].Count > 0) {
			currentGachaID = (int)GachaType.Ticket;
			PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback(TextTableManager.Instance.getText(810344), OnReturnDlgSimpleText);
			PWManager.Instance.pwm.executePopupSequence();
		} else if(UserManager.Instance.userInfo.Token >= GlobalConst.GACHA_TOKEN_PRICE) {
			currentGachaID = (int)GachaType.Token;
			NetworkManager.Instance.GetProxy().PlayGacha( HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, currentGachaID);
		} else {
			// When the purchase dialog finishes, OnFinishedPopupPurchaseToken redraws the labels
			// from UserManager.
			DlgRoot.Instance.ShowTokenPurchaseDlg2(0, OnFinishedPopupPurchaseToken);
		}
	}
	
	#endregion
	
	#region RmiEventCallback
	void OnReturnDlgSimpleText()
	{
		// Closes the confirmation popup first, then sends PlayGacha only when currentGachaID is
		// one of the three GachaType values.
		PWManager.Instance.pwm.clearToppestPopup();
		// remote call to server
		if(currentGachaID == (int)GachaType.FriendShip || currentGachaID == (int)GachaType.Token || currentGachaID == (int)GachaType.Ticket) {
			NetworkManager.Instance.GetProxy().PlayGacha( HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, currentGachaID);
		}
	}
	#endregion
	
	#region TutorialMode
	public void OnClickBtnDlgGachaTokenTutorial()
	{
		// Passes null as the clicked object, which the handler never reads.
		OnClickBtnDlgGachaToken(null);
	}
	#endregion
	#endregion
	
	#region AssetBundle
	void OnFinishedGachaAnimation()
	{
	}
	#endregion
	
	#region PopupPurchaseToken
	
	void OnFinishedPopupPurchaseToken()
	{
		UpdateUserInfo();
	}
	#endregion
}
