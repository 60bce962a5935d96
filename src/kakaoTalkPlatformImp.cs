/*
 * Implements the externalPlatformImp hooks on top of the KakaoNativeExtension singleton. Most *Imp
 * overrides forward to a native call, pass callback methods of this class, and return true at
 * once, before the result is known. Startup runs initImp, and its init callback marks the manager
 * inited and calls authorized on the current platform. onAuthorized then shows the agreement
 * popup, enables the start button, or finishes login. Login, webview login and a valid token
 * update all end in loginComplete, which flags the manager logged in and requests the local user.
 * The class also keeps a lazily built cache of view objects, at most one per view type, plus a
 * current view.
 */
using System.Collections.Generic;
using System;
using Nettention.Proud;
using UnityEngine;

class kakaoTalkPlatformImp : externalPlatformImp
{
	/// <summary>
	/// Parameter bundle for sendMessageImp, passed boxed as object. The caller must pass exactly
	/// this struct type, or the unboxing cast there throws.
	/// </summary>
	public struct SendMessageParam
	{
		public string message;
		public string receiverId;
		public string executeUrl;
		public KakaoResponseHandler.delegateSendMessageComplete complete;
		public KakaoResponseHandler.delegateSendMessageError error;
	}
	/// <summary>
	/// Boxed argument for sendImageMessageImp; same exact-type rule as the other parameter structs.
	/// </summary>
	public struct SendImageMessageParam
	{
		public string templateId;
		public string receiverId;
		public string imagePath;
		public string executeUrl;
		public Dictionary<string, string> metaInfo;
		public KakaoResponseHandler.delegateSendImageMessageComplete complete;
		public KakaoResponseHandler.delegateSendImageMessageError error;
	}
	/// <summary>
	/// Boxed argument for sendInviteImageMessageImp. It has no image path, unlike
	/// SendImageMessageParam.
	/// </summary>
	public struct SendInviteImageMessageParam
	{
		public string templateId;
		public string receiverId;
		public string executeUrl;
		public Dictionary<string, string> metaInfo;
		public KakaoResponseHandler.delegateSendInviteImageMessageComplete complete;
		public KakaoResponseHandler.delegateSendInviteImageMessageError error;
	}
	/// <summary>
	/// Boxed argument for sendGameMessageImp; heart and data are forwarded unchanged to the native
	/// call.
	/// </summary>
	public struct SendGameMessageParam
	{
		public string receiverId;
		public string talkMessage;
		public string gameMessage;	
		public int heart;
		public string executeUrl;
		public byte[] data;
		public KakaoResponseHandler.delegateSendGameMessageComplete complete;
		public KakaoResponseHandler.delegateSendGameMessageError error;
	}
	/// <summary>
	/// Boxed argument for sendInviteGameMessageImp.
	/// </summary>
	public struct SendInviteGameMessageParam
	{
		public string receiverId;
		public string talkMessage;
		public string executeUrl;
		public KakaoResponseHandler.delegateSendInviteGameMessageComplete complete;
		public KakaoResponseHandler.delegateSendInviteGameMessageError error;
	}

	/// <summary>
	/// View shown now. It stays null until the first moveToView call that finds or creates a view.
	/// </summary>
	KakaoBaseView currentView = null;
	/// <summary>
	/// Every view created by moveToView, kept so later moves to the same type reuse that instance
	/// instead of building a new one.
	/// </summary>
	List<KakaoBaseView> viewList = new List<KakaoBaseView>();

	public KakaoBaseView getCurrentView()
	{
		return currentView;
	}

	/// <summary>
	/// Returns early with the first cached view of a matching type, so state held in a view
	/// survives moving away and back. Only when none exists does it construct one. A type with no
	/// case in the switch leaves newView null, so nothing is cached and currentView keeps its
	/// previous value.
	/// </summary>
	public void moveToView(KakaoViewType type)
	{
		foreach (KakaoBaseView view in viewList)
		{
			if (view.type == type)
			{
				currentView = view;
				return;
			}
		}
		
		KakaoBaseView newView = null;
		switch (type)
		{
		case KakaoViewType.Login:
			newView = new KakaoLoginView();
			break;
		case KakaoViewType.Friends:
			newView = new KakaoFriendsView();
			break;
		case KakaoViewType.Main:
			newView = new KakaoMainView();
			break;
		case KakaoViewType.Leaderboard:
			newView = new KakaoLeaderboardView();
			break;
		case KakaoViewType.Messages:
			newView = new KakaoMessagesView();
			break;
		case KakaoViewType.GameFriends:
			newView = new KakaoGameFriendsView();
			break;
		case KakaoViewType.Test:
			newView = new KakaoTestView();
			break;
		}
		if (newView != null) 
		{
			viewList.Add(newView);
			currentView = newView;
		}
	}

