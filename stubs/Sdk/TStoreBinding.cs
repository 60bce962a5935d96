// Stand-in for the TStore billing SDK's TStoreBinding: records the calls and tells them to the host; a purchase answers
// unpaid (the failed callback) on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TStoreBinding : MonoBehaviour
{
	/// <summary>
	/// Billing answers unpaid: a purchase fails as not paid. Only a test's own call sets this to true
	/// (a purchase then completes with a test receipt); nothing in the game or the Player sets it.
	/// </summary>
	public static bool PayForTests;
	public static readonly List<string> Calls = new List<string>();
	static int purchaseCount;

	Action<string> onComplete;
	Action<string> onFailed;

	public void Init(Action<string> onComplete, Action<string> onFailed)
	{
		this.onComplete = onComplete;
		this.onFailed = onFailed;
		EngineHost.RecordPhoneCall(Calls, "TStoreBinding", "Init");
	}

	public void RequestPurchase(string productId)
	{
		EngineHost.RecordPhoneCall(Calls, "TStoreBinding", "RequestPurchase," + productId);
		if (PayForTests)
		{
			string receipt = "test-receipt-" + (++purchaseCount) + "," + productId;
			SdkFrame.Later(() => onComplete(receipt));
		}
		else
			SdkFrame.Later(() => onFailed("not paid"));
	}
}
