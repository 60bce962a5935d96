/*
 * A scrolling list row in the gift-sending popup that shows one friend's picture, name, level and
 * two buttons: add as game friend and give points. Init fills the row from the friend's account
 * data, InitNoUser fills it for a friend with no game account, and InitCopy copies another row's
 * visible state. The thumbnail load is deferred: StartLoadThumnail sets a flag, Update starts the
 * download coroutine once, and the coroutine invokes the stored del callback when it ends. Giving
 * points is blocked for one day after SendGiftDate, and Update turns the button back on once that
 * day has passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ListKakaoSendAgift : MonoBehaviour
{
	[SerializeField]
	public UITexture userProfileImage;

	[SerializeField]
	public UILabel lblUserName;

	[SerializeField]
	public UILabel lblUserInfo;

	[SerializeField]
	public GameObject btnAddGameFriend;

	[SerializeField]
	public GameObject btnGivePoint;

	[SerializeField]
	public UILabel txtAddGameFriend;

	[SerializeField]
	public UILabel txtGivePoint;

	[SerializeField]
	public UILabel txtPointValue;

	/// <summary>
	/// Owning popup; button clicks and rejection popups are forwarded to it.
	/// </summary>
	private popupKakaoSendagift _popupFriendList;

	private KatokFriend friendMonInfo_ = null;

	private KakaoFriends.Friend kakaoFriend_ = null;

	/// <summary>
	/// Private latch so the download coroutine starts at most once per row, however often
	/// thumbnailStartFlag is raised.
	/// </summary>
	private bool _thumbnailStartFlag = false;

	/// <summary>
	/// One-shot request read and cleared by the next Update.
	/// </summary>
	public bool thumbnailStartFlag = false;

	/// <summary>
	/// Set before the download begins, so true means the load was started, not that it finished.
	/// </summary>
	private bool isThumbnailLoaded = false;

	/// <summary>
	/// True after InitCopy; the texture is then shared with the base row, so OnDestroy only
	/// detaches it.
	/// </summary>
	private bool copyFlag = false;

	/// <summary>
	/// False while the gift cooldown is running; Update polls it to re-enable the give button.
	/// </summary>
	private bool isEnabledCheck = true;

	/// <summary>
	/// Invoked when ImageLoadingStart ends, whether or not a download was made.
	/// </summary>
	private MTHttpImageSet.DelOnDestroy del;

	[SerializeField]
	private UIDragCamera uiDragCamera = null;

	/// <summary>
	/// Stores the friend references and owner, hooks the row's drag camera to the given camera's
	/// UIDraggableCamera, then fills labels and button states.
	/// </summary>
	public void Init(KakaoFriends.Friend kakaoFriend, KatokFriend friendMonInfo, popupKakaoSendagift _popupFriendList, MTHttpImageSet.DelOnDestroy del, Camera draggableCamera)
	{
		this.del = del;
		uiDragCamera.draggableCamera = draggableCamera.GetComponent<UIDraggableCamera>();

		kakaoFriend_ = kakaoFriend;

		friendMonInfo_ = friendMonInfo;

		this._popupFriendList = _popupFriendList;
		lblUserName.text = friendMonInfo_.NickName;

		if (friendMonInfo_ != null)
		{
			lblUserInfo.text = string.Format("LV{0}\n{1}", friendMonInfo_.Level, friendMonInfo_.NickMonta);

			// Label 810738 is chosen when the account already appears in UserManager.friendList,
			// otherwise 810737.
			if (isExistKakaoInFriends(friendMonInfo_.FriendAccountIDX))
			{
				txtAddGameFriend.text = TextTableManager.Instance.getText(810738);
			}
			else
			{
				txtAddGameFriend.text = TextTableManager.Instance.getText(810737);
			}

			// 선물보내기 가능 체크
			if (DateTime.Now - friendMonInfo_.SendGiftDate < new TimeSpan(1, 0, 0, 0))
			{
				isEnabledCheck = false;

				btnGivePoint.gameObject.GetComponent<UIImageButton>().isEnabled = false;
			}
			else
			{
				if (isEnabledCheck == false)
				{
					isEnabledCheck = true;
				}
			}

			// Linear scan of pending invites; the add button is disabled on the first matching
			// account index.
			if (UserManager.Instance.inviteFriendList.Count > 0)
			{
				for (int i = 0; i < UserManager.Instance.inviteFriendList.Count; i++)
				{
					if (friendMonInfo_.FriendAccountIDX == UserManager.Instance.inviteFriendList[i])
					{
						btnAddGameFriend.gameObject.GetComponent<UIImageButton>().isEnabled = false;
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Copies only visible state; no friend data or owner is stored, so Update's cooldown check
	/// never runs for a copy.
	/// </summary>
	public void InitCopy(ListKakaoSendAgift baseList)
	{
		userProfileImage.mainTexture = baseList.userProfileImage.mainTexture;

		lblUserName.text = baseList.lblUserName.text;
		lblUserInfo.text = baseList.lblUserInfo.text;
		txtAddGameFriend.text = baseList.txtAddGameFriend.text;
		txtGivePoint.text = baseList.txtGivePoint.text;
		txtPointValue.text = baseList.txtPointValue.text;

		btnAddGameFriend.gameObject.GetComponent<UIImageButton>().isEnabled = baseList.btnAddGameFriend.gameObject.GetComponent<UIImageButton>().isEnabled;
		btnGivePoint.gameObject.GetComponent<UIImageButton>().isEnabled = baseList.btnGivePoint.gameObject.GetComponent<UIImageButton>().isEnabled;

		copyFlag = true;
	}

	private void Start()
	{
		UIEventListener.Get(btnAddGameFriend).onClick = OnClickBtnAddGameFriend;
		UIEventListener.Get(btnGivePoint).onClick = OnClickBtnGivePoint;
	}

	/// <summary>
	/// A non-copy row destroys its own texture unless it is named kakao_user; the widget is cleared
	/// first so it never points at a destroyed texture.
	/// </summary>
	private void OnDestroy()
	{
		if (copyFlag)
		{
			userProfileImage.mainTexture = null;
		}
		else
		{
			if (userProfileImage.mainTexture.name.Equals("kakao_user") == false)
			{
				Texture tTexture = userProfileImage.mainTexture;

				userProfileImage.mainTexture = null;

				NGUITools.Destroy(tTexture);
			}
		}
	}

	/// <summary>
	/// Scheduled load through MTHttpImageSet, only when a Kakao friend is set.
	/// </summary>
	private void SetThumbnailURL(MTHttpImageSet.DelOnDestroy del)
	{
		if (kakaoFriend_ != null)
			MTHttpImageSet.LoadProfileTextureWithSchedule(userProfileImage, kakaoFriend_.profileImageUrl, del);
	}

	/// <summary>
	/// Starts the thumbnail coroutine when requested and re-enables the give button once the
	/// one-day cooldown has elapsed.
	/// </summary>
	private void Update()
	{
		if (thumbnailStartFlag)
		{
			if (_thumbnailStartFlag == false)
			{
				// [0] 한 프레임에 여러 Item이 생성되는 상황에서 동시 로딩되는 WWW 제한을 위함.
				StartCoroutine(ImageLoadingStart());
				_thumbnailStartFlag = true;
			}

			thumbnailStartFlag = false;
		}

		if (friendMonInfo_ != null)
		{
			// 선물보내기 가능 체크
			if (isEnabledCheck == false)
			{
				// Cooldown still running: nothing to do this frame.
				if (DateTime.Now - friendMonInfo_.SendGiftDate < new TimeSpan(1, 0, 0, 0))
				{
				}
				else
				{
					btnGivePoint.gameObject.GetComponent<UIImageButton>().isEnabled = true;
				}
			}
		}
	}

	private void OnClickBtnAddGameFriend(GameObject go)
	{
		_popupFriendList.OnClickBtnAddGameFriend(friendMonInfo_);
	}

	/// <summary>
	/// Checks run in order: a blocked recipient first, then the one-day cooldown, and only then is
	/// the send forwarded to the popup. Each rejection moves the items to camera 1 and shows a
	/// confirm popup that closes through OnClosePopup.
	/// </summary>
	private void OnClickBtnGivePoint(GameObject go)
	{
		if (friendMonInfo_ == null)
		{
			return;
		}

		// 선물수신거부 체크
		if (friendMonInfo_.MessageBlocked == 1)
		{
			_popupFriendList.MoveItemsToCamera1();
			PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback(TextTableManager.Instance.getText(810729), _popupFriendList.OnClosePopup);
			PWManager.Instance.pwm.executePopupSequence();
			return;
		}

		// 선물보내기 가능 체크
		if (DateTime.Now - friendMonInfo_.SendGiftDate < new TimeSpan(1, 0, 0, 0))
		{
			_popupFriendList.MoveItemsToCamera1();
			PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback(TextTableManager.Instance.getText(810744), _popupFriendList.OnClosePopup);
			PWManager.Instance.pwm.executePopupSequence();
			return;
		}

		_popupFriendList.OnClickBtnGivePoint(friendMonInfo_);
	}

	/// <summary>
	/// Only raises the flag; the coroutine starts on the next Update.
	/// </summary>
	public void StartLoadThumnail()
	{
		thumbnailStartFlag = true;
	}

	/// <summary>
	/// Waits frame by frame until the request is done or reports an error, then assigns the
	/// texture; a second call skips the download but still invokes del.
	/// </summary>
	public IEnumerator ImageLoadingStart()
	{
		WWW tempWWW = null;

		if (isThumbnailLoaded == false)
		{
			isThumbnailLoaded = true;

			if (kakaoFriend_ != null)
			{
				tempWWW = new WWW(kakaoFriend_.profileImageUrl);

				while (tempWWW.isDone == false && tempWWW.error == null)
				{
					yield return null;
				}

				userProfileImage.mainTexture = tempWWW.texture;
			}
		}

		if (del != null)
			del.Invoke();
	}

	/// <summary>
	/// Closes the topmost popup, then the owning list dialog.
	/// </summary>
	private void OnFinishedFriendInfoWithRemove()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		_popupFriendList.CloseDlg();
	}

	/// <summary>
	/// For a Kakao friend with no game account: both buttons are disabled, and because no friend
	/// account data is stored, Update never re-enables the give button.
	/// </summary>
	public void InitNoUser(KakaoFriends.Friend kakaoFriend, popupKakaoSendagift _popupFriendList)
	{
		this._popupFriendList = _popupFriendList;

		string url = kakaoFriend.profileImageUrl;

		if (url != null)
		{
			MTHttpImageSet hss = MTHttpImageSet.LoadProfileTextureWithSchedule(userProfileImage, url, null);
			// The loader can be null; startCheck is set only when one is returned.
			if (hss!=null){
				hss.startCheck = true;
			}
		}

		lblUserName.text = kakaoFriend.nickname;
		lblUserInfo.text = string.Format("LV{0}\n{1}", 0, "NO USER");
		txtAddGameFriend.text = "NO USER";

		btnGivePoint.gameObject.GetComponent<UIImageButton>().isEnabled = false;
		isEnabledCheck = true;

		btnAddGameFriend.gameObject.GetComponent<UIImageButton>().isEnabled = false;
	}

	private void commonPopupConfirmBtnDelegate()
	{
		// popup 2개 닫고 친구목록 popup 띄움
		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.AddPopupFriendList(null);
	}

	/// <summary>
	/// Matches userid against the decimal text of the index (e.g. 12345 becomes "12345") and
	/// returns the first match's URL, or null if none match.
	/// </summary>
	public string searchKakaoUrlInAppFriends(long userIndex)
	{
		string strId = userIndex.ToString();

		foreach (var item in KakaoFriends.Instance.appFriends)
		{
			if (item.userid.Equals(strId))
			{
				return item.profileImageUrl;
			}
		}

		return null;
	}

	/// <summary>
	/// Same search as searchKakaoUrlInAppFriends, but over the full Kakao friend list.
	/// </summary>
	public string searchKakaoUrlInFriends(long userIndex)
	{
		string strId = userIndex.ToString();

		foreach (var item in KakaoFriends.Instance.friends)
		{
			if (item.userid.Equals(strId))
			{
				return item.profileImageUrl;
			}
		}

		return null;
	}

	/// <summary>
	/// Linear scan of the game friend list by account index.
	/// </summary>
	public bool isExistKakaoInFriends(long userIndex)
	{
		foreach (var item in UserManager.Instance.friendList)
		{
			if (userIndex == item.AccountIDX)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True once the download has been started, not necessarily finished.
	/// </summary>
	public bool IsThumbnailLoaded()
	{
		return isThumbnailLoaded;
	}
}
