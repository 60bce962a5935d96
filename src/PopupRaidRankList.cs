/*
 * Sends one request for the player's past raids and waits for its reply, which adds one row per
 * raid to the grid and only then lets the popup show. Each row's click handler pushes the world
 * ranking of that raid, at page 1, onto the popup sequence.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

/// <summary>
/// The player's past raids; a row opens that raid's ranking.
/// </summary>
public class PopupRaidRankList : popupGameObject
{
	[SerializeField]
	private UIImageButton buttonClose;
	[SerializeField]
	private UIGrid gridRaidRankList;
	[SerializeField]
	private ListItemRaidRankList prefListItemRaidRankList;

	public void Init()
	{
		UIEventListener.Get(buttonClose.gameObject).onClick = OnClickBtnDlgClose;
		// Keeps the popup hidden until GetOldRaidListDelegate calls
		// showPopupBecauseAllPacketDelegated.
		isNoNeedToWaitForPacketsDelegate = false;
		NetworkManager.Instance.GetOldRaidListDel = GetOldRaidListDelegate;
		NetworkManager.Instance.GetProxy().GetOldRaidList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
	}

	bool GetOldRaidListDelegate(HostID remote, RmiContext rmiContext, short error, List<RaidListItem> raidList)
	{
		if (error == 0)
		{
			foreach (RaidListItem item in raidList)
			{
				GameObject obj = NGUITools.AddChild(gridRaidRankList.gameObject, prefListItemRaidRankList.gameObject);
				obj.GetComponent<ListItemRaidRankList>().Init(item);
				UIEventListener.Get(obj).onClick = OnClickListItem;
			}
			gridRaidRankList.Reposition();
		}
		// Also runs when error is nonzero, so the popup still appears, with an empty grid.
		showPopupBecauseAllPacketDelegated();
		return true;
	}

	void OnClickListItem(GameObject go)
	{
		// The old-ranking button stays hidden, so the two popups cannot open each other in a loop.
		PWManager.Instance.pwm.AddpopupWorldRaidRanking(go.GetComponent<ListItemRaidRankList>().raidRankItem, 1, false);
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnDlgClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
}
