// Stand-in for the Facebook SDK's FB: signed in as the local player of LocalPlayer.txt until Logout.
public static class FB
{
	static bool loggedOut;

	public static string AccessToken
	{
		get { return loggedOut ? string.Empty : LocalPlayer.Load().Get("accessToken"); }
	}

	public static string UserId
	{
		get { return loggedOut ? string.Empty : LocalPlayer.Load().Get("userId"); }
	}

	public static void Logout()
	{
		loggedOut = true;
	}
}
