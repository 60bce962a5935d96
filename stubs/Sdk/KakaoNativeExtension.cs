// Stand-in for the Kakao SDK's KakaoNativeExtension: signs in as the local player of LocalPlayer.txt; every call answers success on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class KakaoNativeExtension : MonoBehaviour
{
	/// <summary>The message sends, one "Method,templateOrMessage,receiverId" line each.</summary>
	public static readonly List<string> Sent = new List<string>();

	static KakaoNativeExtension instance;
	// The token cache outlives the game, as the native one does: a file in the game's data folder.
	static string CacheFile { get { return System.IO.Path.Combine(Application.persistentDataPath ?? string.Empty, "KakaoTokenCache.txt"); } }

	public static KakaoNativeExtension Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("KakaoNativeExtension").AddComponent<KakaoNativeExtension>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void Init(Action onComplete, Action<string, string> onTokens)
	{
		SdkFrame.Later(onComplete);
	}

	public void Authorized(Action<bool> onAuthorized)
	{
		bool authorized = hasValidTokenCache();
		SdkFrame.Later(() => onAuthorized(authorized));
	}

	public bool hasValidTokenCache()
	{
		return System.IO.File.Exists(CacheFile);
	}

	public void updateTokenCache(string accessToken, string refreshToken)
	{
		if (!string.IsNullOrEmpty(accessToken) && !string.IsNullOrEmpty(refreshToken))
			System.IO.File.WriteAllLines(CacheFile, new[] { accessToken, refreshToken });
		else if (hasValidTokenCache())
			System.IO.File.Delete(CacheFile);
	}

	/// <summary>
	/// Signs in with no login screen and no server: the access token from LocalPlayer.txt is cached
	/// as both the access and the refresh token, and onError is never called, whereas the Kakao SDK
	/// goes through Kakao's sign-in and issues its own pair of tokens.
	/// </summary>
	public void Login(Action onComplete, Action<string, string> onError)
	{
		string token = LocalPlayer.Load().Get("accessToken");
		updateTokenCache(token, token);
		SdkFrame.Later(onComplete);
	}

	public void LoginWithWebview(Action onComplete, Action<string, string> onError)
	{
		Login(onComplete, onError);
	}

	public void LocalUser(Action onComplete, Action<string, string> onError)
	{
		LocalPlayer player = LocalPlayer.Load();
		KakaoLocalUser user = KakaoLocalUser.Instance;
		user.userId = player.Get("userId");
		user.nickName = player.Get("nickName");
		user.profileImageUrl = player.Get("profileImageUrl");
		user.messageBlocked = player.Get("messageBlocked") == "true";
		SdkFrame.Later(onComplete);
	}

	public void Friends(Action onComplete, Action<string, string> onError)
	{
		KakaoFriends friends = KakaoFriends.Instance;
		friends.friends.Clear();
		friends.appFriends.Clear();
		foreach (string[] row in LocalPlayer.Load().friends)
		{
			KakaoFriends.Friend friend = new KakaoFriends.Friend();
			friend.userid = row[1];
			friend.nickname = row.Length > 2 ? row[2] : string.Empty;
			friend.profileImageUrl = string.Empty;
			friend.hashedTalkUserId = row.Length > 4 ? row[4] : row[1];
			friend.supportedDevice = "true";
			(row.Length > 3 && row[3] == "app" ? friends.appFriends : friends.friends).Add(friend);
		}
		SdkFrame.Later(onComplete);
	}

	public void loadGameFriends(Action onComplete, Action<string, string> onError)
	{
		SdkFrame.Later(onComplete);
	}

	public void Logout(Action onComplete, Action<string, string> onError)
	{
		SignOut();
		SdkFrame.Later(onComplete);
	}

	public void Unregister(Action onComplete, Action<string, string> onError)
	{
		SignOut();
		SdkFrame.Later(onComplete);
	}

	void SignOut()
	{
		updateTokenCache(null, null);
		KakaoLocalUser.Instance.userId = KakaoLocalUser.Instance.nickName = KakaoLocalUser.Instance.profileImageUrl = null;
		KakaoFriends.Instance.friends.Clear();
		KakaoFriends.Instance.appFriends.Clear();
	}

	public void SendMessage(string message, string receiverId, string executeUrl, KakaoResponseHandler.delegateSendMessageComplete complete, KakaoResponseHandler.delegateSendMessageError error)
	{
		Send("SendMessage", message, receiverId, () => complete());
	}

	public void SendImageMessage(string templateId, string receiverId, string imagePath, string executeUrl, Dictionary<string, string> metaInfo, KakaoResponseHandler.delegateSendImageMessageComplete complete, KakaoResponseHandler.delegateSendImageMessageError error)
	{
		Send("SendImageMessage", templateId, receiverId, () => complete());
	}

	public void SendInviteImageMessage(string templateId, string receiverId, string executeUrl, Dictionary<string, string> metaInfo, KakaoResponseHandler.delegateSendInviteImageMessageComplete complete, KakaoResponseHandler.delegateSendInviteImageMessageError error)
	{
		Send("SendInviteImageMessage", templateId, receiverId, () => complete());
	}

	public void sendGameMessage(string receiverId, string talkMessage, string gameMessage, int heart, string executeUrl, byte[] data, KakaoResponseHandler.delegateSendGameMessageComplete complete, KakaoResponseHandler.delegateSendGameMessageError error)
	{
		Send("sendGameMessage", talkMessage, receiverId, () => complete());
	}

	public void sendInviteGameMessage(string receiverId, string talkMessage, string executeUrl, KakaoResponseHandler.delegateSendInviteGameMessageComplete complete, KakaoResponseHandler.delegateSendInviteGameMessageError error)
	{
		Send("sendInviteGameMessage", talkMessage, receiverId, () => complete());
	}

	/// <summary>
	/// Every send succeeds on the next frame and nothing is delivered, so the error delegates
	/// passed to the send methods are never called.
	/// </summary>
	static void Send(string method, string what, string receiverId, Action complete)
	{
		EngineHost.RecordPhoneCall(Sent, "KakaoNativeExtension", method + "," + what + "," + receiverId);
		SdkFrame.Later(complete);
	}
}
