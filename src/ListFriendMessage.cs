/*
 * Fills one row of a received message list and opens the message when the row is clicked. Init
 * picks the notice text by whether the sender index is nonzero, shows the time, the sender and a
 * monster box, and shows the new badge for unread messages. A click on an unread message marks it
 * read both locally and on the server, then queues and runs the received-message popup with the
 * parent box.
 */
using UnityEngine;
using Quest;
using Localize;
using Nettention.Proud;

public class ListFriendMessage : MonoBehaviour {
	
	[SerializeField]
	private UILabel lblNotice;
	[SerializeField]
	private UILabel	lblUser;
	[SerializeField]
	private UILabel txtTime;
	[SerializeField]
	private UILabel	txtUsername;
	
	[SerializeField]
	private UISprite spriteMonsterBG;
	[SerializeField]
	private UISprite	spriteMonsterFrame;
	
	[SerializeField]
	private UITexture textureMonsterImage;
	[SerializeField]
	private UISprite	spriteNew;
	
	public Messages curMsg = null;
	
	private popupMessageBox parentScript = null;
	void Start () {
		UIEventListener.Get(gameObject).onClick	= OnClickBtnArrow;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClickBtnArrow (GameObject go) {
		spriteNew.gameObject.SetActive(false);
		// Only state 0 removes the message from newMessage and sends ReadMessage, so clicking
		// again does not send the request a second time; the state is set locally without waiting
		// for a reply.
		if (curMsg.MsgState == 0)
		{
			UserManager.Instance.newMessage.Remove(curMsg.IDX);
			NetworkManager.Instance.GetProxy().ReadMessage(HostID.HostID_Server,RmiContext.ReliableSend,curMsg.IDX);
			curMsg.MsgState = 1; //read flag
		}
		
		PWManager.Instance.pwm.AddPopupMessageReceived(curMsg, parentScript);
		PWManager.Instance.pwm.executePopupSequence();
	
	}
	
	public void Init(Messages msg, popupMessageBox _parentScript)
	{
		parentScript = _parentScript;
		
		// A FromIDX of zero selects a different notice text from the one used for nonzero senders.
		if(msg.FromIDX != 0)
		{
			lblNotice.text = TextTableManager.Instance.getText(810148);
		}
		else
		{
			lblNotice.text = TextTableManager.Instance.getText(810146);
		}
		
		// The time is shown month first with a 24-hour clock and no year.
		txtTime.text = msg.LogDate.ToString("MM/dd HH:mm");
		
		txtUsername.text = msg.FromName;
		
		// A temporary Monster with only ClassID and Evolution set gives the box just enough to
		// draw.
		Monster m = new Monster();
		
		m.ClassID = msg.classID;
		
		m.Evolution = msg.Evolution;
		
		commonFuction.SetMonsterBox(true, m, textureMonsterImage, null, spriteMonsterBG, spriteMonsterFrame);
	
	    curMsg = msg;
		
		if(msg.MsgState == 0) //0 : new message
		{
			spriteNew.gameObject.SetActive(true);			
		}
		else
		{
			spriteNew.gameObject.SetActive(false);	
		}
		
	
	}
}
