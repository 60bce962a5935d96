// Stand-in for the Kakao SDK's KakaoFriends: filled from LocalPlayer.txt when KakaoNativeExtension.Friends answers.
using System.Collections.Generic;

public class KakaoFriends
{
	public class Friend
	{
		public string userid;
		public string nickname;
		public string profileImageUrl;
		public string hashedTalkUserId;
		public bool messageBlocked;
		public string supportedDevice;
	}

	static readonly KakaoFriends instance = new KakaoFriends();

	public static KakaoFriends Instance { get { return instance; } }

	/// <summary>Talk friends who do not play the game (the invite list).</summary>
	public List<Friend> friends = new List<Friend>();
	/// <summary>Friends who play the game.</summary>
	public List<Friend> appFriends = new List<Friend>();
}