	public kakaoTalkPlatformImp()
	{
		
	}
	
	/// <summary>
	/// Starts native initialization. The outcome arrives later through onInitComplete and onTokens,
	/// so the returned true only means the call was issued.
	/// </summary>
	public override bool initImp()
	{
		KakaoNativeExtension kakaoNativeExtension = KakaoNativeExtension.Instance;
		// Keeps the fetched instance reachable at least up to this line; the next line reads
		// Instance again rather than using the local.
		System.GC.KeepAlive(kakaoNativeExtension);
		KakaoNativeExtension.Instance.Init (onInitComplete, onTokens);

		return true;
	}
	
	void localUserComplete()
	{

	}

	void LoadLevelAsyncLoadingFieldlabTowerFromTitleSuccess()
	{
		Application.LoadLevelAsync("LoadingFieldlabTowerFromTitle");
	}
	
	void LoadLevelAsyncLoadingFieldlabTowerFromTitleError()
	{

	}
	
	void localUserError(string status, string message)
	{

	}

	/// <summary>
	/// Branches on the authorization flag, whether a valid token cache exists, and the manager's
	/// login and init flags. Not authorized, no cached token and never logged in shows the
	/// agreement popup. The same case but already logged in enables the start button directly.
	/// Authorized with valid tokens after init finishes login. Any other combination, such as
	/// authorized without a valid cache, does nothing.
	/// </summary>
	void onAuthorized(bool _authorized)
	{
		if (!_authorized && !KakaoNativeExtension.Instance.hasValidTokenCache() && !ExternalPlatformManager.Instance.isLogined)
		{
			// GameObject.Find returns null when no active object named TitleMain exists, so this
			// path needs the title scene loaded.
			GameObject.Find("TitleMain").GetComponent<TitleMain>().setPopupAgreementInit(setKakaoStartBtnOn);
		}
		else if (!_authorized && !KakaoNativeExtension.Instance.hasValidTokenCache() && ExternalPlatformManager.Instance.isLogined)
		{
			GameObject.Find("TitleMain").GetComponent<TitleMain>().setKakaoStartBtnOn();
		}
		else if (_authorized && KakaoNativeExtension.Instance.hasValidTokenCache() && ExternalPlatformManager.Instance.isInited)
		{
			loginComplete();
		}
	}

	/// <summary>
	/// Handed to setPopupAgreementInit as its callback, so enabling the start button is deferred to
	/// the popup.
	/// </summary>
	void setKakaoStartBtnOn()
	{
		GameObject.Find("TitleMain").GetComponent<TitleMain>().setKakaoStartBtnOn();
	}

	void localUserCompleteOnAuthorizedFail()
	{
		moveToView(KakaoViewType.Main);
		localUserComplete();
	}
	
	/// <summary>
	/// Retries through the full login flow, which also switches to the login view.
	/// </summary>
	void localUserErrorOnAuthorizedFail(string status,string message)
	{
		loginImp();
	}
	
	/// <summary>
	/// Init callback. isInited must be set before authorized() runs, because onAuthorized only
	/// completes login when isInited is true.
	/// </summary>
	void onInitComplete()
	{
		ExternalPlatformManager.Instance.isInited = true;
		ExternalPlatformManager.Instance.curPlatform.authorized();
	}
	
	/// <summary>
	/// Stores the new tokens first so the validity check sees them. Valid tokens show the main view
	/// and finish login; otherwise the login view is shown.
	/// </summary>
	void onTokens(string accessToken, string refreshToken)
	{
		KakaoNativeExtension.Instance.updateTokenCache(accessToken, refreshToken);
		if (KakaoNativeExtension.Instance.hasValidTokenCache()) 
		{
			moveToView(KakaoViewType.Main);
			loginComplete();
		} 
		else 
		{
			moveToView(KakaoViewType.Login);
		}	
	}
	
	public override bool authorizedImp()
	{
		KakaoNativeExtension.Instance.Authorized(onAuthorized);			
		return true;
	}
	
	/// <summary>
	/// Switches to the login view before native login starts and marks the login window active.
	/// Success arrives in loginComplete, while loginError has no body.
	/// </summary>
	public override bool loginImp()
	{
		moveToView(KakaoViewType.Login);
	
		KakaoNativeExtension.Instance.Login(loginComplete, loginError);		 
		ExternalPlatformManager.Instance.isLoginWindowActivated = true;

		return true;
	}
	
