// Stand-in for the EEAF install/purchase tracking SDK's EEAFManager: records the calls and tells them to the host.
using System.Collections.Generic;
using UnityEngine;

public static class EEAFManager
{
	public static readonly List<string> Calls = new List<string>();

	public static void CPA(string id, string value = null)
	{
		EngineHost.RecordPhoneCall(Calls, "EEAFManager", value == null ? "CPA," + id : "CPA," + id + "," + value);
	}
}
