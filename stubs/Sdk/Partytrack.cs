// Stand-in for the Partytrack SDK: records the calls and tells them to the host.
using System.Collections.Generic;
using UnityEngine;

public static class Partytrack
{
	public static readonly List<string> Calls = new List<string>();

	public static void start(int appId, string appKey)
	{
		EngineHost.RecordPhoneCall(Calls, "Partytrack", "start," + appId + "," + appKey);
	}
}
