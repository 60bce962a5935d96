/*
 * Composes a message to another user and sends it through the Nettention Proud proxy. Init puts
 * placeholder table strings in the recipient and message fields, swapping in a friend's name when
 * the account id matches. Each frame, Update caps the message length, refreshes the counter and
 * warns when the typed name is too long. Send validates the input, looks up the recipient's id,
 * registers SendMessageDelegate as the network callback, then sends.
 */
using UnityEngine;
using Nettention.Proud;

public class popupMessageSend : popupGameObject {
	public const int POPUP_MESSAGE_SEND_FULL_SIZE = 9;
	public const int MESSAGE_SEND_MAX_SIZE = 50;

	[SerializeField]
	private GameObject btnClose;
	[SerializeField]
	private GameObject btnSend;
	[SerializeField]
	private UILabel lblFriendUserName;
	[SerializeField]
	private UILabel lblMessage;
	[SerializeField]
	private UILabel lblNotice;
	[SerializeField]
	private UILabel txtFriendUserName;
	[SerializeField]
	private UILabel txtMessage;
	[SerializeField]
	private UILabel txtMessageNumber;
	[SerializeField]
	private UILabel lblSend;

	/// <summary>
	/// True while the long-name warning is up; Update blanks the name field every frame until
	/// clearTxtSummonerNick resets it.
	/// </summary>
	bool isModifing = false;
	/// <summary>
	/// Recipient placeholder saved by Init so Update does not treat the placeholder as an over-long
	/// name.
	/// </summary>
	string checkstartString = string.Empty;
	
	void Start()
	{
		UIEventListener.Get(btnClose).onClick = OnClickBtnClose;
		UIEventListener.Get(btnSend).onClick = OnClickBtnSend;
	}

	void clearTxtSummonerNick()
	{
		txtFriendUserName.text = string.Empty;
		isModifing = false;

		// 팝업 메세지 내리기
		PWManager.Instance.pwm.clearToppestPopup ();

		txtFriendUserName.collider.enabled = true;
	}

	void Update()
	{
		// 내용 입력 길이 확인 
		if (txtMessage.text.Length - 1 >= MESSAGE_SEND_MAX_SIZE + 1)
		{
			// Triggers once the text reaches 52 characters and cuts it to 51, which the counter
			// shows as [50/50].
			txtMessage.text = txtMessage.text.Remove(MESSAGE_SEND_MAX_SIZE + 1);
		}
	
		// TextField MaxLength 속성이 적용 되지 않아 하드 코딩함.
		int indexNumber;
		if (txtMessage.text.Equals(TextTableManager.Instance.getText(810657)))
		{
			indexNumber = 0;
		}
		else
		{
			// Counter is length minus one; empty text gives -1, clamped to 0 below, and the
			// message placeholder counts as 0.
			indexNumber = txtMessage.text.Length - 1;
		}

		if (indexNumber < 0)
		{
			indexNumber = 0;
		}

		txtMessageNumber.text = new System.Text.StringBuilder().AppendFormat("[{0}/{1}]",indexNumber,MESSAGE_SEND_MAX_SIZE).ToString();

		// 명칭 입력 확안.
		if (txtFriendUserName.text.Length > POPUP_MESSAGE_SEND_FULL_SIZE &&
		    !txtFriendUserName.text.Equals(checkstartString) && !isModifing)
		{
			// Example: a 10-character name other than the placeholder trips this, while 9
			// characters pass. Setting the flag first stops the warning being queued again on
			// later frames.
			isModifing = true;
			// TopPapnel 보이는 동안 Collider 들판.
			txtFriendUserName.collider.enabled = false;
			PWManager.Instance.pwm.AddPopupCommon (true, TextTableManager.Instance.getText(810395), clearTxtSummonerNick, null);
			PWManager.Instance.pwm.executePopupSequence();
		}
		else if (isModifing)
		{
			txtFriendUserName.text = string.Empty;
		}
	}
	
