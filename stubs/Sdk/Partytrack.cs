// Stand-in for the Partytrack SDK: records the calls.
using System.Collections.Generic;

public static class Partytrack
{
	public static readonly List<string> Calls = new List<string>();

	public static void start(int appId, string appKey)
	{
		Calls.Add("start," + appId + "," + appKey);
	}
}
