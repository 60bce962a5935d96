// Stand-in for the Tapjoy SDK's TapjoyManager: records the calls and tells them to the host.
using System.Collections.Generic;
using UnityEngine;

public class TapjoyManager
{
	public static readonly List<string> Calls = new List<string>();
	static readonly TapjoyManager instance = new TapjoyManager();

	public static TapjoyManager Instance { get { return instance; } }

	public void ActionComplete(string actionId)
	{
		EngineHost.RecordPhoneCall(Calls, "TapjoyManager", "ActionComplete," + actionId);
	}
}
