using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

/// <summary>
/// Damage ranking of one raid, page by page (a "more" row asks for the next page), with the
/// player's own rank and total damage; it can open the list of past raids.
/// </summary>
public class PopupRaidRanking : popupGameObject
{
	[SerializeField]
	private UIImageButton buttonClose;
	[SerializeField]
	private UIImageButton buttonRanking;
	[SerializeField]
	private UILabel txtRaidName;
	[SerializeField]
	private UILabel labelMyRanking;
	[SerializeField]
	private UILabel labelTotalDamage;
	[SerializeField]
	private UILabel labelBtnRanking;
	[SerializeField]
	private UILabel txtMyRanking;
	[SerializeField]
	private UILabel txtTotalDamage;
	[SerializeField]
	private UIGrid gridRaidRankingList;
	[SerializeField]
	private ListItemRaidRanking prefListItemRaidRanking;
	[SerializeField]
	private ListbtnNext prefListBtnNext;

	private int raidIDX;
	private int pageNum;
	private int totalNum;
	private List<RaidRankItem> rankItemTotal = new List<RaidRankItem>();

	public void Init(RaidManager.Raid raid, int pageNum_, bool oldButtonViewFlag)
	{
		Init(raid.raidIDX, raid.info.monsterID, pageNum_, oldButtonViewFlag);
	}

	public void Init(RaidListItem raidListItem, int pageNum_, bool oldButtonViewFlag)
	{
		int monsterID = 0;
		if (RaidManager.Instance.raidInfoDict.ContainsKey(raidListItem.RaidID))
		{
			monsterID = RaidManager.Instance[raidListItem.RaidID].monsterID;
		}
		Init(raidListItem.RaidIDX, monsterID, pageNum_, oldButtonViewFlag);
	}

	void Init(int raidIDX_, int monsterID, int pageNum_, bool oldButtonViewFlag)
	{
		raidIDX = raidIDX_;
		pageNum = pageNum_;
		totalNum = pageNum + 1;

		UIEventListener.Get(buttonClose.gameObject).onClick = OnClickBtnDlgClose;
		UIEventListener.Get(buttonRanking.gameObject).onClick = OnClickBtnDlgOldRanking;
		labelMyRanking.text = TextTableManager.Instance.getText(810634);
		labelTotalDamage.text = TextTableManager.Instance.getText(810635);
		labelBtnRanking.text = TextTableManager.Instance.getText(810637);
		if (MonsterInfoManager.Instance.monsterInfoDict.ContainsKey(monsterID))
		{
			txtRaidName.text = TextTableManager.Instance.getText(MonsterInfoManager.Instance[monsterID].MonNameTextID);
		}
		if (oldButtonViewFlag == false)
		{
			buttonRanking.gameObject.SetActive(false);
		}

		isNoNeedToWaitForPacketsDelegate = false;
		NetworkManager.Instance.GetWorldRaidRanking2Del = GetWorldRaidRanking2Delegate;
		NetworkManager.Instance.GetProxy().GetWorldRaidRanking2(HostID.HostID_Server, RmiContext.ReliableSend, raidIDX, pageNum);
	}

	bool GetWorldRaidRanking2Delegate(HostID remote, RmiContext rmiContext, short error, int pos, long totalDamage, int curpage, int totalpage, List<RaidRankItem> rankingList)
	{
		if (error == 0)
		{
			pageNum = curpage;
			totalNum = totalpage;
			// A negative position or damage means the player has no entry.
			txtMyRanking.text = pos >= 0 ? pos.ToString() : "-";
			txtTotalDamage.text = totalDamage >= 0 ? totalDamage.ToString() : "-";
			if (rankingList.Count > 0)
			{
				RefreshItemList(rankingList);
			}
		}
		showPopupBecauseAllPacketDelegated();
		return true;
	}

	/// <summary>
	/// Appends a page to the rows already fetched and redraws them all, the "more" row last.
	/// </summary>
	void RefreshItemList(List<RaidRankItem> rankingList)
	{
		MT2.removeChildrenFromGrid(gridRaidRankingList);
		if (rankingList != null)
		{
			rankingList.Sort(delegate (RaidRankItem x, RaidRankItem y)
			{
				return x.Pos.CompareTo(y.Pos);
			});
			rankItemTotal.AddRange(rankingList);
		}

		int n = 0;
		foreach (RaidRankItem item in rankItemTotal)
		{
			GameObject obj = NGUITools.AddChild(gridRaidRankingList.gameObject, prefListItemRaidRanking.gameObject);
			obj.GetComponent<ListItemRaidRanking>().Init(item);
			// Init names the row after its rank; the prefix keeps the rows in order in the grid.
			obj.name = string.Format("item_{0:D5}", n++);
		}
		if (pageNum < totalNum)
		{
			GameObject next = NGUITools.AddChild(gridRaidRankingList.gameObject, prefListBtnNext.gameObject);
			next.name = "item_99999";
			next.GetComponent<ListbtnNext>().Init(loadNextPage);
		}
		gridRaidRankingList.Reposition();
	}

	void loadNextPage()
	{
		NetworkManager.Instance.GetWorldRaidRanking2Del = GetWorldRaidRanking2Delegate;
		NetworkManager.Instance.GetProxy().GetWorldRaidRanking2(HostID.HostID_Server, RmiContext.ReliableSend, raidIDX, pageNum + 1);
	}

	void OnClickBtnDlgClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}

	void OnClickBtnDlgOldRanking(GameObject go)
	{
		// Closed first, so this popup and the past-raid list are never stacked.
		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.AddpopupRaidRankList();
		PWManager.Instance.pwm.executePopupSequence();
	}
}