	void OnClickBtnClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup ();
	}
	
	void OnClickBtnSend(GameObject go)
	{
		// The typed name is upper-cased first, so "abc" matches a stored nickname "ABC".
		if (txtFriendUserName.text.ToUpper () == UserManager.Instance.userInfo.NickName) {
			//자기자신에게 쪽지를 보낼 수 없습니다.			
			PWManager.Instance.pwm.AddPopupCommonConfirm (TextTableManager.Instance.getText(810414));
			PWManager.Instance.pwm.executePopupSequence();
			return;
		} else if (txtMessage.text.Length == 0) {
			//입력 내용을 반드시 입력되어야 합니다.
			PWManager.Instance.pwm.AddPopupCommon (true, TextTableManager.Instance.getText (810099), popupCommonDelegate, null);
			PWManager.Instance.pwm.executePopupSequence ();
			return;
		}else if (txtMessage.text.Equals (TextTableManager.Instance.getText (810657))) {
			PWManager.Instance.pwm.AddPopupCommon (true, TextTableManager.Instance.getText(810639), popupCommonDelegate, null);
			PWManager.Instance.pwm.executePopupSequence ();
			return;
		} 

		// Set before sending so the server's answer to this request reaches SendMessageDelegate.
		NetworkManager.Instance.SendMessageDel = SendMessageDelegate;

		long to = 0;

		// Exact, case-sensitive match on friend names; with no match the id stays 0 and the typed
		// name is still sent.
		foreach (Friend friend in UserManager.Instance.friendList) 
		{
			if (friend.Name.Equals (txtFriendUserName.text))
			{
				to = friend.AccountIDX;
				break;
			}
		}

		NetworkManager.Instance.GetProxy().SendMessage(HostID.HostID_Server,RmiContext.ReliableSend, UserManager.Instance.accountID, 
		                                               to, txtFriendUserName.text, txtMessage.text);
	}


	void popupCommonDelegate()
	{
		PWManager.Instance.pwm.clearToppestPopup ();
	}

	public void Init(long toIDX, string replyName)
	{
		if (replyName.Equals (string.Empty)) {
			txtFriendUserName.text = TextTableManager.Instance.getText (810656);
		} else {
			txtFriendUserName.text = replyName;
		}

		checkstartString = TextTableManager.Instance.getText (810656);

		txtMessage.text = TextTableManager.Instance.getText (810657);
		
		lblFriendUserName.text = TextTableManager.Instance.getText (810101);
		lblMessage.text = TextTableManager.Instance.getText (810102);
		lblSend.text = TextTableManager.Instance.getText (810103);
		lblNotice.text = TextTableManager.Instance.getText (810104);

		// A friend whose account id equals toIDX overrides both the placeholder and replyName.
		foreach (Friend friend in UserManager.Instance.friendList) 
		{
			if (friend.AccountIDX.Equals(toIDX))
			{
				txtFriendUserName.text = 	friend.Name;
				break;
			}
		}
	}


	bool SendMessageDelegate(HostID remote, RmiContext rmiContext, short error)
	{
		
		switch (error)
		{
		case (short)errorType.NoError:
			PWManager.Instance.pwm.AddPopupCommon (true, TextTableManager.Instance.getText(810029), popupCommonDelegate, null);
			PWManager.Instance.pwm.executePopupSequence ();
			// On success the message field returns to its placeholder, which the counter shows as
			// 0.
			txtMessage.text = TextTableManager.Instance.getText(810657);

			break;			
		case (short)errorType.NoEnrollUser : // 가입된 사용자가 아님
			// 가입된 사용자가 아닙니다.
			PWManager.Instance.pwm.AddPopupCommon (true, TextTableManager.Instance.getText(810100), popupCommonDelegate, null);
			PWManager.Instance.pwm.executePopupSequence ();
			break;
		default:
			//호출되는 경우 없을 듯
			break;
		}
		// Returns true for every error code, including ones that show no popup.
		return true;
	}


}
