// Stand-in for the EEAF install/purchase tracking SDK's EEAFManager: records the calls.
using System.Collections.Generic;

public static class EEAFManager
{
	public static readonly List<string> Calls = new List<string>();

	public static void CPA(string id, string value = null)
	{
		Calls.Add(value == null ? "CPA," + id : "CPA," + id + "," + value);
	}
}
