// Stand-in for the Tapjoy SDK's TapjoyManager: records the calls.
using System.Collections.Generic;

public class TapjoyManager
{
	public static readonly List<string> Calls = new List<string>();
	static readonly TapjoyManager instance = new TapjoyManager();

	public static TapjoyManager Instance { get { return instance; } }

	public void ActionComplete(string actionId)
	{
		Calls.Add("ActionComplete," + actionId);
	}
}
