// Stand-in for Prime31's GoogleIAB (Google Play billing): records the calls and tells them to the host, and answers
// unpaid through GoogleIABManager's events.
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
	public static readonly List<string> Calls = new List<string>();

	/// <summary>
	/// Billing answers unpaid: a purchase fails as not paid. Only a test's own call sets this to true
	/// (a purchase then succeeds with a test token); nothing in the game or the Player sets it.
	/// </summary>
	public static bool PayForTests;

	public static void init(string publicKey)
	{
		EngineHost.RecordPhoneCall(Calls, "GoogleIAB", "init," + publicKey);
		GoogleIABManager.AnswerInit();
	}

	public static void queryInventory(string[] skus)
	{
		EngineHost.RecordPhoneCall(Calls, "GoogleIAB", "queryInventory," + string.Join(",", skus));
		GoogleIABManager.AnswerQueryInventory();
	}

	public static void purchaseProduct(string sku, string developerPayload)
	{
		EngineHost.RecordPhoneCall(Calls, "GoogleIAB", "purchaseProduct," + sku + "," + developerPayload);
		GoogleIABManager.AnswerPurchase(sku, PayForTests);
	}

	public static void consumeProduct(string sku)
	{
		EngineHost.RecordPhoneCall(Calls, "GoogleIAB", "consumeProduct," + sku);
		GoogleIABManager.AnswerConsume(sku);
	}

	public static void consumeProducts(string[] skus)
	{
		EngineHost.RecordPhoneCall(Calls, "GoogleIAB", "consumeProducts," + string.Join(",", skus));
		foreach (string sku in skus)
			GoogleIABManager.AnswerConsume(sku);
	}
}
