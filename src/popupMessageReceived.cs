/*
 * Shows one received message and handles its close, reply and delete buttons. Init fills the
 * labels from a Messages object and keeps it together with the owning message box. The reply and
 * delete handlers read that stored message, so Init has to run before either button is pressed.
 * Reply and delete queue a popup on the shared PWManager popup stack and then run the queue.
 */
using UnityEngine;

public class popupMessageReceived : popupGameObject {
	
	[SerializeField]
	private GameObject btnClose;
	[SerializeField]
	private GameObject btnMsgReply;
	[SerializeField]
	private GameObject btnMsgDelete;
	[SerializeField]
	private UITexture textureMonsterImage;
	[SerializeField]
	private UISprite spriteMonsterFrame;
	[SerializeField]
	private UISprite spriteMonsterBG;
	[SerializeField]
	private UILabel lblUser;
	[SerializeField]
	private UILabel txtMessage;
	[SerializeField]
	private UILabel txtTime;
	[SerializeField]
	private UILabel txtUserName;
	[SerializeField]
	private UILabel lblMsgDelete;
	[SerializeField]
	private UILabel lblMsgReply;

	/// <summary>
	/// Set only in Init; reply takes the sender's id and name from it, and the delete confirmation
	/// and deletion use it.
	/// </summary>
	Messages curMsg;
	popupMessageBox parentScript;
	
	void Start()
	{
		UIEventListener.Get(btnClose).onClick = OnClickBtnClose;
		UIEventListener.Get(btnMsgReply).onClick = OnClickBtnMsgReply;
		UIEventListener.Get(btnMsgDelete).onClick = OnClickBtnMsgDelete;
	}
	
	void Update()
	{
	}
	
	void OnClickBtnClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup ();
	}
	
	void OnClickBtnMsgReply(GameObject go)
	{
		// Opens the send popup with the sender already filled in as recipient.
		PWManager.Instance.pwm.AddPopupMessageSend (curMsg.FromIDX,curMsg.FromName);
		PWManager.Instance.pwm.executePopupSequence ();
	}
	
	void OnClickBtnMsgDelete(GameObject go)
	{
		// The confirmation is a table string with the sender's name formatted into it.
		PWManager.Instance.pwm.AddPopupCommon (false, new System.Text.StringBuilder().AppendFormat(TextTableManager.Instance.getText(810027),curMsg.FromName).ToString(), commonPopupYesDelegate, commonPopupNoDelegate);
		PWManager.Instance.pwm.executePopupSequence ();
	}

	void commonPopupYesDelegate()
	{
		// Deletion goes through the parent box; the two pops then remove the confirmation on top
		// and this popup beneath it.
		parentScript.DeleteMessage (curMsg);
		PWManager.Instance.pwm.clearToppestPopup ();
		PWManager.Instance.pwm.clearToppestPopup ();
	}
	void commonPopupNoDelegate()
	{
		PWManager.Instance.pwm.clearToppestPopup ();
	}


	//-----------------------------------
	//	OTHTER PUBLIC FUNCTION
	//-----------------------------------

	public void Init(Messages _curMsg, popupMessageBox _parentScript)
	{
		curMsg = _curMsg;
		parentScript = _parentScript;

		txtMessage.text = curMsg.Msg;
		// Month/day plus 24-hour time.
		txtTime.text = curMsg.LogDate.ToString("MM/dd HH:mm");
		txtUserName.text = curMsg.FromName;

		lblMsgDelete.text = TextTableManager.Instance.getText (810123);
		lblMsgReply.text = TextTableManager.Instance.getText (810124);

		commonFuction.SetMonsterBox (true, curMsg, textureMonsterImage, null, spriteMonsterBG, spriteMonsterFrame, null, null, null);
	}

}
