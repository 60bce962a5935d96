/*
 * Default platform backend where every method is a virtual no-op returning true. kakaoTalkPlatform
 * forwards each of its calls to the matching Imp method here, so overriding one in a subclass
 * changes that call's behaviour and result.
 */
using UnityEngine;

public class externalPlatformImp : MonoBehaviour {
	/// <summary>
	/// A true result here reports success without doing anything.
	/// </summary>
	public virtual bool initImp()	{ return true;	}
	public virtual bool authorizedImp()	{ return true;	}
	public virtual bool loginImp()	{ return true;	}
	public virtual bool loginWithWebviewImp()	{ return true;	}
	public virtual bool localUserImp()	{ return true;	}
	public virtual bool friendsImp()	{ return true;	}
	public virtual bool sendMessageImp(System.Object objParam)	{ return true;	}
	public virtual bool sendImageMessageImp(System.Object objParam)	{ return true;	}
	public virtual bool sendInviteImageMessageImp(System.Object objParam)	{ return true;	}
	public virtual bool postToSNSImp()	{ return true;	}
	public virtual bool logoutImp()	{ return true;	}
	public virtual bool unregisterImp()	{ return true;	}
	public virtual bool showAlertMessageImp()	{ return true;	}
	public virtual bool loadGameInfoImp()	{ return true;	}
	public virtual bool loadGameUserInfoImp()	{ return true;	}
	public virtual bool updateUserImp(System.Object objParam)	{ return true;	}
	public virtual bool useHeartImp()	{ return true;	}
	public virtual bool updateResultImp()	{ return true;	}
	public virtual bool updateMultipleResultsImp()	{ return true;	}
	public virtual bool loadLeaderboardImp()	{ return true;	}
	public virtual bool blockMessageImp()	{ return true;	}
	public virtual bool sendGameMessageImp(System.Object objParam)	{ return true;	}
	public virtual bool sendInviteGameMessageImp(System.Object objParam)	{ return true;	}
	public virtual bool acceptGameMessageImp()	{ return true;	}
	public virtual bool loadGameFriendsImp()	{ return true;	}
	public virtual bool loadGameMessagesImp()	{ return true;	}
	public virtual bool acceptAllGameMessagesImp()	{ return true;	}
	public virtual bool deleteUserImp()	{ return true;	}
	public virtual bool updateTokenCacheImp()	{ return true;	}
	public virtual bool hasValidTokenCacheImp()	{ return true;	}
	public virtual bool testImp()	{ return true;	}
	/// <summary>
	/// Ignores both delegates, so neither callback fires unless a subclass calls them.
	/// </summary>
	public virtual bool requestExternalFriendWithDelegateImp(getFriendSuccessDelegate successDel, getFriendErrorDelegate errorDel)
	{ return true; }




	void Start () {
	
	}
	
	
	void Update () {
	
	}
}
