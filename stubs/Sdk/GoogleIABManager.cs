// Stand-in for Prime31's GoogleIABManager: the billing events, raised on the next frame for GoogleIAB's calls.
using System;
using System.Collections.Generic;

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	// Paid, not yet consumed purchases (only ever filled while GoogleIAB.PayForTests is set).
	static readonly List<GooglePurchase> owned = new List<GooglePurchase>();
	static int purchaseCount;

	internal static void AnswerInit()
	{
		SdkFrame.Later(() => { if (billingSupportedEvent != null) billingSupportedEvent(); });
	}

	internal static void AnswerQueryInventory()
	{
		// The inventory lists only purchases made in this run and kept in memory, whereas Google
		// Play returns the account's unconsumed purchases across restarts.
		List<GooglePurchase> purchases = new List<GooglePurchase>(owned);
		SdkFrame.Later(() => { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, new List<GoogleSkuInfo>()); });
	}

	internal static void AnswerPurchase(string sku, bool paid)
	{
		if (!paid)
		{
			SdkFrame.Later(() => { if (purchaseFailedEvent != null) purchaseFailedEvent("not paid"); });
			return;
		}
		GooglePurchase purchase = new GooglePurchase();
		purchase.productId = sku;
		// The token comes from a local counter and the signature is empty, unlike Google Play,
		// whose purchases carry a token Google issues and a signature over the purchase data.
		purchase.purchaseToken = "test-purchase-" + (++purchaseCount);
		purchase.signature = string.Empty;
		owned.Add(purchase);
		SdkFrame.Later(() => { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); });
	}

	internal static void AnswerConsume(string sku)
	{
		GooglePurchase purchase = owned.Find(p => p.productId == sku);
		if (purchase == null)
		{
			SdkFrame.Later(() => { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent("not owned: " + sku); });
			return;
		}
		owned.Remove(purchase);
		SdkFrame.Later(() => { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase); });
	}
}
