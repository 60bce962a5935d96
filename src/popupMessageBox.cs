/*
 * Shows the player's messages in pages of ten and lets rows delete single messages. Init clears
 * the grid, binds the reply handler and asks for the first page. Each reply adds rows sorted
 * newest first, appends a next-page button and sets lastMessageIDX to the smallest IDX received.
 * The next-page button asks for ten more messages starting from that IDX. DeleteMessage stores its
 * target in delMessage, and the delete reply removes that message from UserManager's lists and
 * from the grid.
 */
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

public class popupMessageBox : popupGameObject
{
	[SerializeField] private UILabel lblNotice;
	[SerializeField] private UISprite spritePopuptitle;
	[SerializeField] private GameObject btnClose;

	[SerializeField] private GameObject ListFriendMessage;
	[SerializeField] private UIGrid gridMessages;

	[SerializeField] private GameObject ListFriendList;

	[SerializeField] private GameObject ListBtnNext;

	/// <summary>
	/// Callback passed to Init and run when the popup is closed; may be null.
	/// </summary>
	private YesBtnClicked del;
	/// <summary>
	/// Smallest message IDX of the latest page, sent as the start of the next page request.
	/// </summary>
	private long lastMessageIDX;
	/// <summary>
	/// Holds one reply's messages only long enough to sort them and build rows; it is cleared after
	/// each page so earlier rows are not built twice.
	/// </summary>
	private List<Messages> msgList = new List<Messages>();
	private Messages delMessage;

	// Use this for initialization
	private void Start()
	{
		UIEventListener.Get(btnClose).onClick = OnClickbtnClose;
	}

	// Update is called once per frame
	private void Update()
	{
	}

	private void OnClickbtnClose(GameObject go)
	{
		// Marks messages as seen, runs the caller's callback, then closes this popup.
		NewManager.Instance.SawNew(NewManager.NewType.Message);

		if (del != null)
		{
			del();
		}

		PWManager.Instance.pwm.clearToppestPopup();
	}

	public void Init(YesBtnClicked del)
	{
		isNoNeedToWaitForPacketsDelegate = false;

		this.del = del;

		var cnt = gridMessages.transform.childCount;

		// The loop stops at index 1, so the child at index 0 stays.
		for (var i = cnt - 1; i > 0; i--)
		{
			NGUITools.Destroy(gridMessages.transform.GetChild(i).gameObject);
		}

		NetworkManager.Instance.GetMessageListDel = GetMessageListDelegate;
		NetworkManager.Instance.GetProxy().GetMessageList(HostID.HostID_Server,
			RmiContext.ReliableSend, UserManager.Instance.accountID, 0, 10);
		lblNotice.text = string.Format(TextTableManager.Instance.getText(810078));
	}

	private void loadNextMessagesDelegate()
	{
		NetworkManager.Instance.GetProxy().GetMessageList(HostID.HostID_Server,
			RmiContext.ReliableSend, UserManager.Instance.accountID, lastMessageIDX, 10);
	}

	private bool GetMessageListDelegate(HostID remote, RmiContext rmiContext,
		short error, Dictionary<long, Messages> messages, int totalRow)
	{
		switch ((errorType) error)
		{
			case errorType.NoError:
				foreach (var value in messages)
				{
					msgList.Add(value.Value);
				}

				// Sorted by LogDate, newest first.
				msgList.Sort((x, y) => y.LogDate.CompareTo(x.LogDate));

				foreach (var d in msgList)
				{
					var _go = Instantiate(ListFriendMessage) as GameObject;
					_go.transform.parent = gridMessages.transform;
					_go.transform.localScale = new Vector3(1, 1, 1);
					_go.transform.localPosition = new Vector3(0, 0, 0);
					_go.GetComponent<ListFriendMessage>().Init(d, this);
				}

				var go = Instantiate(ListBtnNext) as GameObject;
				go.transform.parent = gridMessages.transform;
				go.transform.localScale = new Vector3(1, 1, 1);
				go.transform.localPosition = new Vector3(0, 0, 0);
				go.GetComponent<ListbtnNext>().Init(loadNextMessagesDelegate);

				gridMessages.Reposition();

				if (msgList.Count > 0)
				{
					// Each page overwrites lastMessageIDX with its own smallest IDX: for IDX
					// values 40, 37 and 45 it ends as 37.
					lastMessageIDX = msgList[0].IDX;

					foreach (var m in msgList)
					{
						if (lastMessageIDX > m.IDX)
						{
							lastMessageIDX = m.IDX;
						}
					}
				}

				msgList.Clear();
				showPopupBecauseAllPacketDelegated();
				break;
			default:
				// Errors still call showPopupBecauseAllPacketDelegated, pairing with the flag
				// cleared in Init.
				showPopupBecauseAllPacketDelegated();
				break;
		}

		return true;
	}

	public void DeleteMessage(Messages curMsg)
	{
		// delMessage must be stored before the request because the reply carries only an error
		// code.
		delMessage = curMsg;
		NetworkManager.Instance.DeleteMessageDel = DeleteMessageDelegate;

		NetworkManager.Instance.GetProxy().DeleteMessage(HostID.HostID_Server,
			RmiContext.ReliableSend, curMsg.IDX);
	}

	private bool DeleteMessageDelegate(HostID remote, RmiContext rmiContext, short error)
	{
		switch ((errorType) error)
		{
			case errorType.NoError:
				SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.Remove);

				foreach (var message in UserManager.Instance.messages)
				{
					if (message.IDX == delMessage.IDX)
					{
						// The break right after Remove ends the loop before the enumerator
						// advances, since a List enumerator throws once its list has changed.
						UserManager.Instance.messages.Remove(message);
						break;
					}
				}

				foreach (var message in UserManager.Instance.newMessage)
				{
					if (message == delMessage.IDX)
					{
						UserManager.Instance.newMessage.Remove(message);
						break;
					}
				}

				// removeFlag records whether the deleted row held lastMessageIDX. childs was
				// collected before Destroy, so the loop below still sees the deleted row.
				var removeFlag = false;
				var childs = gridMessages.GetComponentsInChildren<ListFriendMessage>();

				foreach (var item in childs)
				{
					if (item.curMsg.IDX == delMessage.IDX)
					{
						if (item.curMsg.IDX == lastMessageIDX)
						{
							removeFlag = true;
						}

						NGUITools.Destroy(item.gameObject);
						break;
					}
				}

				if (removeFlag)
				{
					// While the cursor still equals the deleted IDX, this loop replaces it with
					// the current row's IDX; otherwise it lowers the cursor to any smaller IDX.
					foreach (var item in childs)
					{
						if (lastMessageIDX == delMessage.IDX)
						{
							lastMessageIDX = item.curMsg.IDX;
						}
						else if (lastMessageIDX > item.curMsg.IDX)
						{
							lastMessageIDX = item.curMsg.IDX;
						}
					}
				}

				gridMessages.Reposition();

				// Deactivating and reactivating the grid object runs the disable and enable
				// handling of the grid and its children after the layout change.
				gridMessages.gameObject.SetActive(false);
				gridMessages.gameObject.SetActive(true);
				break;
		}

		return true;
	}
}
