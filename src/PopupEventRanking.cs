/*
 * Shows a paged ranking for one event tower, plus the player's own position and reached floor.
 * Init resolves the name from the tower or event table, resets the accumulated rows, registers the
 * reply handler and requests a page. Each reply updates the page counters, appends the sorted page
 * to rankItemTotal, and rebuilds the whole grid with a trailing next button. The next button
 * fetches the following page, or just redraws once the last page is passed. The ranking button
 * swaps this popup for PopupEventRankList.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public class PopupEventRanking : popupGameObject 
{
	[SerializeField]
	private UIImageButton 	buttonClose;
	[SerializeField]
	private UIImageButton	buttonRanking;

	[SerializeField]
	private UILabel			txtRaidName;
	[SerializeField]
	private UILabel			labelMyRanking;
	[SerializeField]
	private UILabel			labelTotalDamage;
	[SerializeField]
	private UILabel	labelBtnRanking;
	[SerializeField]
	private UILabel	txtMyRanking;
	[SerializeField]
	private UILabel	txtTotalDamage;

	[SerializeField]
	private UIGrid					gridRaidRankingList;
	[SerializeField]
	private GameObject				prefListItemEventRanking;
	[SerializeField]
	private GameObject				ListBtnNext;
	
	private int towerID;
	private int pageNum;
	private int totalNum;
	private int monsterID;	
	/// <summary>
	/// Accumulates rows across every loaded page; each rebuild re-creates all of them.
	/// </summary>
	private List<TowerRankItem> rankItemTotal;
	
	// Use this for initialization
	void Start()
	{
		UIEventListener.Get(buttonClose.gameObject).onClick = OnClickBtnDlgClose;
		UIEventListener.Get(buttonRanking.gameObject).onClick = OnClickBtnDlgOldRanking;
		
		labelMyRanking.text = TextTableManager.Instance.getText(810634);
		labelTotalDamage.text = TextTableManager.Instance.getText(810638);
		labelBtnRanking.text = TextTableManager.Instance.getText(810637);
	}
	
	public void Init(int towerID_, int pageNum_, bool oldButtonViewFlag)
	{
		// Stays 0 if the ID is in neither dictionary.
		int txt = 0;
		towerID = towerID_;
		pageNum = pageNum_;
		// A placeholder until the first reply overwrites it with totalpage.
		totalNum = pageNum+1;

		if ( TowerInfoManager.Instance.towerDict.ContainsKey(towerID) )
		{
			txt = TowerInfoManager.Instance.towerDict[towerID];
		}
		else if ( EventManager.Instance.eventTableDict.ContainsKey(towerID) )
		{
			txt = EventManager.Instance.eventTableDict[towerID].nameID;
		}
		

		txtRaidName.text = TextTableManager.Instance.getText(txt);		
		rankItemTotal = new List<TowerRankItem>();
		isNoNeedToWaitForPacketsDelegate = false;
		
		if (oldButtonViewFlag == false)
			buttonRanking.gameObject.SetActive(false);
		
		NetworkManager.Instance.GetEventTowerRankingListDel = GetEventTowerRankingDel;
		SendRaidRanking();
	}
	
	public void SendRaidRanking()
	{
		NetworkManager.Instance.GetProxy().GetEventTowerRankingList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, towerID, pageNum);
	}
	
	bool GetEventTowerRankingDel( HostID remote, RmiContext rmiContext, short error, 
	                       int pos, int floor, int curpage, int totalpage, 
	                       List<TowerRankItem> rankingList)
	{
		if (error == 0)
		{
			pageNum = curpage;
			totalNum = totalpage;
			
			// Negative values are shown as "-"; for example, floor 12 is shown as "12F".
			if (pos >=0)
				txtMyRanking.text = pos.ToString();
			else
				txtMyRanking.text = "-";
			
			if ( floor >= 0)
				txtTotalDamage.text = floor + "F";
			else
				txtTotalDamage.text = "-";
			
			// An empty page skips the rebuild, leaving the existing rows and next button as they
			// are.
			if (rankingList.Count > 0)
				RefreshItemList(rankingList);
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
	
	void OnClickBtnDlgOldRanking(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.AddpopupEventRankList();
		PWManager.Instance.pwm.executePopupSequence();
	}
	
	void RefreshItemList(List<TowerRankItem> rankingList)
	{
		// The old rows and next button are destroyed first, because every accumulated item is
		// instantiated again below.
		ListbtnNext[] tmpObjs0 = gridRaidRankingList.gameObject.GetComponentsInChildren<ListbtnNext>();
		foreach (ListbtnNext dontNeedObj in tmpObjs0)
		{
			NGUITools.Destroy(dontNeedObj.gameObject);
		}
		ListItemEventRanking[] tmpObjs1 = gridRaidRankingList.gameObject.GetComponentsInChildren<ListItemEventRanking>();
		foreach (ListItemEventRanking dontNeedObj in tmpObjs1)
		{
			NGUITools.Destroy(dontNeedObj.gameObject);
		}
		
		if (rankingList != null)
		{
			// Only the incoming page is sorted ascending by Pos; rows from earlier pages keep
			// their order.
			rankingList.Sort(delegate (TowerRankItem x, TowerRankItem y) 
			{
				return x.Pos.CompareTo(y.Pos);
			});
			
			foreach (TowerRankItem item in rankingList)
			{
				rankItemTotal.Add(item);
			}
		}
		
		foreach (TowerRankItem item in rankItemTotal)
		{
			GameObject obj   = ((GameObject)Instantiate(prefListItemEventRanking)) as GameObject;
            obj.transform.parent = gridRaidRankingList.transform;
			obj.transform.localScale = new Vector3(1f, 1f, 1f);
			obj.transform.localPosition = new Vector3(0f, 0f, 0f);
			obj.GetComponent<ListItemEventRanking>().Init(item);
		}
		
		// The next button is added after the rows, so it sits at the end of the list.
		GameObject obj1 = ((GameObject)Instantiate(ListBtnNext)) as GameObject;
        obj1.transform.parent = gridRaidRankingList.transform;
		obj1.transform.localScale = new Vector3(1f, 1f, 1f);
		obj1.transform.localPosition = new Vector3(0f, 0f, 0f);
		
		obj1.GetComponent<ListbtnNext>().Init(loadNextGiftsDelegate);
		
		gridRaidRankingList.Reposition();	
	}

	void loadNextGiftsDelegate()
	{
		// With pageNum 2 and totalNum 3, page 3 is requested. With pageNum 3, the value 4 exceeds
		// 3, so the grid is only redrawn. The reply goes through GetEventTowerRankingDel, which
		// updates pageNum.
		int loadPage = pageNum + 1;
		if (loadPage > totalNum)
		{
			RefreshItemList(null);
		}
		else
		{
			NetworkManager.Instance.GetProxy().GetEventTowerRankingList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, towerID, loadPage);
		}
	}
}
