using UnityEngine;

/// <summary>
/// The attack log of a raid, one row (ListItemRaidListLog) per line of the server's log text.
/// </summary>
public class PopupRaidLog : popupGameObject
{
	[SerializeField]
	private UIImageButton btnDlgClose;
	[SerializeField]
	private UILabel labelTitle;
	[SerializeField]
	private UIGrid gridRaidLog;
	[SerializeField]
	private ListItemRaidListLog prefListItemRaidListLog;

	public void Init(RaidManager.Raid raid, int partID, string log)
	{
		UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;

		// The title names the boss, and the chosen part when there is one.
		labelTitle.text = TextTableManager.Instance.getText(MonsterInfoManager.Instance[raid.info.monsterID].MonNameTextID);
		RaidManager.RaidPartInfo part = raid.info.GetPartInfo(raid.phaseCurrent, partID);
		if (part != null)
		{
			labelTitle.text = string.Format("{0} - {1}", labelTitle.text, TextTableManager.Instance.getText(part.nameID));
		}

		string[] lines = (log ?? string.Empty).Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			if (lines[i].Trim().Length == 0)
			{
				continue;
			}
			GameObject obj = NGUITools.AddChild(gridRaidLog.gameObject, prefListItemRaidListLog.gameObject);
			obj.name = string.Format("item_{0:D3}", i);
			obj.GetComponent<ListItemRaidListLog>().labelLog.text = lines[i].Trim();
		}
		gridRaidLog.Reposition();
	}

	void OnClickBtnDlgClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
}
