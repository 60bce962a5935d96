/*
 * Each owned costume that ItemManager confirms is a costume gets one clickable row, and rowCostume
 * maps the row back to its costume ID. A click sends the choice to the server with the account ID.
 * Only a successful reply stores the costume in MT2, closes this popup and re-runs Init on the
 * room passed in.
 */
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;

/// <summary>
/// Tiana's costumes owned by the player; choosing one asks the server to dress her in it, then the
/// Tiana room is refreshed and this popup closes.
/// </summary>
public class PopupDressroom : popupGameObject
{
	[SerializeField]
	private UIImageButton btnDlgClose;
	[SerializeField]
	private UILabel labelTitle;
	[SerializeField]
	private UIGrid gridCostume;
	[SerializeField]
	private UILabel prefLabelCostume;

	/// <summary>
	/// Must be set by Init before any reply arrives, since the success handler calls its Init.
	/// </summary>
	private PopupTianaRoom popupTianaRoom;
	/// <summary>
	/// Lets the one shared click handler find the costume ID of whichever row was tapped.
	/// </summary>
	private Dictionary<GameObject, int> rowCostume = new Dictionary<GameObject, int>();

	public void Init(PopupTianaRoom popupTianaRoom_)
	{
		popupTianaRoom = popupTianaRoom_;
		UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
		labelTitle.text = TextTableManager.Instance.getText(810599);

		foreach (int costumeID in UserManager.Instance.tianaCostumes.Keys)
		{
			if (!ItemManager.Instance.isCostume(costumeID))
			{
				continue;
			}
			GameObject row = NGUITools.AddChild(gridCostume.gameObject, prefLabelCostume.gameObject);
			row.name = costumeID.ToString();
			row.GetComponent<UILabel>().text = TextTableManager.Instance.getText(ItemTableManager.Instance[costumeID].ItemNameID);
			rowCostume[row] = costumeID;
			UIEventListener.Get(row).onClick = OnClickCostume;
		}
		gridCostume.Reposition();
	}

	void OnClickCostume(GameObject go)
	{
		// Set before sending, so the reply is routed to this popup's handler.
		NetworkManager.Instance.SetTianaCostumeSelectDel = SetTianaCostumeSelectDelegate;
		NetworkManager.Instance.GetProxy().SetTianaCostumeSelect(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, rowCostume[go]);
	}

	bool SetTianaCostumeSelectDelegate(HostID remote, RmiContext rmiContext, short error, int costumeID)
	{
		// On any other error nothing is changed and the popup stays open.
		if (error == (short)errorType.Success)
		{
			MT2.Instance.selectedCostume = costumeID;
			PWManager.Instance.pwm.clearToppestPopup();
			// The room shows the new costume with its words.
			popupTianaRoom.Init(true);
		}
		return true;
	}

	void OnClickBtnDlgClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
}
