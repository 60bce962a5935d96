/*
 * Fills one event list row with the event's name, looked up through the event and text tables, and
 * with its start date.
 */
using UnityEngine;

public class ListItemEventRankList : MonoBehaviour
{
	[SerializeField]
	private UILabel labelDate;
	[SerializeField]
	private UILabel labelName;

	public EventTowerItem raidRankItem;

	public void Init(EventTowerItem raidRankItem_)
	{
		raidRankItem = raidRankItem_;
		if(EventManager.Instance.eventTableDict.ContainsKey(raidRankItem.EventID) == true)
		{
			EventManager.EventTable eventtable = EventManager.Instance.eventTableDict[raidRankItem.EventID];
			labelName.text = TextTableManager.Instance.getText(eventtable.nameID);
			string[] split = raidRankItem.StartDate.Split('/');

			// Keeps only the first three slash-separated parts and drops any after them; a date
			// with fewer parts is shown unchanged.
			if (split.GetLength(0) >= 3)
			{
				labelDate.text = string.Format("{0}/{1}/{2}", split[0], split[1], split[2]);
			}
			else
			{
				labelDate.text = raidRankItem.StartDate;
			}
		}

		// Runs even when the event is not in the table.
		this.gameObject.name = raidRankItem.EventID.ToString();
	}
}
