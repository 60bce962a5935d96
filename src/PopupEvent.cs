using UnityEngine;

/// <summary>
/// A special tower: the running event tower, or the material tower. Shows its name and
/// description and lets the player enter it; an event tower also opens its ranking and rewards.
/// </summary>
public class PopupEvent : popupGameObject
{
	public enum PopupType
	{
		EventTower,
		MaterialTower,
	}

	/// <summary>
	/// Event table type of the material tower; the other types are event towers.
	/// </summary>
	public const int EVENT_TYPE_MATERIAL = 1;
	private const int TextNum_NoEvent = 810196;

	[SerializeField]
	private UIImageButton btnDlgClose;
	[SerializeField]
	private UIImageButton btnEnter;
	[SerializeField]
	private UIImageButton btnRanking;
	[SerializeField]
	private UIImageButton btnReward;
	[SerializeField]
	private UILabel labelName;
	[SerializeField]
	private UILabel labelDesc;

	private EventManager.EventTable eventTable;

	public void Init(PopupType popupType)
	{
		UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
		UIEventListener.Get(btnEnter.gameObject).onClick = OnClickBtnEnter;
		UIEventListener.Get(btnRanking.gameObject).onClick = OnClickBtnRanking;
		UIEventListener.Get(btnReward.gameObject).onClick = OnClickBtnReward;

		eventTable = FindTower(popupType);
		if (eventTable == null)
		{
			labelName.text = string.Empty;
			labelDesc.text = TextTableManager.Instance.getText(TextNum_NoEvent);
			btnEnter.gameObject.SetActive(false);
		}
		else
		{
			labelName.text = TextTableManager.Instance.getText(eventTable.nameID);
			labelDesc.text = TextTableManager.Instance.getText(eventTable.descText);
		}
		bool isEventTower = eventTable != null && eventTable.type != EVENT_TYPE_MATERIAL;
		btnRanking.gameObject.SetActive(isEventTower);
		btnReward.gameObject.SetActive(isEventTower);
	}

	/// <summary>
	/// The material tower is the first of its type in the event table (by sortOrder); the event
	/// tower is the running event the server listed at loading.
	/// </summary>
	static EventManager.EventTable FindTower(PopupType popupType)
	{
		EventManager.EventTable found = null;
		if (popupType == PopupType.MaterialTower)
		{
			foreach (EventManager.EventTable et in EventManager.Instance.eventTableDict.Values)
			{
				if (et.type == EVENT_TYPE_MATERIAL && (found == null || et.sortOrder < found.sortOrder))
				{
					found = et;
				}
			}
		}
		else if (MT2.Instance.currentEventInfo != null && EventManager.Instance.eventTableDict.ContainsKey(MT2.Instance.currentEventInfo.eventID))
		{
			found = EventManager.Instance.eventTableDict[MT2.Instance.currentEventInfo.eventID];
		}
		return found;
	}

	void OnClickBtnEnter(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.TowerMainScript().setTower(eventTable.eventID, eventTable.type, true);
	}

	void OnClickBtnRanking(GameObject go)
	{
		PWManager.Instance.pwm.AddpopupEventRanking(eventTable.eventID, 1, true);
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnReward(GameObject go)
	{
		PWManager.Instance.pwm.AddpopupRaidReward(new int[] { eventTable.rewardID, eventTable.rewardID2 }, 0, labelName.text, labelDesc.text);
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnDlgClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
}
