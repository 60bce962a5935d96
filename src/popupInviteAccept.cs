/*
 * Shows pending friend invitations as a list of rows, one for each entry in UserManager's
 * inviting-friend list. Each row can accept, refuse or open a detail popup for its invitation.
 * popupInviteAccept.Init builds the rows in list order and gives each one its position as a child
 * index. A row sends an accept or decline request and registers its reply handler on
 * NetworkManager. On a successful reply the row updates the shared UserManager lists, then asks
 * the popup three transform levels up to delete it by index. The popup then renumbers the
 * remaining rows and calls the delegate it received at Init.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using Nettention.Proud;

/// <summary>
/// One invitation row. Init must run before any click, because the handlers read friendInfo and the
/// buttons are wired there.
/// </summary>
public class listInvitingFriendList : MonoBehaviour
{
	[SerializeField]
	private GameObject btnAccept;
	[SerializeField]
	private UILabel lblAccept;
	
	[SerializeField]
	private GameObject btnRefuse;
	[SerializeField]
	private UILabel lblRefuse;
	[SerializeField]
	private UILabel lblUserName;
	
	[SerializeField]
	private GameObject btnArrow;
	
	[SerializeField]
	private UISprite spriteAlignment;
	[SerializeField]
	private UISprite spriteMBFrame;
	[SerializeField]
	private UISprite spriteMBBG;
	[SerializeField]
	private UISprite spriteRarity;
	[SerializeField]
	private UISprite spriteSpecies;
	[SerializeField]
	private UITexture textureMonsterImage;
	
	[SerializeField]
	private UISprite spriteNew;
	[SerializeField]
	private UILabel txtLevel;
	[SerializeField]
	private UILabel txtUserName;
	
	//slot index
	private Friend friendInfo;
	/// <summary>
	/// Position of this row among the grid's children. deleteInvitingFriendObj uses it with
	/// GetChild, so it is reset through setChildIndex after every deletion to stay in step with the
	/// grid order.
	/// </summary>
	public int childIndex;

	/// <summary>
	/// The local friend count is checked first, so a full list (e.g. CurrentFriend 50 and MaxFriend
	/// 50) shows a notice without contacting the server.
	/// </summary>
	private void OnClickBtnAccept(GameObject go)
	{
		SetNew(false);
		
		// 친구 넣을 자리있는지 체크
		if (UserManager.Instance.userInfo.CurrentFriend >= UserManager.Instance.userInfo.MaxFriend)
		{
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(TEXT_UI.POPUP_INVITE_ACCEPT_NOSLOT));
			PWManager.Instance.pwm.executePopupSequence();
		}
		else
		{
			// The handler is assigned, not added, before the request goes out, so the row that
			// sent the most recent request is the one whose handler is set.
			NetworkManager.Instance.SetFriendResponseDel = SetFriendResponseDelegate;
			NetworkManager.Instance.GetProxy().SetFriendResponse(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, friendInfo.AccountIDX);
		}
	}
	private void OnClickBtnRefuse(GameObject go)
	{
		SetNew(false);

		// Refusing goes through a confirmation popup; only its yes callback, friendRequestRefuse,
		// sends the decline.
		PWManager.Instance.pwm.AddPopupCommon(false, TextTableManager.Instance.getText(TEXT_UI.POPUP_INVITE_ACCEPT_REFUSECONFIRM), friendRequestRefuse, null);
		PWManager.Instance.pwm.executePopupSequence();
	}

	private void friendRequestRefuse ()
	{
		// The confirmation popup is closed before the decline request is sent.
		PWManager.Instance.pwm.clearToppestPopup();

		NetworkManager.Instance.DclineFriendDel = DclineFriendDelegate;
		NetworkManager.Instance.GetProxy().DclineFriend (HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, friendInfo.AccountIDX);
		
	}

	private void OnClickBtnArrow(GameObject go)
	{
		SetNew(false);
		
		PWManager.Instance.pwm.AddPopupFriendInvitation(true, friendInfo, popupFriendInvitationDelegateYes, false);
		PWManager.Instance.pwm.executePopupSequence();
	}
	
	/// <summary>
	/// Runs when yes is chosen in the invitation detail popup; it removes only this row from the
	/// grid and leaves UserManager's lists as they are.
	/// </summary>
	private void popupFriendInvitationDelegateYes()
	{
		// The popupInviteAccept is looked up exactly three transform levels above the row, so the
		// row must stay nested at that depth for this call to find it.
		this.transform.parent.parent.parent.GetComponent<popupInviteAccept>().deleteInvitingFriendObj(childIndex);
	}
	
	/// <summary>
	/// Binds the row to one invitation and fills its labels. With Enhance above 0 the monster line
	/// reads '&lt;enhance text&gt; &lt;name&gt; [LV 12]'; otherwise it reads '&lt;name&gt; [LV
	/// 12]'. The owner line reads '&lt;name&gt; [LV 30]'.
	/// </summary>
	public void Init(Friend frInfo, int _childIndex)
	{
		friendInfo = frInfo;
		childIndex = _childIndex;

		UIEventListener.Get(btnAccept).onClick = OnClickBtnAccept;
		UIEventListener.Get(btnRefuse).onClick = OnClickBtnRefuse;
		// A click anywhere on the row opens the detail popup, not only a click on the arrow.
		UIEventListener.Get(gameObject).onClick = OnClickBtnArrow;

		lblAccept.text = TextTableManager.Instance.getText(TEXT_UI.POPUP_INVITE_ACCEPT_OK);
		lblRefuse.text = TextTableManager.Instance.getText(TEXT_UI.POPUP_INVITE_ACCEPT_NO);


		lblUserName.text = TextTableManager.Instance.getText(TEXT_UI.POPUP_INVITE_ACCEPT_REFUSE);

		string strMonsterName;
		if (frInfo.Enhance > 0)
		{
			strMonsterName = string.Format ("{0} {1}", TextTableManager.Instance.getText(TEXT_UI.PLUS_ENHANCE), TextTableManager.Instance.getText(MonsterInfoManager.Instance[frInfo.ClassID].MonNameTextID));
		}
		else
		{
			strMonsterName = TextTableManager.Instance.getText(MonsterInfoManager.Instance[frInfo.ClassID].MonNameTextID);
		}
		txtLevel.text = new StringBuilder().AppendFormat("{0} [LV {1}]", strMonsterName, frInfo.MonsterLevel).ToString();

		txtUserName.text = new StringBuilder().AppendFormat("{0} [LV {1}]", frInfo.Name, frInfo.Level).ToString();

		commonFuction.SetMonsterBox (true, frInfo, textureMonsterImage, null, spriteMBBG, spriteMBFrame, spriteAlignment, spriteRarity, spriteSpecies);

		// The new marker starts hidden; popupInviteAccept.Init sets it right after through SetNew.
		spriteNew.gameObject.SetActive(false);

		// This runs after SetMonsterBox, so this frame sprite replaces whatever frame
		// SetMonsterBox set.
		if (friendInfo.Reborn > 0)
		{
			spriteMBFrame.spriteName = "monsternext-03";
		}
	}
	
	public void SetNew(bool isNew)
	{
		spriteNew.gameObject.SetActive(isNew);
	}
	
	public void setChildIndex(int index)
	{
		childIndex = index;
	}
	
	/// <summary>
	/// Moves the first entry whose account index matches from the inviting list to the friend list.
	/// With no match, both lists stay unchanged. The break stops the loop right after RemoveAt,
	/// which shifts later items down one place.
	/// </summary>
	private void moveInvitingFriendToRealFriend()
	{
		for(int i = 0; i < UserManager.Instance.invitingFriendList.Count; ++i)
		{
			if (UserManager.Instance.invitingFriendList[i].AccountIDX == friendInfo.AccountIDX)
			{
				UserManager.Instance.friendList.Add(friendInfo);
				UserManager.Instance.invitingFriendList.RemoveAt(i);
				break;
			}
		}
	}
	
	/// <summary>
	/// Removes only the first inviting entry whose account index matches; with no match, nothing
	/// changes.
	/// </summary>
	private void RemoveInvitingFriend()
	{
		for(int i = 0; i < UserManager.Instance.invitingFriendList.Count; ++i)
		{
			if (UserManager.Instance.invitingFriendList[i].AccountIDX == friendInfo.AccountIDX)
			{
				UserManager.Instance.invitingFriendList.RemoveAt(i);
				break;
			}
		}
	}

	/// <summary>
	/// Handles the accept reply and returns true for every error code.
	/// </summary>
	private bool SetFriendResponseDelegate(HostID remote, RmiContext rmiContext, Int16 error, User user)
	{
		errorType et = (errorType)error;
		switch (et)
		{
		case errorType.NoError:
			// The server's User replaces the local one, and its remaining energy and battle point
			// seconds become absolute times. For example, with EnergySecond 120 at 10:00:00,
			// LastTime becomes 10:02:00.
			UserManager.Instance.userInfo = user;
			
			DateTime now = System.DateTime.Now;
			UserManager.Instance.userInfo.LastTime = now + TimeSpan.FromSeconds(UserManager.Instance.userInfo.EnergySecond);
			UserManager.Instance.userInfo.LastBpTime = now + TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);
			
			PWManager.Instance.pwm.AddPopupCommonConfirm (new StringBuilder().AppendFormat(TextTableManager.Instance.getText(TEXT_UI.POPUP_INVITE_ACCEPT_CANCEL), friendInfo.Name).ToString());
			PWManager.Instance.pwm.executePopupSequence();
			
			moveInvitingFriendToRealFriend();
			
			// The row is deleted after userInfo is replaced, so the popup's refreshed
			// current-friend count comes from the server's User.
			this.transform.parent.parent.parent.GetComponent<popupInviteAccept>().deleteInvitingFriendObj(childIndex);
			
			SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.Success);
			break;
			
		case errorType.AlreadyFullTargetFriendLimit:
			PWManager.Instance.pwm.AddPopupCommonConfirm (TextTableManager.Instance.getText(TEXT_UI.POPUP_INVITE_ACCEPT_MAX));
			PWManager.Instance.pwm.executePopupSequence();
			break;
			
		case errorType.AlreadyFullFriendLimit:
			PWManager.Instance.pwm.AddPopupCommonConfirm (TextTableManager.Instance.getText(TEXT_UI.POPUP_INVITE_TARGETMAX));
			PWManager.Instance.pwm.executePopupSequence();
			break;
			
		// Any other error code is ignored and no message is shown.
		default:
			break;
		}
		
		return true;
	}
	
	/// <summary>
	/// Handles the decline reply. Only NoError changes anything: it drops the invitation from
	/// UserManager and removes this row. True is returned in all cases.
	/// </summary>
	private bool DclineFriendDelegate(HostID remote, RmiContext rmiContext, Int16 error)
	{
		errorType et = (errorType)error;
		switch (et)
		{
		case errorType.NoError:
			RemoveInvitingFriend();
			this.transform.parent.parent.parent.GetComponent<popupInviteAccept>().deleteInvitingFriendObj(childIndex);
			break;

		default:
			break;
		}
		
		return true;
	}

}//-----------------------------------------------------------------------
//PopupInviteAccept child -> PopupCommon child ->  ListFriendList
//-----------------------------------------------------------------------
public class popupInviteAccept : popupGameObject
{
	#region Control Accessors
	[SerializeField]
	private GameObject btnClose;

	[SerializeField]
	private GameObject btnConfirm;
	[SerializeField]
	private UILabel lblConfirm;

	[SerializeField]
	private UILabel lblCurrentFriend;
	[SerializeField]
	private UILabel lblCurrentFriendUnit;

	[SerializeField]
	private UILabel lblMaxFriend;
	[SerializeField]
	private UILabel lblMaxFriendUnit;

	[SerializeField]
	private UILabel txtCurrentFriend;
	[SerializeField]
	private UILabel txtMaxFriend;

	[SerializeField]
	private UIGrid gridFriendList;

	/// <summary>
	/// Row prefab; each instance must carry a listInvitingFriendList component, which Init fetches
	/// right after AddChild.
	/// </summary>
	[SerializeField]
	private GameObject ListInvitingFriendListPrefab;

	[SerializeField]
	private UISprite spritePopupTitle;

	/// <summary>
	/// Set by Init and called at the end of every deleteInvitingFriendObj.
	/// </summary>
	private YesBtnClicked popupFriendDelegate;
	#endregion

	#region Custom Methods
	/// <summary>
	/// The close and confirm buttons behave the same way: mark invite news as seen, close the
	/// topmost popup, then run the popup sequence.
	/// </summary>
	private void OnClickBtnClose(GameObject go)
	{
		NewManager.Instance.SawNew(NewManager.NewType.Invite);
		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.executePopupSequence();
	}
	private void OnClickBtnConfirm(GameObject go)
	{
		NewManager.Instance.SawNew(NewManager.NewType.Invite);

		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.executePopupSequence();
	}
	
	/// <summary>
	/// Builds one row per invitation in list order, so at first row i matches
	/// invitingFriendList[i]. The popup object is hidden while the rows are built and shown again
	/// at the end.
	/// </summary>
	public void Init(YesBtnClicked del)
	{
		gameObject.SetActive(false);

		popupFriendDelegate = del;

		UIEventListener.Get(btnClose).onClick = OnClickBtnClose;
		UIEventListener.Get(btnConfirm).onClick = OnClickBtnConfirm;

		lblConfirm.text = TextTableManager.Instance.getText(TEXT_UI.INFORMATION_WINDOW_SMALL_OK);

		lblCurrentFriend.text = TextTableManager.Instance.getText(TEXT_UI.GROUP_AND);
		lblMaxFriend.text = TextTableManager.Instance.getText(TEXT_UI.GROUP_CENTER);

		txtCurrentFriend.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.BP_MAX_FORMAT), UserManager.Instance.userInfo.CurrentFriend);
		txtMaxFriend.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.BP_MAX_FORMAT), UserManager.Instance.userInfo.MaxFriend);

		int i = 0;
		foreach(Friend friendInfo in UserManager.Instance.invitingFriendList)
		{
			GameObject go = NGUITools.AddChild(gridFriendList.gameObject, ListInvitingFriendListPrefab);
			go.GetComponent<listInvitingFriendList>().Init(friendInfo, i);
			
			// The new marker follows NewManager's per-account state for each invitation.
			go.GetComponent<listInvitingFriendList>().SetNew(NewManager.Instance.IsNew(NewManager.NewType.Invite, friendInfo.AccountIDX, true));
			
			++i;
		}

		gameObject.SetActive(true);
	}

	/// <summary>
	/// Removes the row at btnIndex and detaches it from the grid before Destroy. Unity defers
	/// Destroy to the end of the frame, and detaching keeps childCount and GetChild from still
	/// counting the row in this frame. Every remaining child is then renumbered to its new
	/// position; e.g. deleting index 1 of 4 leaves three rows numbered 0, 1 and 2.
	/// </summary>
	public void deleteInvitingFriendObj(int btnIndex)
	{
		List<Transform> goList = new List<Transform>();
		goList.Add (gridFriendList.transform.GetChild (btnIndex).gameObject.transform);
		
		gridFriendList.transform.GetChild (btnIndex).gameObject.transform.parent = null;
		
		Destroy (goList [0].gameObject);
		
		gridFriendList.Reposition();
		
		// Deactivating and reactivating the grid object makes its components run their disable and
		// enable handlers again.
		gridFriendList.gameObject.SetActive (false);
		gridFriendList.gameObject.SetActive (true);
		
		int childCount = gridFriendList.transform.childCount;
		
		for (int i=childCount - 1; i >= 0; i--)
		{
			gridFriendList.transform.GetChild (i).GetComponent<listInvitingFriendList>().setChildIndex(i);
		};
		
		txtCurrentFriend.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.BP_MAX_FORMAT), UserManager.Instance.userInfo.CurrentFriend);
		popupFriendDelegate.Invoke();
	}

	#endregion
}
