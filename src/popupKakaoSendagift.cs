/*
 * Shows the local Kakao profile and a scrolling list of friends who have played the game, and runs
 * the add-friend, remove-friend, gift and gift-block requests started from that list. Awake binds
 * the server reply handlers, Init fills the labels and builds the rows, and each row calls back
 * into OnClickBtnAddGameFriend or OnClickBtnGivePoint. Those store the target in lastPressedUser
 * and open a confirm popup, and the yes handler sends the request whose reply handler reads the
 * same field. Before a popup opens, the visible rows are copied onto a separate panel and the list
 * camera is hidden; the callbacks given to those popups reverse this.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

public class popupKakaoSendagift : popupGameObject
{
	private const int textNum_InviteConfirm = 810151;
	private const int textNum_InviteNotice = 810150;

	private const int textNum_CurrentFriend = 810125;
	private const int textNum_MaxFriend = 810126;
	private const int textNum_FriendUnit = 810076;

	public const float UPDATE_CHECK_TIME = 1.0f;

	[SerializeField] private UITexture userProfileImage;
	[SerializeField] private UILabel lblUserName;

	[SerializeField] private UILabel lblUserInfo;
	[SerializeField] private UILabel lblUserOnOffLabel;

	[SerializeField] private ListProcessAfterDrag listProcessAfterDrag;
	[SerializeField] private UIGrid gridFriendList;

	[SerializeField] private GameObject ListFriendList;

	[SerializeField] private GameObject btnConfirm;
	[SerializeField] private GameObject btnClose;

	[SerializeField] private UIPanel UIGridPanel;

	/// <summary>
	/// Account index of the friend targeted by the last row press. The add, remove and gift
	/// requests and the gift and remove reply handlers all read it, so it must be set before the
	/// confirm popup opens, and it stays the target until the next press.
	/// </summary>
	private long lastPressedUser;

	[SerializeField] private UIPanel panelListFriend;
	[SerializeField] private UIGrid gridListFriend;
	[SerializeField] private UIPanel panelListFriendOrg;
	[SerializeField] private Transform transformInitialGridListFriend;
	[SerializeField] private Transform transformInitialGridListFriendOrg;

	private ListKakaoInviteaFriend currentInviteItem;
	/// <summary>
	/// Together with loadCheckFlag, this lets Update load thumbnails once per stop of the list
	/// camera instead of every frame.
	/// </summary>
	private float lastCheckPos;
	private bool loadCheckFlag;

	[SerializeField] private Camera listCamera;
	[SerializeField] private UIViewport listCameraViewport;
	[SerializeField] private GameObject prefListRoot;

	[SerializeField] private Transform tl;
	[SerializeField] private Transform br;
	private DateTime lastCheckTime = DateTime.Now;

	private void Awake()
	{
		// Server replies for add, remove, gift and gift-block are routed to this popup's handlers
		// through these NetworkManager slots from Awake on.
		NetworkManager.Instance.AddFriendFromFriendKakaoDel =
			AddFriendFromFriendKakaoDelegate;
		NetworkManager.Instance.DelFriendFromFriendKakaoDel =
			DelFriendFromFriendKakaoDelegate;
		NetworkManager.Instance.SendGiftFriendKakaoDel = SendGiftFriendKakaoDelegate;
		NetworkManager.Instance.SetKatokGiftBlockedDel = SetKatokGiftBlockedDelegate;
		// The drag helper hands its items to DelegateOnDragFinished, which starts each row's
		// thumbnail load.
		listProcessAfterDrag.SetDelegate(DelegateOnDragFinished, null);
		listCameraViewport.sourceCamera = DlgRoot.Instance.mainCamera;
	}

	// Use this for initialization
	private void Start()
	{
		UIEventListener.Get(btnConfirm).onClick = OnClickBtnConfirm;
		UIEventListener.Get(btnClose).onClick = OnClickBtnClose;
	}

	// Update is called once per frame
	private void Update()
	{
		// Thumbnails load only after the list camera has stayed at the same y for at least one
		// second. Any movement resets the timer and clears loadCheckFlag; once loaded, the flag
		// blocks reloading until the next movement. For example, a scroll that stops at y = -252
		// loads rows 2 to 7 once, one second later.
		var currentCheckTime = DateTime.Now;
		var nowPos = listCamera.transform.localPosition.y;

		if (lastCheckPos == nowPos && !loadCheckFlag)
		{
			var spanTime = currentCheckTime - lastCheckTime;

			if (spanTime.TotalSeconds >= 1)
			{
				setThumbnailAll();

				lastCheckTime = currentCheckTime;
				loadCheckFlag = true;
			}
		}
		else
		{
			loadCheckFlag = false;
			lastCheckTime = currentCheckTime;
			lastCheckPos = nowPos;
		}
	}

	public void Init()
	{
		// Cleared here and paired with the showPopupBecauseAllPacketDelegated call at the end of
		// refreshListKakaoFriendList.
		isNoNeedToWaitForPacketsDelegate = false;

		// The profile image loads only when a URL is known, and startCheck is set only if the
		// scheduler returned a loader.
		if (KakaoLocalUser.Instance.profileImageUrl != null)
		{
			var loadImage =
				MTHttpImageSet.LoadProfileTextureWithSchedule(userProfileImage,
					KakaoLocalUser.Instance.profileImageUrl, null);

			if (loadImage != null)
			{
				loadImage.startCheck = true;
			}
		}

		lblUserName.text = KakaoLocalUser.Instance.nickName;

		lblUserInfo.text = string.Format("LV{0}\n{1}",
			UserManager.Instance.userInfo.Lv,
			UserManager.Instance.userInfo.NickName);

		// Either the Kakao-side message block or the server flag KatokGiftBlocked == 1 selects the
		// blocked label; SetKatokGiftBlockedDelegate repeats this same test after a change.
		if (KakaoLocalUser.Instance.messageBlocked ||
		    UserManager.Instance.userInfo.KatokGiftBlocked == 1)
		{
			lblUserOnOffLabel.text = TextTableManager.Instance.getText(810205);
		}
		else
		{
			lblUserOnOffLabel.text = TextTableManager.Instance.getText(810204);
		}

		// The list is first built from the data already held. When a platform exists, it is
		// rebuilt after a friend sync if UserManager asks for one, and straight away otherwise;
		// with no platform, this first build is the only one.
		refreshListKakaoFriendList();

		listProcessAfterDrag.SetDelegate(DelegateOnDragFinished, null);

		if (ExternalPlatformManager.Instance.curPlatform != null)
		{
			if (UserManager.Instance.isNecessaryKakaoFriendSync())
				ExternalPlatformManager.Instance.curPlatform.requestExternalFriendWithDelegate(
					KakaoFriendSyncComplete, KakaoFriendSyncError);
			else
				refreshListKakaoFriendList();
		}
	}

	private void KakaoFriendSyncComplete()
	{
		refreshListKakaoFriendList();
	}

	/// <summary>
	/// A sync failure clears the topmost popup and shows a confirm popup with a fixed message.
	/// </summary>
	private void KakaoFriendSyncError()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.AddPopupCommonConfirm("Error KakaoFriendSyncError");
		PWManager.Instance.pwm.executePopupSequence();
	}

	public void refreshListKakaoFriendList()
	{
		// 먼저 다 삭제		
		var childCount = gridListFriend.transform.childCount;
		// Children are destroyed from the last index down, and the drag helper's item list is then
		// cleared so it holds no rows from the previous build.
		for (var i = childCount - 1; i >= 0; i--)
		{
			NGUITools.Destroy(gridListFriend.transform.GetChild(i).gameObject);
		}

		listProcessAfterDrag.clearAllItem();

		var addCount = 0;
		var sortFriendInfo =
			new List<KatokFriend>(UserManager.Instance.dictServerFriendInfo.Values);
		// Rows appear in NickName order, compared with string.CompareTo.
		sortFriendInfo.Sort((x, y) => x.NickName.CompareTo(y.NickName));

		foreach (var value in sortFriendInfo)
		{
			// 게임에 접속한 적이 없으면 넘김
			if (value.Level == 0)
				continue;

			// Only friends whose account index equals a parsed userid in appFriends get a row;
			// appFriends is scanned linearly for each friend.
			KakaoFriends.Friend appFriend = null;
			foreach (var appfriend in KakaoFriends.Instance.appFriends)
			{
				var id = long.Parse(appfriend.userid);
				if (id == value.FriendAccountIDX)
				{
					appFriend = appfriend;
					break;
				}
			}

			if (appFriend != null)
			{
				var item = NGUITools.AddChild(gridListFriend.gameObject, ListFriendList);
				// addCount rises for every friend that passes the Level check, including ones
				// without an app match, so row names can skip numbers, e.g. FRIEND_0 followed by
				// FRIEND_2.
				item.name = string.Format("FRIEND_{0}", addCount);
				item.GetComponent<ListKakaoSendAgift>().Init(appFriend, value, this, null, listCamera);
				item.transform.localPosition = new Vector3(0, 0, 0);
				item.transform.localScale = new Vector3(1, 1, 1);

				listProcessAfterDrag.AddItem(item);
			}

			addCount++;
		}

		// Once all rows are added, the grid lays them out, the drag helper is forced to report its
		// items so thumbnails start, and the popup is released to show.
		gridListFriend.Reposition();
		listProcessAfterDrag.CallDelegateForce();

		showPopupBecauseAllPacketDelegated();
	}

	public void refreshListKakaoFriendListFail()
	{
	}

	private void OnClickBtnConfirm(GameObject go)
	{
		// The button toggles the server gift block. A Kakao message block shows a notice and
		// changes nothing. A set KatokGiftBlocked flag is cleared at once without a prompt.
		// Otherwise a confirm popup leads to OkUpdateUserKakao, which sets the flag. Both requests
		// are answered in SetKatokGiftBlockedDelegate.
		if (KakaoLocalUser.Instance.messageBlocked)
		{
			MoveItemsToCamera1();
			PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback(
				TextTableManager.Instance.getText(810649), OnClosePopup);
			PWManager.Instance.pwm.executePopupSequence();
		}
		else if (UserManager.Instance.userInfo.KatokGiftBlocked == 1)
		{
			NetworkManager.Instance.GetProxy().SetKatokGiftBlocked(HostID.HostID_Server,
				RmiContext.ReliableSend, UserManager.Instance.accountID, 0);
		}
		else
		{
			MoveItemsToCamera1();
			PWManager.Instance.pwm.AddPopupCommon(false,
				TextTableManager.Instance.getText(810650), OkUpdateUserKakao, NoPressed);
			PWManager.Instance.pwm.executePopupSequence();
		}
	}

	private void OnClickBtnClose(GameObject go)
	{
		CloseDlg();
	}

	public void CloseDlg()
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}

	private bool AddFriendFromFriendKakaoDelegate(HostID remote, RmiContext rmiContext,
		short error, long friendKakaoIDX)
	{
		// Only the three listed codes show a popup; other codes are ignored and the handler still
		// returns true. On success the friend is added to inviteFriendList, its name is taken from
		// dictServerFriendInfo (falling back to "NO NAME"), and the list is rebuilt.
		switch ((errorType) error)
		{
			case errorType.NoError:
				UserManager.Instance.inviteFriendList.Add(friendKakaoIDX);
				var name = "NO NAME";
				foreach (var value in UserManager.Instance.dictServerFriendInfo)
				{
					if (value.Value.FriendAccountIDX == friendKakaoIDX)
					{
						name = value.Value.NickName;
						break;
					}
				}

				MoveItemsToCamera1();
				PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback(
					string.Format(TextTableManager.Instance.getText(810284), name),
					OnClosePopup);
				PWManager.Instance.pwm.executePopupSequence();
				refreshListKakaoFriendList();
				break;
			case errorType.AlreadyRequestFriend:
				// 이미 친구 요청을 보낸 상대입니다
				MoveItemsToCamera1();
				PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback(
					TextTableManager.Instance.getText(810340), OnClosePopup);
				PWManager.Instance.pwm.executePopupSequence();
				break;
			case errorType.AlreadyFullFriendLimit:
				// 현재 친구 리스트가 다 찼습니다
				MoveItemsToCamera1();
				PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback(
					TextTableManager.Instance.getText(810111), OnClosePopup);
				PWManager.Instance.pwm.executePopupSequence();
				break;
		}

		return true;
	}

	private bool DelFriendFromFriendKakaoDelegate(HostID remote, RmiContext rmiContext,
		short error, long friendKakaoIDX)
	{
		// The removed entry is chosen by lastPressedUser, not by the friendKakaoIDX argument, and
		// CurrentFriend is then reset to the list's new count cast to short.
		switch ((errorType) error)
		{
			case errorType.NoError:
				{
					foreach (var friend in UserManager.Instance.friendList)
					{
						if (lastPressedUser == friend.AccountIDX)
						{
							// The break right after Remove ends the loop before the enumerator
							// advances, since a List enumerator throws once its list has changed.
							UserManager.Instance.friendList.Remove(friend);
							break;
						}
					}

					UserManager.Instance.userInfo.CurrentFriend = (short) UserManager.Instance.friendList.Count;
					refreshListKakaoFriendList();
				}
				break;
		}

		return true;
	}

	private bool SendGiftFriendKakaoDelegate(HostID remote, RmiContext rmiContext,
		short error, long friendKakaoIDX, byte checkBlock, int classID, short itemCount)
	{
		// Gifting takes two requests. OkGivePoint sends SendGiftFriendKakao with 1, and a reply
		// with checkBlock 1 and no error sends a Kakao image message to lastPressedUser. When that
		// message succeeds, the request is sent again with 0, and a later reply with checkBlock
		// other than 1 and no error finishes in finishSendGiftDelegate.
		if (checkBlock == 1)
		{
			if (error == 1)
			{
				MoveItemsToCamera1();
				PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback(
					TextTableManager.Instance.getText(810729), OnClosePopup);
				PWManager.Instance.pwm.executePopupSequence();
			}
			else if (error == (short) errorType.NoError)
			{
				var senderKakao = KakaoLocalUser.Instance.userId;
				var receiverName = "NO NAME";
				foreach (var value in UserManager.Instance.dictServerFriendInfo)
				{
					if (value.Value.FriendAccountIDX == lastPressedUser)
					{
						receiverName = value.Value.NickName;
						break;
					}
				}

				var metaInfo = new Dictionary<string, string>();
				metaInfo.Add("message", string.Format(TextTableManager.Instance.getText(810720),
					senderKakao));
				metaInfo.Add("tag1", receiverName);

				var ipm = new kakaoTalkPlatformImp.SendInviteImageMessageParam();
				ipm.templateId = "1238";
				ipm.receiverId = lastPressedUser.ToString();
				ipm.executeUrl = string.Empty;
				ipm.metaInfo = metaInfo;
				ipm.complete = sendExternalGiftFriendKakaoSuccessDelegate;
				ipm.error = sendExternalGiftFriendKakaoErrorDelegate;

				ExternalPlatformManager.Instance.curPlatform.sendInviteImageMessage(ipm);
			}
			else
			{
				MoveItemsToCamera1();
				PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback(
					TextTableManager.Instance.getText(810729), OnClosePopup);
				PWManager.Instance.pwm.executePopupSequence();
			}
		}
		else
		{
			// KakaoGiftCoolTime has its own notice; every other error shares the generic failure
			// notice also used in the checkBlock branch.
			switch ((errorType) error)
			{
				case errorType.NoError:
					finishSendGiftDelegate();
					break;
				case errorType.KakaoGiftCoolTime:
					MoveItemsToCamera1();
					PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback(
						TextTableManager.Instance.getText(810642), OnClosePopup);
					PWManager.Instance.pwm.executePopupSequence();
					break;
				default:
					MoveItemsToCamera1();
					PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback(
						TextTableManager.Instance.getText(810729), OnClosePopup);
					PWManager.Instance.pwm.executePopupSequence();
					break;
			}
		}

		return true;
	}

	private bool SetKatokGiftBlockedDelegate(HostID remote, RmiContext rmiContext,
		short error, long accountIDX, byte katokGiftBlocked)
	{
		switch ((errorType) error)
		{
			case errorType.NoError:
				// The server's value is stored first so that the label test below sees it.
				UserManager.Instance.userInfo.KatokGiftBlocked = katokGiftBlocked;

				if (KakaoLocalUser.Instance.messageBlocked ||
				    UserManager.Instance.userInfo.KatokGiftBlocked == 1)
				{
					lblUserOnOffLabel.text = TextTableManager.Instance.getText(810205);
				}
				else
				{
					lblUserOnOffLabel.text = TextTableManager.Instance.getText(810204);
				}

				break;
		}

		return true;
	}

	/// <summary>
	/// Items are GameObjects; entries without a ListKakaoSendAgift component are skipped.
	/// </summary>
	private void DelegateOnDragFinished(ArrayList items)
	{
		for (var i = 0; i < items.Count; i++)
		{
			var item = ((GameObject) items[i]).GetComponent<ListKakaoSendAgift>();
			if (item != null)
				item.StartLoadThumnail();
		}
	}

	public void OnClickBtnAddGameFriend(KatokFriend pressedFriend)
	{
		var isFriend = false;
		// lastPressedUser is set before the search so it holds the target on both branches.
		// Membership in friendList chooses between the remove confirmation and the add
		// confirmation.
		lastPressedUser = pressedFriend.FriendAccountIDX;
		foreach (var friend in UserManager.Instance.friendList)
		{
			if (pressedFriend.FriendAccountIDX == friend.AccountIDX)
			{
				lastPressedUser = pressedFriend.FriendAccountIDX;
				isFriend = true;
				break;
			}
		}

		var name = "NO NAME";
		foreach (var value in UserManager.Instance.dictServerFriendInfo)
		{
			if (value.Value.FriendAccountIDX == lastPressedUser)
			{
				name = value.Value.NickName;
				break;
			}
		}

		if (isFriend) // 친구추가 되어 있다는 상태에서 누른 경우. 
		{
			MoveItemsToCamera1();
			PWManager.Instance.pwm.AddPopupCommon(false, string.Format(
					TextTableManager.Instance.getText(810740), name), OkDelFriendFromFriendKakao,
				NoPressed);
			PWManager.Instance.pwm.executePopupSequence();
		}
		else
		{
			MoveItemsToCamera1();
			PWManager.Instance.pwm.AddPopupCommon(false, string.Format(
					TextTableManager.Instance.getText(810739), name), OkAddFriendFromFriendKakao,
				NoPressed);
			PWManager.Instance.pwm.executePopupSequence();
		}
	}

	public void OnClickBtnGivePoint(KatokFriend pressedFriend)
	{
		// Stores the target for OkGivePoint and the gift replies; the popup text uses the pressed
		// friend's own NickName.
		lastPressedUser = pressedFriend.FriendAccountIDX;

		MoveItemsToCamera1();
		PWManager.Instance.pwm.AddPopupCommon(false,
			string.Format(TextTableManager.Instance.getText(810724), pressedFriend.NickName),
			OkGivePoint, NoPressed);
		PWManager.Instance.pwm.executePopupSequence();
	}

	private void OkUpdateUserKakao()
	{
		MoveItemsToCamera2();
		PWManager.Instance.pwm.clearToppestPopup();

		NetworkManager.Instance.GetProxy().SetKatokGiftBlocked(HostID.HostID_Server,
			RmiContext.ReliableSend, UserManager.Instance.accountID, 1);
	}

	private void OkGivePoint()
	{
		MoveItemsToCamera2();
		PWManager.Instance.pwm.clearToppestPopup();

		NetworkManager.Instance.GetProxy().SendGiftFriendKakao(HostID.HostID_Server,
			RmiContext.ReliableSend, UserManager.Instance.userInfo.AccountIDX,
			lastPressedUser, 1);
	}

	private void sendExternalGiftFriendKakaoSuccessDelegate()
	{
		// Second stage of the gift flow: the same request with 0, sent only after the Kakao
		// message call reports success.
		NetworkManager.Instance.GetProxy().SendGiftFriendKakao(HostID.HostID_Server,
			RmiContext.ReliableSend, UserManager.Instance.userInfo.AccountIDX,
			lastPressedUser, 0);
	}

	private void finishSendGiftDelegate()
	{
		var name = "NO NAME";
		foreach (var value in UserManager.Instance.dictServerFriendInfo)
		{
			if (value.Value.FriendAccountIDX == lastPressedUser)
			{
				name = value.Value.NickName;
				// SendGiftDate is stamped with local time on the matching entry before the list is
				// rebuilt from dictServerFriendInfo.
				value.Value.SendGiftDate = DateTime.Now;
				break;
			}
		}

		MoveItemsToCamera1();
		PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback(string.Format(
				TextTableManager.Instance.getText(810728), name), OnClosePopup);
		PWManager.Instance.pwm.executePopupSequence();
		refreshListKakaoFriendList();
	}

	private void sendExternalGiftFriendKakaoErrorDelegate(string status, string message)
	{
		MoveItemsToCamera1();
		// KakaoStatusCodeMessage turns Kakao's status and message into the text shown.
		PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback(
			KakaoStatusCodeMessage.Instance.GetStatusCodeMessage(status, message),
			OnClosePopup);
		PWManager.Instance.pwm.executePopupSequence();
	}

	private void OkDelFriendFromFriendKakao()
	{
		// Each yes handler restores the live list and closes the confirm popup before sending; the
		// reply handler copies the rows again before opening its own popup.
		MoveItemsToCamera2();
		PWManager.Instance.pwm.clearToppestPopup();

		NetworkManager.Instance.GetProxy().DelFriendFromFriendKakao(HostID.HostID_Server,
			RmiContext.ReliableSend, UserManager.Instance.userInfo.AccountIDX,
			lastPressedUser);
	}

	private void OkAddFriendFromFriendKakao()
	{
		MoveItemsToCamera2();
		PWManager.Instance.pwm.clearToppestPopup();

		NetworkManager.Instance.GetProxy().AddFriendFromFriendKakao(HostID.HostID_Server,
			RmiContext.ReliableSend, UserManager.Instance.userInfo.AccountIDX,
			lastPressedUser);
	}

	private void NoPressed()
	{
		MoveItemsToCamera2();
		PWManager.Instance.pwm.clearToppestPopup();
	}

	public void MoveItemsToCamera1()
	{
		// MoveItemsToCamera1 and MoveItemsToCamera2 are meant to alternate. A second call of 1
		// adds another set of copies to panelListFriendOrg, and one call of 2 removes every copy
		// at once.
		listCamera.gameObject.SetActive(false);
		copyViewKakaoFriend();
	}

	public void MoveItemsToCamera2()
	{
		listCamera.gameObject.SetActive(true);
		clearViewKakaoFriend();
	}

	public void OnClosePopup()
	{
		// Closes the notice first, then restores the live list.
		PWManager.Instance.pwm.clearToppestPopup();
		MoveItemsToCamera2();
	}

	public void copyViewKakaoFriend()
	{
		var count = 0;
		// The camera's y is cast to int before the integer division by -126, and an item's y
		// divided the same way gives its row index. At y = -300, listTop = 2 and listOffset = -300
		// % 126 = -48. Rows 2 through 7 are copied, and row 3 lands at 300 - 1 * 126 + 48 = 222
		// with z = -10.
		var listTop = (int) listCamera.transform.localPosition.y / -126;
		var listOffset = listCamera.transform.localPosition.y % 126;

		var items = gridListFriend.gameObject.GetComponentsInChildren<ListKakaoSendAgift>();

		foreach (var item in items)
		{
			if ((int) item.transform.localPosition.y / -126 >= listTop)
			{
				if ((int) item.transform.localPosition.y / -126 < listTop + 6)
				{
					var _go = NGUITools.AddChild(panelListFriendOrg.gameObject,
						ListFriendList);
					_go.GetComponent<ListKakaoSendAgift>().InitCopy(item);
					_go.transform.localPosition = new Vector3(0,
						300 - ((int) item.transform.localPosition.y / -126 - listTop) *
						126 - listOffset, -10);
					count++;
				}
			}
		}
	}

	public void clearViewKakaoFriend()
	{
		// Removes every copy made by copyViewKakaoFriend.
		var items =
			panelListFriendOrg.gameObject.GetComponentsInChildren<ListKakaoSendAgift>();

		foreach (var item in items)
		{
			NGUITools.Destroy(item.gameObject);
		}
	}

	public void setThumbnailAll()
	{
		// Uses the same six-row window as copyViewKakaoFriend and starts loads only for rows whose
		// thumbnail is not yet loaded, so repeated calls do not restart loads.
		var listTop = (int) listCamera.transform.localPosition.y / -126;
		var items = gridListFriend.gameObject.GetComponentsInChildren<ListKakaoSendAgift>();

		foreach (var item in items)
		{
			if ((int) item.transform.localPosition.y / -126 >= listTop)
			{
				if ((int) item.transform.localPosition.y / -126 < listTop + 6)
				{
					if (!item.IsThumbnailLoaded())
						item.StartLoadThumnail();
				}
			}
		}
	}
}
