/*
 * Base MonoBehaviour for external platform actions such as login, friends, messaging, leaderboards
 * and token caching. Each virtual operation here does nothing and returns true, so subclasses
 * override only what a platform supports. getExtPlatformImp gives subclasses a platform
 * implementation, chosen by ExternalPlatformManager's current platform kind, that is created on
 * first use and then cached in extPlatformImp.
 */
using UnityEngine;

public class externalPlatform : MonoBehaviour
{
	/// <summary>
	/// Cached implementation; stays null until getExtPlatformImp meets a supported platform kind.
	/// </summary>
	externalPlatformImp	extPlatformImp = null;
	public virtual bool init()
	{
		return true;
	}
	
	public virtual bool authorized()
	{
		return true;
	}
	
	public virtual bool login()
	{
		return true;
	}
	
	public virtual bool loginWithWebview()
	{
		return true;
	}
	
	public virtual bool localUser()
	{
		return true;
	}
	
	public virtual bool friends()
	{
		return true;
	}
	
	public virtual bool sendMessage(object objParam)
	{
		return true;
	}
	
	public virtual bool sendImageMessage(object objParam)
	{
		return true;
	}
	
	public virtual bool sendInviteImageMessage(object objParam)
	{
		return true;
	}
	
	public virtual bool postToSNS()
	{
		return true;
	}
	
	public virtual bool logout()
	{
		return true;
	}
	
	public virtual bool unregister()
	{
		return true;
	}

	public virtual bool showAlertMessage()
	{
		return true;
	}
	
	public virtual bool loadGameInfo()
	{
		return true;
	}
	
	public virtual bool loadGameUserInfo()
	{
		return true;
	}
	
	public virtual bool updateUser(object objParam)
	{
		return true;	
	}
	
	public virtual bool useHeart()
	{
		return true;	
	}
	
	public virtual bool updateResult()
	{
		return true;
	}
	
	public virtual bool updateMultipleResults()
	{
		return true;
	}
	
	public virtual bool loadLeaderboard()
	{
		return true;
	}
	
	public virtual bool blockMessage()
	{
		return true;	
	}
	
	public virtual bool sendGameMessage(object objParam)
	{
		return true;	
	}
	
	public virtual bool sendInviteGameMessage(object objParam)
	{
		return true;
	}
	
	public virtual bool acceptGameMessage()
	{
		return true;
	}
	
	public virtual bool loadGameFriends()
	{
		return true;
	}
	
	public virtual bool loadGameMessages()
	{
		return true;
	}
	
	public virtual bool acceptAllGameMessages()
	{
		return true;
	}
	
	public virtual bool deleteUser()
	{
		return true;	
	}
	
	public virtual bool updateTokenCache()
	{
		return true;	
	}
	
	public virtual bool hasValidTokenCache()
	{
		return true;	
	}
	
	public virtual bool test()
	{
		return true;	
	}
	
	/// <summary>
	/// The base version calls neither delegate and just returns true.
	/// </summary>
	public virtual bool requestExternalFriendWithDelegate(getFriendSuccessDelegate successDel, getFriendErrorDelegate errorDel)
	{
		return true;
	}
	
	/// <summary>
	/// Only the KAKAOTALK kind creates an implementation (kakaoTalkPlatformImp). For any other kind
	/// the field stays null, this returns null, and the switch runs again on the next call. Once
	/// set, later calls return the same instance even if the platform kind has changed.
	/// </summary>
	protected externalPlatformImp getExtPlatformImp()
	{
		if(extPlatformImp == null)
		{
			switch(ExternalPlatformManager.Instance.curPlatformKind)
			{
			case ExternalPlatformManager.PlatformKind.KAKAOTALK:
				extPlatformImp = new kakaoTalkPlatformImp();				
				break;
			default:
				break;	
			}
		}
		
		return extPlatformImp;	
	}
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
}
