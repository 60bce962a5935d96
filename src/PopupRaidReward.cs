using UnityEngine;

/// <summary>
/// The rewards of a raid (or event tower): every row of the given reward tables, with the row for
/// the player's rank marked.
/// </summary>
public class PopupRaidReward : popupGameObject
{
	[SerializeField]
	private UIImageButton btnDlgClose;
	[SerializeField]
	private UILabel labelName;
	[SerializeField]
	private UILabel labelDesc;
	[SerializeField]
	private UIGrid gridReward;
	[SerializeField]
	private ListItemRaidListReward prefListItemRaidListReward;

	/// <summary>
	/// grade is the player's rank (a percent bracket when ranked by percent); 0 marks no row.
	/// </summary>
	public void Init(int[] rewardIDs, int grade, string name, string desc)
	{
		UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
		labelName.text = name;
		labelDesc.text = desc;

		int n = 0;
		foreach (int rewardID in rewardIDs)
		{
			if (!RewardManager.Instance.rewardInfoDict.ContainsKey(rewardID))
			{
				continue;
			}
			foreach (RewardManager.RewardInfo reward in RewardManager.Instance.rewardInfoDict[rewardID])
			{
				GameObject obj = NGUITools.AddChild(gridReward.gameObject, prefListItemRaidListReward.gameObject);
				obj.name = string.Format("item_{0:D3}", n++);
				ListItemRaidListReward item = obj.GetComponent<ListItemRaidListReward>();
				item.Init(reward);
				if (IsRankInReward(reward, grade))
				{
					item.SetCurrentRank();
				}
			}
		}
		gridReward.Reposition();
	}

	/// <summary>
	/// A reward row covers the ranks rankFrom to rankTo; a rankTo of 0 leaves it open downwards
	/// (e.g. 11 and below), and a rankFrom of 0 (last hit, floor rewards) covers no rank.
	/// </summary>
	public static bool IsRankInReward(RewardManager.RewardInfo reward, int rank)
	{
		if (rank <= 0 || reward.rankFrom <= 0 || rank < reward.rankFrom)
		{
			return false;
		}
		return reward.rankTo == 0 || rank <= reward.rankTo;
	}

	void OnClickBtnDlgClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
}
