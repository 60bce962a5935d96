/*
 * Shows how many friends were invited and how many signed up, lists friends who can be invited,
 * and sends invites through the messaging platform before recording them on the server. Init
 * registers two server callbacks, keeps the labels' format strings and asks the server for the
 * counts. The reply fills both counters and builds the list, after a friend sync when one is
 * needed. Profile thumbnails load for the roughly six visible rows when the list camera stops
 * moving, on drag end, and through an optional queue that waits between loads. While a confirm or
 * error popup is shown, the list camera is switched off and copies of the visible rows are drawn
 * in a second panel; closing the popup removes the copies and turns the camera back on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class popupKakaoInviteafriend : popupGameObject {

	private string textInviteCount = string.Empty;
	private string textJoinCount = string.Empty;
	
	/// <summary>
	/// Upper ends of the two progress sliders; e.g. 10 invites gives a slider value of 10 / 40 =
	/// 0.25, and counts above 40 give values above 1.
	/// </summary>
	private const int MaxInviteCount = 40;
	private const int MaxJoinCount = 40;
	
	public const float UPDATE_CHECK_TIME = 1f;
	
	[SerializeField]
	private UIImageButton buttonClose;
	
	[SerializeField]
	private UILabel labelInviteCount;
	[SerializeField]
	private UILabel labelJoinCount;
	
	[SerializeField]
	private UISlider sliderInviteCount;
	[SerializeField]
	private UISlider sliderJoinCount;
	
	[SerializeField]
	private GameObject prefListKakaoInviteaFriend;
	[SerializeField]
	private UIPanel panelListFriend;
	[SerializeField]
	private UIGrid gridListFriend;
	[SerializeField]
	private UIPanel panelListFriendOrg;
	[SerializeField]
	private Transform transformInitialGridListFriend;
	[SerializeField]
	private Transform transformInitialGridListFriendOrg;
	
	[SerializeField]
	private ListProcessAfterDragCamera listProcessAfterDrag;
	
	private ListKakaoInviteaFriend currentInviteItem;
	
	private float lastCheckPos;
	private bool loadCheckFlag;
	
	[SerializeField]
	private Camera listCamera;
	[SerializeField]
	private UIViewport listCameraViewport;
	[SerializeField]
	private GameObject prefListRoot;
	[SerializeField]
	private Transform tl;
	[SerializeField]
	private Transform br;
	
	/// <summary>
	/// A negative value means no queued-load delay is running; StartDelay sets it to 0.
	/// </summary>
	private float deltaSum = -1f;
	
	private System.DateTime lastCheckTime = System.DateTime.Now;
	
	private const float loadingDelay = 0.3f;

	Queue<ListKakaoInviteaFriend> queueItems = new Queue<ListKakaoInviteaFriend>();

	
	void Update() {
		// Thumbnails load once the list camera has kept the same y for UPDATE_CHECK_TIME seconds.
		// loadCheckFlag stops repeat loads until the camera moves again, and any movement restarts
		// the timer.
		System.DateTime currentTime = System.DateTime.Now;
		
		float currentYPos = listCamera.transform.localPosition.y;
		if( lastCheckPos == currentYPos && loadCheckFlag == false )
		{
			System.TimeSpan deltaTime = currentTime - lastCheckTime;
			if( deltaTime.TotalSeconds >= UPDATE_CHECK_TIME )
			{
				setThumbnailAll();
				lastCheckTime = currentTime;
				loadCheckFlag = true;
			}
		}
		else
		{
			loadCheckFlag = false;
			lastCheckTime = currentTime;
			lastCheckPos = currentYPos;
		}
		
		
		// After more than loadingDelay seconds, the delay is disarmed and the next queued
		// thumbnail starts.
		if( deltaSum >= 0 ) {
			deltaSum += Time.deltaTime;
			if( deltaSum > loadingDelay ) {
				deltaSum = -1;
				FinishedDelay();
			}
		}
	}

	void RefreshFriendListTest() {
		// Adds 30 placeholder rows with the index as nickname. The D5 padding keeps name order
		// equal to index order when the grid sorts by name.
		for( int i = 0; i < 30; ++i ) {
			GameObject obj = NGUITools.AddChild( gridListFriend.gameObject, prefListKakaoInviteaFriend );
			obj.name = string.Format( "item_{0:D5}", i );
			
			obj.GetComponent<ListKakaoInviteaFriend>().SetNickname( i.ToString() );

			listProcessAfterDrag.AddItem( obj );
		}
		gridListFriend.sorted = true;
		gridListFriend.Reposition();
		
		listProcessAfterDrag.CallDelegateForce();
	}

	void DelegateOnDragFinishedTest( ArrayList items ) {
	}
	
	public void Init() {
		UIEventListener.Get( buttonClose.gameObject ).onClick = OnButtonClose;
		NetworkManager.Instance.EventFriendKakaoDel = this.EventFriendKakaoDelegate;
		NetworkManager.Instance.InviteFriendKakaoDel = this.InviteFriendKakaoDelegate;
		
		// The label texts are kept as format templates with a {0} slot, so this must run before
		// the server reply calls SetInviteInfo or SetJoinInfo.
		textInviteCount = labelInviteCount.text;
		textJoinCount = labelJoinCount.text;
	   
		listProcessAfterDrag.SetDelegate( DelegateOnDragFinished, DelegateOnDragStart );
		
		NetworkManager.Instance.GetProxy().EventFriendKakao(Nettention.Proud.HostID.HostID_Server,  Nettention.Proud.RmiContext.ReliableSend,
			UserManager.Instance.accountID );
	
	}
	
	public void Init1() {
		
	}
	
	void Awake() {
		listCameraViewport.sourceCamera = DlgRoot.Instance.mainCamera;
	}
	
	void SetInviteInfo( int count ) {
		labelInviteCount.text = string.Format( textInviteCount, count );
		sliderInviteCount.sliderValue = (float)count / MaxInviteCount;
	}
	
	void SetJoinInfo( int count ) {
		labelJoinCount.text = string.Format( textJoinCount, count );
		sliderJoinCount.sliderValue = (float)count / MaxJoinCount;
		
	}
	

	void OnButtonClose( GameObject go ) {
		PWManager.Instance.pwm.clearToppestPopup();
	}
	
	void OnButtonInvite( GameObject go ) {

		// Expects the invite button to be a direct child of its list row.
		currentInviteItem = go.transform.parent.GetComponent<ListKakaoInviteaFriend>();
		
		KakaoFriends.Friend katokFriend = currentInviteItem.GetKatokFriend();
		
		if( katokFriend != null ) {
			// Snapshot the visible rows and hide the list camera before showing the confirmation;
			// the popup's close callback undoes this.
			MoveItemsToCamera1();
			PWManager.Instance.pwm.AddPopupCommon( false,
				string.Format( TextTableManager.Instance.getText( TextType.KAKAO_NOTICE_INVITE ), katokFriend.nickname ),
				OnCloseDlgConfirmInvite, OnClosePopup );
			PWManager.Instance.pwm.executePopupSequence();		
		}
		
	}
	
	void OnCloseDlgConfirmInvite() {
		// Closes the confirmation and restores the live list before sending. The message uses the
		// local user ID in the link text and the friend's nickname as tag1; the completion and
		// error callbacks below finish the flow.
		OnClosePopup();

		KakaoFriends.Friend katokFriend = currentInviteItem.GetKatokFriend();
		if( katokFriend == null )
			return;
		
		PWManager.Instance.pwm.ShowPopupNetwork();
		
		if( currentInviteItem == null ) {
			PWManager.Instance.pwm.HidePopupNetwork();
			return;
		}
		string myNick = KakaoLocalUser.Instance.userId;
		
		Dictionary<string, string> metaInfo = new Dictionary<string, string>( );
		metaInfo.Add( "message", string.Format( TextTableManager.Instance.getText( TextType.INVITE_KATOK_LINK ), myNick ) );
		metaInfo.Add( "tag1", katokFriend.nickname );

		kakaoTalkPlatformImp.SendInviteImageMessageParam param;
		param = new kakaoTalkPlatformImp.SendInviteImageMessageParam();
		param.templateId = "1232";
		param.receiverId = katokFriend.userid;
		param.executeUrl = string.Empty;
		param.metaInfo = metaInfo;
		param.complete = OnFinishedKakaoSendMessageComplete;
		param.error = OnFinishedKakaoSendMessageError;
		
		ExternalPlatformManager.Instance.curPlatform.sendInviteImageMessage((object)param);		
	}
	
	private void OnFinishedKakaoSendMessageComplete( ) {
		
		PWManager.Instance.pwm.HidePopupNetwork();

		if( currentInviteItem == null )
			return;
		
		// Rows are built only for friends with negative IDs, so the nonzero check passes for them.
		// The server gets a record with MessageBlocked as 1 or 0 and SendGiftDate set to zero
		// ticks.
		KakaoFriends.Friend katokFriend = currentInviteItem.GetKatokFriend();
		
		long userID = long.Parse( katokFriend.userid );
		
		if( userID != 0 )
		{
			KatokFriend katok = new KatokFriend();
			katok.FriendAccountIDX = long.Parse( katokFriend.userid );
			katok.NickName = katokFriend.nickname;
			katok.MessageBlocked = (byte)(katokFriend.messageBlocked ? 1 : 0);
			katok.HashedIDX = katokFriend.hashedTalkUserId;
			katok.SendGiftDate = new System.DateTime(0);
			katok.NickMonta = string.Empty;
			
			NetworkManager.Instance.GetProxy().InviteFriendKakao (Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend,
				UserManager.Instance.accountID, katok);
		}
	}

	
	private void OnFinishedKakaoSendMessageError(string status , string message ) {
		PWManager.Instance.pwm.HidePopupNetwork();
		// On a send failure the list is snapshotted again and the platform status is shown as a
		// message; closing it restores the list.
		MoveItemsToCamera1();
		PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback( KakaoStatusCodeMessage.Instance.GetStatusCodeMessage(status, message), OnClosePopup );
		PWManager.Instance.pwm.executePopupSequence();
	}
	
	void DelegateOnDragFinished( ArrayList items ) {
		for( int i = 0; i < items.Count; ++i ) {
			ListKakaoInviteaFriend getItem = ((GameObject)items[i]).GetComponent<ListKakaoInviteaFriend>();
			if( getItem != null ) {
				getItem.StartLoadThumnail();
			}
		}
	}
	
	/// <summary>
	/// Only rows without a thumbnail are queued, and only the first starts now. Each later one
	/// follows the chain OnFinishedLoadProfileImage, StartDelay, Update, FinishedDelay, so loads
	/// run one at a time with about 0.3 s between them.
	/// </summary>
	void DelegateOnDragFinished2( ArrayList items ) {
		for( int i = 0; i < items.Count; ++i ) {
			ListKakaoInviteaFriend getItem = ((GameObject)items[i]).GetComponent<ListKakaoInviteaFriend>();
			if( getItem != null && !getItem.IsThumbnailLoaded() ) {
				queueItems.Enqueue( getItem );
			}
		}
		LoadNextProfileImage();
	}
	
	public void OnFinishedLoadProfileImage() {
		StartDelay();
	}
	
	void StartDelay() {
		deltaSum = 0;
	}
	
	void FinishedDelay() {
		LoadNextProfileImage();
	}

	void LoadNextProfileImage() {
		if( queueItems.Count > 0 ) {
			ListKakaoInviteaFriend item = queueItems.Dequeue();
			item.StartLoadThumnail();
		}
	}
	
	public void DelegateOnDragStart() {
		// Clears queued loads when a drag starts, so rows from the old scroll position are not
		// loaded later.
		queueItems.Clear();
	}
	
	/// <summary>
	/// Returns true in both branches. On an error the top popup is closed and the raw error code is
	/// shown.
	/// </summary>
	private bool EventFriendKakaoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, int numInvite, int numSignup)
	{
		if ((eGSE)error  == eGSE.SUCCESSED) {

			SetInviteInfo( numInvite );
			SetJoinInfo( numSignup );

			// Builds the list directly, or after the platform friend sync when UserManager says a
			// sync is needed.
			if( UserManager.Instance.isNecessaryKakaoFriendSync() ) {
				ExternalPlatformManager.Instance.curPlatform.requestExternalFriendWithDelegate( KakaoFriendSyncComplete, KakaoFriendSyncError );
			} else {
				RefreshFriendList();
			}

		} else {
			PWManager.Instance.pwm.clearToppestPopup();
			PWManager.Instance.pwm.AddPopupCommonConfirm( "Error EventFriendKakaoDelegate code = " + error );
			PWManager.Instance.pwm.executePopupSequence();
		}
		return true;
	}
	
	void MoveItemsToCamera1() {
		listCamera.gameObject.SetActive( false );
		copyViewKakaoFriend();
	}

	void MoveItemsToCamera2() {
		listCamera.gameObject.SetActive( true );
		clearViewKakaoFriend();
	}
	
	void OnClosePopup() {
		PWManager.Instance.pwm.clearToppestPopup();
		MoveItemsToCamera2();
	}
	

	private bool InviteFriendKakaoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, KatokFriend katokFriend, int numInvite, int classID, short itemCount )
	{
		// After success, false is returned only when no row is pending. The server's record
		// replaces or adds the entry under its hashed ID, and clearing currentInviteItem means the
		// next invite must pick a row again. The reward notice appears only when both classID and
		// itemCount are nonzero.
		if ((eGSE)error  == eGSE.SUCCESSED) {
			SetInviteInfo( numInvite );
			if( currentInviteItem == null )
				return false;
			currentInviteItem.GetInviteButton().isEnabled = false;
			
			if( UserManager.Instance.dictServerFriendInfo.ContainsKey( katokFriend.HashedIDX ) ) {
				UserManager.Instance.dictServerFriendInfo[katokFriend.HashedIDX] = katokFriend;
			} else {
				UserManager.Instance.dictServerFriendInfo.Add( katokFriend.HashedIDX, katokFriend );				
			}
			currentInviteItem = null;

			if( classID != 0 && itemCount != 0 ) {
				MoveItemsToCamera1();
				PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback( TextTableManager.Instance.getText( TextType.KAKAO_NOTICE_INVITE_OK ), OnClosePopup );
				PWManager.Instance.pwm.executePopupSequence();
			}
		}
		else {
			PWManager.Instance.pwm.clearToppestPopup();
			PWManager.Instance.pwm.AddPopupCommonConfirm( "Error InviteFriendKakaoDelegate code = " + error );
			PWManager.Instance.pwm.executePopupSequence();
		}
		return true;
	}


	void KakaoFriendSyncComplete( ) {
		RefreshFriendList();
}
	void KakaoFriendSyncError( ) {
		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.AddPopupCommonConfirm( "Error KakaoFriendSyncError" );
		PWManager.Instance.pwm.executePopupSequence();
	}

	void RefreshFriendList() {
		// Rows are made only for friends whose parsed ID is negative. A row's button is disabled
		// when the server record has CanInvite 0, and otherwise it gets the invite handler.
		SortedList listObjs = new SortedList();
		
		int countSameNickname = 1;
		
		foreach( KakaoFriends.Friend item in KakaoFriends.Instance.friends ) {
			
			long userID = long.Parse( item.userid );
			
			if( userID < 0 ) {
				
				GameObject obj = NGUITools.AddChild( gridListFriend.gameObject, prefListKakaoInviteaFriend );
				obj.GetComponent<ListKakaoInviteaFriend>().Init( item, null, listCamera );
				
				UIImageButton inviteButton = obj.GetComponent<ListKakaoInviteaFriend>().GetInviteButton();
				bool isInvite = true;
				if( UserManager.Instance.dictServerFriendInfo.ContainsKey( item.hashedTalkUserId ) )
				{
					KatokFriend katok = UserManager.Instance.dictServerFriendInfo[item.hashedTalkUserId];
					if(katok.CanInvite == 0 )
						isInvite = false;
				}
				
				if( isInvite ) {
					UIEventListener.Get( inviteButton.gameObject ).onClick = OnButtonInvite;
				}
				else {
					inviteButton.isEnabled = false;
				}
				
				string name = item.nickname;
				// Equal nicknames get a suffix from one counter shared by all names. For example,
				// Kim, Kim, Lee, Lee become the keys Kim, Kim2, Lee, Lee3.
				if( listObjs.ContainsKey( name ) ) {
					++countSameNickname;
					name = name + countSameNickname.ToString();
				}
				listObjs.Add( name, obj );
			}
		}
		
		// Rows are renamed item_00000, item_00001 and so on in key order, so the name-sorted grid
		// shows them in nickname order.
		for( int i = 0; i < listObjs.Count; ++i ) {
			GameObject obj = (GameObject)listObjs.GetByIndex( i );
			
			obj.name = string.Format( "item_{0:D5}", i );
		
			listProcessAfterDrag.AddItem( obj );
		}
		
		gridListFriend.sorted = true;
		gridListFriend.Reposition();
		
		listProcessAfterDrag.CallDelegateForce();
	}
	
	
	public void copyViewKakaoFriend( )
	{	
		int totalCopy = 0;
		
		// Rows are 126 units apart, and startIdx is the row under the camera. C# division and
		// remainder truncate toward zero, so camera y = -300 gives startIdx 2 and offSet -48.
		int startIdx = (int)listCamera.transform.localPosition.y / 126 * -1;
		float offSet = listCamera.transform.localPosition.y % 126;
		
		ListKakaoInviteaFriend[] items = gridListFriend.gameObject.GetComponentsInChildren<ListKakaoInviteaFriend>();
		foreach (ListKakaoInviteaFriend item in items)
		{
			// Copies rows whose index is from startIdx up to startIdx + 5, at most six. With the
			// numbers above, row 3 is placed at -184 - 126 + 48 = -262, at z -10.
			if(((int)item.transform.localPosition.y / 126 * -1) >= startIdx )
			{
				if( (int)item.transform.localPosition.y / 126 * -1 < startIdx + 6 )
				{
					GameObject obj = NGUITools.AddChild( panelListFriendOrg.gameObject, prefListKakaoInviteaFriend );
					obj.GetComponent<ListKakaoInviteaFriend>().InitCopy( item);
					obj.transform.localPosition = new Vector3 (0, -184 - ((((int)item.transform.localPosition.y / 126 * -1) - startIdx) * 126 ) - offSet, -10);
					
					totalCopy++;
				}
			}
		}
	}
	
	public void clearViewKakaoFriend( )
	{
		// Destroys every row copy made by copyViewKakaoFriend.
		ListKakaoInviteaFriend[] items = panelListFriendOrg.gameObject.GetComponentsInChildren<ListKakaoInviteaFriend>();
		foreach (ListKakaoInviteaFriend item in items)
		{
		   NGUITools.Destroy (item.gameObject);
		}
	}
	
	public void setThumbnailAll()
	{
		// Uses the same six-row window as copyViewKakaoFriend and starts loading only rows without
		// a thumbnail.
		int startIdx = (int)listCamera.transform.localPosition.y / 126 * -1;
		
		ListKakaoInviteaFriend[] items = gridListFriend.gameObject.GetComponentsInChildren<ListKakaoInviteaFriend>();
		foreach (ListKakaoInviteaFriend item in items)
		{
			if(((int)item.transform.localPosition.y / 126 * -1) >= startIdx )
			{
				if( (int)item.transform.localPosition.y / 126 * -1 < startIdx + 6 )
				{
					if( !item.IsThumbnailLoaded() )
					{	
						item.StartLoadThumnail();
					}
				}
			}
		}
	}	
}
