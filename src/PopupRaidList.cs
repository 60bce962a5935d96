using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;

/// <summary>
/// Raid list: asks the server for the player's raids, shows one row each (ListItemRaidList) and
/// opens the raid of a tapped row with its current state.
/// </summary>
public class PopupRaidList : popupGameObject
{
	[SerializeField]
	private UIImageButton btnDlgClose;
	[SerializeField]
	private UIGrid gridRaidList;
	[SerializeField]
	private ListItemRaidList prefListItemRaidList;

	public void Init()
	{
		UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
		// Shown once the first list reply has arrived.
		isNoNeedToWaitForPacketsDelegate = false;
		SendRaidList();
	}

	/// <summary>
	/// Also called by a row whose countdown ran out, so the list is rebuilt from the server.
	/// </summary>
	public void SendRaidList()
	{
		NetworkManager.Instance.GetRaidListDel = GetRaidListDelegate;
		NetworkManager.Instance.GetProxy().GetRaidList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
	}

	bool GetRaidListDelegate(HostID remote, RmiContext rmiContext, short error, short rank, List<RaidList> raidList, int pos, int totalUser)
	{
		if (error == 0)
		{
			// Kept as PopupLoading keeps it: the rows count down from lastRaidListTime.
			UserManager.Instance.currentRaidList = raidList;
			UserManager.Instance.lastRaidListTime = System.DateTime.Now;
			UserManager.Instance.currentRaidRankRate = rank;
			UserManager.Instance.currentRaidRankPos = pos;
			UserManager.Instance.currentRaidRankTotalUser = totalUser;
			RefreshItemList(raidList, rank);
		}
		showPopupBecauseAllPacketDelegated();
		return true;
	}

	void RefreshItemList(List<RaidList> raidList, short rank)
	{
		MT2.removeChildrenFromGrid(gridRaidList);
		for (int i = 0; i < raidList.Count; i++)
		{
			GameObject obj = NGUITools.AddChild(gridRaidList.gameObject, prefListItemRaidList.gameObject);
			// Names keep the server's order when the grid sorts by name.
			obj.name = string.Format("item_{0:D3}", i);
			ListItemRaidList item = obj.GetComponent<ListItemRaidList>();
			item.Init(raidList[i], rank, this);
			item.SetNew(NewManager.Instance.IsNew(NewManager.NewType.Raid, raidList[i].RaidIDX));
			UIEventListener.Get(obj).onClick = OnClickListItem;
		}
		gridRaidList.Reposition();
	}

	void OnClickListItem(GameObject go)
	{
		RaidList raid = go.GetComponent<ListItemRaidList>().raidList;
		NewManager.Instance.SawNew(NewManager.NewType.Raid, raid.RaidIDX);
		go.GetComponent<ListItemRaidList>().SetNew(false);
		NetworkManager.Instance.GetRaidInfoDel = GetRaidInfoDelegate;
		NetworkManager.Instance.GetProxy().GetRaidInfo(HostID.HostID_Server, RmiContext.ReliableSend, raid.RaidIDX, raid.RaidType);
	}

	bool GetRaidInfoDelegate(HostID remote, RmiContext rmiContext, short error, RaidList raidList, byte phase, List<Parts> raidParts, short ptg, int pos, int totalUser)
	{
		if (error == 0)
		{
			PWManager.Instance.pwm.AddpopupRaid(raidList, phase, raidParts, OnClosePopupRaid, ptg, pos, totalUser);
			PWManager.Instance.pwm.executePopupSequence();
		}
		return true;
	}

	/// <summary>
	/// PopupRaid leaves its own removal to the opener; the list is then asked again, as the raid may
	/// have changed.
	/// </summary>
	void OnClosePopupRaid(int tag, PopupWindowManager.PopupReturnValue popupReturnValue)
	{
		PWManager.Instance.pwm.clearToppestPopup();
		SendRaidList();
	}

	void OnClickBtnDlgClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
}
