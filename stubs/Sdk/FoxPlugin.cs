// Stand-in for the F.O.X SDK's FoxPlugin: records the calls and tells them to the host.
using System.Collections.Generic;
using UnityEngine;

public static class FoxPlugin
{
	public static readonly List<string> Calls = new List<string>();

	public static void addParameter(string name, string value)
	{
		EngineHost.RecordPhoneCall(Calls, "FoxPlugin", "addParameter," + name + "," + value);
	}

	public static void sendEventPurchase(string eventName, string action, string label, string orderId, string sku, string itemName, double price, int quantity, string currency)
	{
		EngineHost.RecordPhoneCall(Calls, "FoxPlugin", string.Join(",", "sendEventPurchase", eventName, action, label, orderId, sku, itemName, price, quantity, currency));
	}
}
