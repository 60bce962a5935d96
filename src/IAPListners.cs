/*
 * Links in-app purchasing to the game server and the Google Play billing plugin. Init subscribes
 * the Google listener to nine billing events, initializes billing and asks the server for the
 * sellable item list; the server reply feeds an inventory query, and any owned purchases it
 * returns are consumed. RequestProduct stores a completion delegate and starts a purchase, and the
 * purchase success or failure event reports to that delegate once before clearing it. PreDest
 * removes the same handlers Init added.
 */
using System.Collections.Generic;

using Nettention.Proud;

//=====================================================================================
// IOSManager
//=====================================================================================
#region IOSManager
public class IAPListnerStoreKit : IAPManager.IIAPListner
{
	public IAPListnerStoreKit()
	{
	}

	public bool RequestProduct(string productID, IAPManager.DelegateOnFinishedProductRequest del)
	{
		return true;
	}

	public void Init()
	{
	}
	public void PreDest()
	{
	}
}
#endregion


#region GooglePlayStoreManager
/// <summary>
/// GooglePlayStore 관련 Listnr
/// </summary>
public class IAPListnerGooglePlayStore : IAPManager.IIAPListner
{
	/// <summary>
	/// Callback for the purchase in flight, set by RequestProduct and cleared after the success or
	/// failure handler invokes it, so a later purchase event finds null and returns early.
	/// </summary>
	private IAPManager.DelegateOnFinishedProductRequest del;
	private string[] currentInventory;
	/// <summary>
	/// Product ID of the most recent purchase started by RequestProduct.
	/// </summary>
	private string currentSKU;

	public IAPListnerGooglePlayStore()
	{
	}

	#region public functions

	/// <summary>
	/// Buffstone Server로 부터 받은 구매 가능한 List
	/// </summary>
	/// <param name="remote">Remote.</param>
	/// <param name="rmiContext">Rmi context.</param>
	/// <param name="error">Error.</param>
	/// <param name="items">Items.</param>
	private bool GetAvailableItemListDelegate(HostID remote, RmiContext rmiContext, 
		short error, List<ShopItem> items)
	{
		// 정상처리 된 경우
		if (error == 0) {
			// Only error code 0 leads to the inventory query; any other code stops the flow here,
			// and the method returns true either way.
			QueryInventory (items);	
		}
		// 비정상 처리 된 경우.
		else{

		}

		return true;
	}
	/// <summary>
	/// Buffstone Server로 부터 받은 List로 부터 구매 필요한 정보를 가져옴
	/// </summary>
	/// <param name="items">Items.</param>
	void QueryInventory(List<ShopItem> items)
	{
		// Collects each shop item's productID in list order and asks Google Play about them;
		// results arrive through queryInventorySucceededEvent or queryInventoryFailedEvent.
		ShopItem[] itemArray = items.ToArray ();
		string[] itemInfoArray = new string[itemArray.Length];
		for (int i = 0; i < itemArray.Length; i++)
			itemInfoArray [i] = itemArray [i].productID;
		GoogleIAB.queryInventory(itemInfoArray);
	}

	void ClearInventory(List<GooglePurchase> skus)
	{
		// Consumes every purchase the inventory query reported as owned, by product ID; an empty
		// list passes an empty array to consumeProducts.
		GooglePurchase[] purchaseArray = skus.ToArray ();
		string[] purchaseInfoArray = new string[purchaseArray.Length];
		for (int i = 0; i < purchaseInfoArray.Length; i++) {
			purchaseInfoArray [i] = purchaseArray [i].productId;
		}
		GoogleIAB.consumeProducts(purchaseInfoArray);
	}

	/// <summary>
	/// SKU정보 가져오기
	/// </summary>
	/// <returns>Always <c>true</c>.</returns>
	/// <param name="productID">Product I.</param>
	/// <param name="del">Del.</param>
	public bool RequestProduct(
		string productID, 
		IAPManager.DelegateOnFinishedProductRequest del)
	{
		// Replaces any earlier pending delegate, so only the latest request is reported back; the
		// outcome arrives later through the purchase events, not through the return value. The
		// account index is sent as the purchase's second argument.
		currentSKU = productID;
		this.del = del;
		// purchase the SK
		GoogleIAB.purchaseProduct(productID, UserManager.Instance.userInfo.AccountIDX.ToString());

		return true;
	}

	public void Init()
	{
		// Handlers are attached before billing is initialized and the item list requested, so the
		// events those calls lead to have a receiver. Calling Init twice without PreDest attaches
		// every handler twice.
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

		// 퍼블릭 키를 안드로이드에 넘김.
		string key = string.Empty;
		key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init (key);

		//판매중인 SK list요청
		NetworkManager.Instance.GetAvailableItemListDel = this.GetAvailableItemListDelegate;
		// The delegate is assigned before the request is sent so the server reply reaches
		// GetAvailableItemListDelegate; the account ID and market type go with the request.
		NetworkManager.Instance.GetProxy ().GetAvailableItemList (HostID.HostID_Server, RmiContext.ReliableSend, 
			UserManager.Instance.accountID, (byte)MT2.Instance.marketType);
	}

	public void PreDest()
	{
		// Must mirror Init's nine subscriptions; a handler left attached keeps this listener
		// referenced by the plugin's events and still receives them after teardown.
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	#endregion

	#region Event handlers


	void billingSupportedEvent()
	{
	}

	void billingNotSupportedEvent(string error)
	{
	}

	void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		// Logs both lists, then consumes every owned purchase the query returned.
		Prime31.Utils.logObject(purchases);
		Prime31.Utils.logObject(skus);
		ClearInventory(purchases);
	}

	void queryInventoryFailedEvent(string error)
	{
	}

	void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
	{
	}

	void purchaseSucceededEvent(GooglePurchase purchase)
	{
		// The purchase is consumed before the callback check, so it happens even when no delegate
		// is waiting.
		GoogleIAB.consumeProduct(purchase.productId);

		//구매처리에 성공된 경우.
		if (del == null) {
			return;
		}

		// The receipt joins purchase token and signature with "@buffstone@", e.g. token "abc" and
		// signature "xyz" give "abc@buffstone@xyz"; the error argument is null on success.
		del(true, purchase.productId, 
			string.Format(
				purchase.purchaseToken+"@buffstone@"+purchase.signature
			), null);
		del = null;
	}

	void purchaseFailedEvent(string error)
	{
		//구매처리에 실패된 경우.
		if (del == null) {
			return;
		}
		// Failure reports false with null product and receipt, passing the plugin's error text.
		del(false, null, null, error);
		del = null;
	}

	void consumePurchaseSucceededEvent(GooglePurchase purchase)
	{
	}

	void consumePurchaseFailedEvent(string error)
	{
	}
	#endregion
}
#endregion