	/// <summary>
	/// Shared end point of every successful login path. Each SDK spec flag is checked on its own,
	/// so more than one block can run in turn.
	/// </summary>
	void loginComplete()
	{
		if (MT2.Instance.specs.SDK_ADBRIX_001)
		{
			// Attaches the current thread to the JVM before the JNI calls below. It then fetches
			// the current activity from UnityPlayer and passes the event name to its Java method.
			AndroidJNI.AttachCurrentThread();
			AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
			ajo.Call("sendIgawAdbrixFirstTimeExperience","KaKaoTalkConnectSuccess");
		}

		if (MT2.Instance.specs.SDK_PARTYTRACK_001)
		{

		}
		
		if (MT2.Instance.specs.SDK_KAKAO_001)
		{
			// isLogined is set only when this spec flag is on. onAuthorized reads it to choose
			// between the agreement popup and the plain start button.
			ExternalPlatformManager.Instance.isLogined = true;
			KakaoNativeExtension.Instance.LocalUser(localUserComplete, localUserError);
		}
	}

	string makeInfoString()
	{
		string sendInfo = string.Empty;
		
		sendInfo = MT2.Instance.specs.ydGameID+",";
		sendInfo += "1,";
		sendInfo = sendInfo + KakaoLocalUser.Instance.userId+",";
		sendInfo += ",";
		sendInfo = sendInfo + KakaoLocalUser.Instance.nickName+",";
		sendInfo = sendInfo +  SystemInfo.deviceModel+",";
		sendInfo = sendInfo +  MT2.Instance.specs.ydMarket+",";	
		sendInfo = sendInfo +  NetworkManager.Instance.serverIP+",";
		sendInfo += "testNickName,";
		sendInfo += ",";
		sendInfo += ",";
		sendInfo += ",";
		sendInfo += ",";
		sendInfo += string.Empty;
		
		return sendInfo;
	}

	void loginError(string firstStr,string secondStr)
	{
		
	}
		
	public override bool loginWithWebviewImp()
	{
		KakaoNativeExtension.Instance.LoginWithWebview(loginComplete, loginError);
		return true;
	}

	public override bool localUserImp()
	{
		return true;
	}
	
	public override bool friendsImp()
	{
		KakaoNativeExtension.Instance.Friends(friendsComplete, friendsError);
		
		return true;
	}

	/// <summary>
	/// Both outcomes of the native friend load send the same reliable server request with the
	/// account ID, so the server is asked even when the native call fails.
	/// </summary>
	void friendsComplete()
	{
		NetworkManager.Instance.GetProxy().RequestFriendKakao(HostID.HostID_Server,Nettention.Proud.RmiContext.ReliableSend,
		                                                      UserManager.Instance.accountID	);
	}

	void friendsError(string status, string message)
	{
		NetworkManager.Instance.GetProxy().RequestFriendKakao(HostID.HostID_Server,Nettention.Proud.RmiContext.ReliableSend,
		                                                      UserManager.Instance.accountID	);
	}

	/// <summary>
	/// Unboxes the caller's struct and forwards each field in order. The callbacks inside it go
	/// straight to the native call, so results reach the caller without passing through this class.
	/// </summary>
	public override bool sendMessageImp(object objParam)
	{
		SendMessageParam param = (SendMessageParam) objParam;
		KakaoNativeExtension.Instance.SendMessage(param.message, param.receiverId, param.executeUrl, param.complete, param.error);
		return true;
	}
	
	public override bool sendImageMessageImp(object objParam)
	{
		SendImageMessageParam param = (SendImageMessageParam) objParam;
		KakaoNativeExtension.Instance.SendImageMessage(param.templateId, param.receiverId, param.imagePath, param.executeUrl, param.metaInfo, param.complete, param.error);
		return true;
	}

	public override bool sendInviteImageMessageImp(object objParam)
	{
		SendInviteImageMessageParam param = (SendInviteImageMessageParam) objParam;
		KakaoNativeExtension.Instance.SendInviteImageMessage(param.templateId, param.receiverId, param.executeUrl, param.metaInfo, param.complete, param.error);
		return true;
	}
	
	public override bool postToSNSImp()
	{
		return true;
	}
	
	/// <summary>
	/// Forwards a logout success to the manager's delegate if one is set; with none set, the result
	/// is dropped.
	/// </summary>
	public void logoutSuccessDel()
	{
		if (ExternalPlatformManager.Instance.logoutSuccessDel != null)
		{
			ExternalPlatformManager.Instance.logoutSuccessDel();		
		}
	}
	
	public void logoutErrorDel(string status,string message)
	{
		if (ExternalPlatformManager.Instance.logoutErrorDel != null)
		{
			ExternalPlatformManager.Instance.logoutErrorDel(status, message);
		}		
	}
		
