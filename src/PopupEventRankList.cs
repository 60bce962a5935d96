/*
 * Lists past event towers fetched from the server, and opens an event ranking popup for whichever
 * row is clicked. Init registers the reply handler and sends the request. The reply fills the grid
 * on success, and in both outcomes reveals the popup through showPopupBecauseAllPacketDelegated.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public class PopupEventRankList : popupGameObject 
{
	[SerializeField]
	private UIImageButton 	buttonClose;
	[SerializeField]
	private UILabel labelName;
	[SerializeField]
	private UILabel labelNotice;
	[SerializeField]
	private UIGrid gridRaidRankList;
	[SerializeField]
	private GameObject prefListItemEventRankList;
	
	public void Init()
	{
		UIEventListener.Get(buttonClose.gameObject).onClick = OnClickBtnDlgClose;
		// Makes the popup wait for the list reply before it is shown.
		isNoNeedToWaitForPacketsDelegate = false;
		NetworkManager.Instance.GetOldEventTowerListDel = GetOldEventTowerListDelegate;
		SendOldRanking();
		
	}
	
	public void SendOldRanking()
	{
		NetworkManager.Instance.GetProxy().GetOldEventTowerList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
	}
	
	/// <summary>
	/// On error the popup is still revealed, with an empty grid.
	/// </summary>
	bool GetOldEventTowerListDelegate( HostID remote, RmiContext rmiContext, short error, List<EventTowerItem> towerList)
	{
		if (error == 0)
		{
			RefreshItemList(towerList);
			showPopupBecauseAllPacketDelegated();
		}
		else
		{
			showPopupBecauseAllPacketDelegated();
		}
		
		return true;
	}

	void OnClickBtnDlgClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
	
	public void RefreshItemList(List<EventTowerItem> raidList)
	{
		foreach (EventTowerItem item in raidList)
		{
			GameObject obj = NGUITools.AddChild(gridRaidRankList.gameObject, prefListItemEventRankList);
            obj.transform.parent = gridRaidRankList.transform;
			// Scale and position are reset after parenting; gridRaidRankList.Reposition then lays
			// out all rows.
			obj.transform.localScale = new Vector3(1f, 1f, 1f);
			obj.transform.localPosition = new Vector3(0f, 0f, 0f);
			obj.GetComponent<ListItemEventRankList>().Init(item);
			UIEventListener.Get(obj).onClick = OnClickListItem;
			
		}
		
		gridRaidRankList.Reposition();	
	}

	public void OnClickListItem(GameObject go)
	{
		ListItemEventRankList listItem =  go.GetComponent<ListItemEventRankList>();
		if (listItem != null && listItem.raidRankItem != null)
		{			
			// Opens page 1 of that event's ranking. False hides the old-ranking button in the new
			// popup, since PopupEventRanking.Init deactivates it.
			PWManager.Instance.pwm.AddpopupEventRanking(listItem.raidRankItem.EventID, 1, false);
			PWManager.Instance.pwm.executePopupSequence();
		}
	}
}
