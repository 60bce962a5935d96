/*
 * Shows a limited-time item offer with a per-second countdown, and runs its in-app purchase
 * through the store and then the game server. Init must run first: it sets the countdown, wires
 * the buttons, takes over the network layer's buy-result callback and caches the product ID and
 * numeric price. A purchase asks IAPManager for the product, sends the store receipt to the server
 * on success, and finishes in BuyItemDelegate, which updates the user and reports to the analytics
 * SDKs that are switched on. isPurchasing is set between a successful product request and the
 * server reply, and while it is set both buttons ignore clicks.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class PopupOneTimeItem : popupGameObject {
	[SerializeField]
	private UILabel labelRemainTime;
	
	[SerializeField]
	private UIImageButton buttonRemindLater;
	[SerializeField]
	private UIImageButton buttonPurchase;
	[SerializeField]
	private UIImageButton buttonClose;
	
	[SerializeField]
	private UILabel labelButtonRemindLater;
	[SerializeField]
	private UILabel labelButtonPurchase;
	[SerializeField]
	private UILabel labelDontText;
	
	private OneTimeItemInfo oneTimeItemInfo;
	
	private int currentRemainTime;
	private float deltaSum = 0.0f;
	private string currentPurchaseItemProductID;
	private double currentPurchaseItemPrice;
	
	private bool isPurchasing = false;

	/// <summary>
	/// The countdown only ticks while time remains, so an expireTime of zero or less never changes
	/// the label. Subtracting 1 instead of resetting keeps the leftover fraction: 0.4 + 0.7 gives
	/// 1.1, one tick, and 0.1 carried forward.
	/// </summary>
	public void Update() {
		if( currentRemainTime > 0 ) {
			deltaSum += Time.deltaTime;
			if( deltaSum >= 1.0f ) {
				deltaSum -= 1.0f;
				--currentRemainTime;
				labelRemainTime.text = MT2.ConvertTimeToString( currentRemainTime );
				
				if( currentRemainTime <= 0 ) {
					buttonPurchase.enabled = false;
				}
			}
		}
	}
	
	public void Init(OneTimeItemInfo oneTimeItemInfo) {
		this.oneTimeItemInfo = oneTimeItemInfo;
		currentRemainTime = oneTimeItemInfo.expireTime;
		labelRemainTime.text = MT2.ConvertTimeToString( currentRemainTime );
	
		UIEventListener.Get( buttonRemindLater.gameObject ).onClick = OnClickButtonRemindLater;
		UIEventListener.Get( buttonPurchase.gameObject ).onClick = OnClickButtonPurchase;
		// The close button shares the remind-later handler, so closing also asks for confirmation
		// first.
		UIEventListener.Get( buttonClose.gameObject ).onClick = OnClickButtonRemindLater;
		
		// Assigning replaces whatever buy-result handler NetworkManager held before.
		NetworkManager.Instance.BuyItemDel = this.BuyItemDelegate;
		
		labelButtonRemindLater.text = TextTableManager.Instance.getText( TextType.ONETIME_ITEM_BUTTON_REMIND_LATER );
		labelButtonPurchase.text = TextTableManager.Instance.getText( TextType.ONETIME_ITEM_BUTTON_PURCHASE );
		labelDontText.text = TextTableManager.Instance.getText( TextType.ONETIME_ITEM_DONT_TEXT );

		// Every character except digits and dots is removed, so "¥1,200" becomes "1200" and parses
		// to 1200.0; if nothing is left, double.Parse throws a FormatException.
		string priceText = Regex.Replace( oneTimeItemInfo.price, "[^0-9.]", string.Empty );
		currentPurchaseItemPrice = double.Parse(priceText);
		currentPurchaseItemProductID = oneTimeItemInfo.productID;
	}
	
	public void OnClickButtonRemindLater( GameObject go ) {
		if( isPurchasing == true )
			return;
		
		// The confirmation popup is created at zero scale and appended to popupSequenceList before
		// executePopupSequence is called.
		GameObject popupBuyGoldConfirm = NGUITools.AddChild( popupParent.gameObject, Resources.Load("Prefab/popupCommon") as GameObject );
		popupBuyGoldConfirm.GetComponent<popupCommon>().Init( true, TextTableManager.Instance.getText( TextType.ONETIME_ITEM_REMIND_LATER_CONFIRM ),
			OnFinishedDlgRemindLaterNotice, null, -1 );
		popupBuyGoldConfirm.transform.localScale = new Vector3( 0.0f, 0.0f, 0.0f );
		popupSequenceList.Add(popupBuyGoldConfirm);
		executePopupSequence();
	}
	
	public void OnClickButtonPurchase( GameObject go ) {
		if( isPurchasing == true )
			return;
		
		PWManager.Instance.pwm.ShowPopupNetworkNoReboot();

		// The flag is set only when RequestProduct accepts the request; otherwise an error popup
		// is queued.
		if( IAPManager.Instance.RequestProduct( oneTimeItemInfo.productID, DelegateOnFinishedProductRequest ) ) {
			isPurchasing = true;
		} else {
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(TextType.ERROR_PURCHASE_ITEM));
		}
	}
	
	public void OnFinishedDlgRemindLaterNotice() {
		// This popup's own sequence is advanced first, then the manager's.
		popupNext();
		PWManager.Instance.pwm.popupNext(System.Guid.Empty);
	}
	
	public void DelegateOnFinishedProductRequest( bool isSuccessed, string productID, string receipt, string error ) {
		PWManager.Instance.pwm.HidePopupNetwork();
		// On success isPurchasing stays set until the server reply reaches BuyItemDelegate; the
		// product ID and receipt go to the server with the account ID and market type.
		if( isSuccessed ) {
			NetworkManager.Instance.GetProxy().BuyItem( Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend,
			                                           UserManager.Instance.accountID, (byte)MT2.Instance.marketType, productID, receipt );
		} else {
			isPurchasing = false;
			
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(TextType.ERROR_PURCHASE_ITEM));
			PWManager.Instance.pwm.executePopupSequence();
		}
	}

	/// <summary>
	/// Returns true in both branches. A failed server result only clears the flag and leaves the
	/// popup open.
	/// </summary>
	private bool BuyItemDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user, Consume consume ) {
		if ((eGSE)error == eGSE.SUCCESSED) {
			UserManager.Instance.userInfo = user;		
			DlgRoot.Instance.UpdatePlayerStatus();
		
			isPurchasing = false;

			// IGAWorks
			if (MT2.Instance.specs.SDK_ADBRIX_001) {
				
				// The JNI thread is attached before the activity method is called. The event name
				// is "cashbuy" followed by consume.Count, e.g. a count of 5 gives "cashbuy5".
				AndroidJNI.AttachCurrentThread();
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				jo.Call("sendIgawAdbrixBuy",  new System.Text.StringBuilder().AppendFormat("cashbuy{0}", consume.Count.ToString()).ToString());
			}
			
			if (MT2.Instance.specs.SDK_FOX_001) 
			{
				// Product ID and price come from the values cached in Init, and the currency is
				// fixed to JPY.
				FoxPlugin.addParameter("_sku", this.currentPurchaseItemProductID);
				FoxPlugin.addParameter("_price", this.currentPurchaseItemPrice.ToString());
				MT2.Instance.FOXSendLtv(MT2.FOXLtvType.BuyCashItem);
				FoxPlugin.sendEventPurchase("item_purchase", null, null, null, this.currentPurchaseItemProductID, null, this.currentPurchaseItemPrice, 1, "JPY");
			}

			if(MT2.Instance.specs.SDK_UPSIGHT_001)
			{
				MT2.Instance.UpsightTrackInAppPurchase(this.currentPurchaseItemProductID, 1, 0, this.currentPurchaseItemPrice, "the-order-id", "Google");
			}

			PWManager.Instance.pwm.popupNext(System.Guid.Empty);
		} else {
			isPurchasing = false;
		}
				
		return true;
	}
}