	public override bool logoutImp()
	{
		KakaoNativeExtension.Instance.Logout(logoutSuccessDel, logoutErrorDel);
		return true;
	}
	
	/// <summary>
	/// Same forwarding pattern as the logout handlers, for account unregistration.
	/// </summary>
	public void unregisterSuccessDel()
	{
		if (ExternalPlatformManager.Instance.unregisterSuccessDel != null)
		{
			ExternalPlatformManager.Instance.unregisterSuccessDel();
		}
	}
	
	public void unregisterErrorDel(string status,string message)
	{
		if (ExternalPlatformManager.Instance.unregisterErrorDel != null)
		{
			ExternalPlatformManager.Instance.unregisterErrorDel(status, message);
		}
	}
	
	public override bool unregisterImp()
	{
		KakaoNativeExtension.Instance.Unregister(unregisterSuccessDel, unregisterErrorDel);
		return true;
	}
	
	public override bool showAlertMessageImp()
	{
		return true;
	}
	
	public override bool loadGameInfoImp()
	{
		return true;
	}
	
	public override bool loadGameUserInfoImp()
	{
		return true;
	}
	
	public override bool updateUserImp(object objParam)
	{
		return true;
	}
	
	public override bool useHeartImp()
	{
		return true;
	}
	
	public override bool updateResultImp()
	{
		return true;
	}

	public override bool updateMultipleResultsImp()
	{
		return true;
	}
	
	public override bool loadLeaderboardImp()
	{
		return true;
	}
	
	public override bool blockMessageImp()
	{
		return true;
	}
	
	/// <summary>
	/// Unboxes and forwards like sendMessageImp; heart and data pass through unchanged.
	/// </summary>
	public override bool sendGameMessageImp(object objParam)
	{
		SendGameMessageParam param = (SendGameMessageParam) objParam;
		KakaoNativeExtension.Instance.sendGameMessage(param.receiverId, param.talkMessage, param.gameMessage, param.heart, param.executeUrl, param.data, param.complete, param.error);
		return true;
	}

	public override bool sendInviteGameMessageImp(object objParam)
	{
		SendInviteGameMessageParam param = (SendInviteGameMessageParam) objParam;
		KakaoNativeExtension.Instance.sendInviteGameMessage(param.receiverId, param.talkMessage, param.executeUrl, param.complete, param.error);
		return true;
	}
	
	public override bool acceptGameMessageImp()
	{
		return true;
	}
	
	/// <summary>
	/// Whether loading game friends succeeds or fails, its callback continues to the full friend
	/// list via friends(). A failed load does not stop the chain that ends in friendsComplete or
	/// friendsError.
	/// </summary>
	public override bool loadGameFriendsImp()
	{
		KakaoNativeExtension.Instance.loadGameFriends(gameFriendComplete, gameFriendError);
		return true;
	}
	
	void gameFriendComplete()
	{
		ExternalPlatformManager.Instance.curPlatform.friends();
	}
	
	void gameFriendError(string status, string message)
	{
		ExternalPlatformManager.Instance.curPlatform.friends();
	}
	
	public override bool loadGameMessagesImp()
	{
		return true;
	}
	
	public override bool acceptAllGameMessagesImp()
	{
		return true;
	}
	
	public override bool deleteUserImp()
	{
		return true;
	}
	
	public override bool updateTokenCacheImp()
	{
		return true;
	}
	
	public override bool hasValidTokenCacheImp()
	{
		return true;	
	}
	
	public override bool testImp()
	{
		return true;
	}

	/// <summary>
	/// Records the sync time in local time, then stores the caller's delegates on the manager
	/// before starting friends(), so they are set before any result is handled.
	/// </summary>
	public override bool requestExternalFriendWithDelegateImp( getFriendSuccessDelegate successDel , getFriendErrorDelegate errorDel )
	{
		UserManager.Instance.lastKatokFriendSyncTime = System.DateTime.Now;
		ExternalPlatformManager.Instance.getFriendSuccessDel = successDel;
		ExternalPlatformManager.Instance.getFriendErrorDel = errorDel;
		ExternalPlatformManager.Instance.curPlatform.friends();

		return true;
	}
	
	/// <summary>
	/// On success and error alike, these logout callbacks mark the manager inited and rerun
	/// authorization, the same step onInitComplete takes.
	/// </summary>
	void logoutSuccessDelIn()
	{
		ExternalPlatformManager.Instance.isInited = true;
		ExternalPlatformManager.Instance.curPlatform.authorized();	
	}
	
	void logoutErrorDelIn(string status,string message)
	{
		ExternalPlatformManager.Instance.isInited = true;
		ExternalPlatformManager.Instance.curPlatform.authorized();
	}
}
