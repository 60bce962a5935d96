using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The list of normal towers (tower_name table). A tower is open when it is the first one or the
/// tower before it is cleared; tapping an open tower shows it in the tower panel.
/// </summary>
public class popupTowerList : popupGameObject
{
	[SerializeField] private UIGrid gridTower;
	/// <summary>The row: a label with a collider, copied once per tower.</summary>
	[SerializeField] private UILabel prefTowerRow;
	[SerializeField] private GameObject btnClose;

	private Dictionary<GameObject, int> rowTowerIDs = new Dictionary<GameObject, int>();

	public void Init()
	{
		UIEventListener.Get(btnClose).onClick = OnClickBtnClose;
		prefTowerRow.gameObject.SetActive(false);

		List<int> towerIDs = new List<int>(TowerInfoManager.Instance.towerDict.Keys);
		towerIDs.Sort();
		foreach(int towerID in towerIDs)
		{
			GameObject row = NGUITools.AddChild(gridTower.gameObject, prefTowerRow.gameObject);
			row.name = towerID.ToString();
			row.SetActive(true);
			row.GetComponent<UILabel>().text = TextTableManager.Instance.getText(TowerInfoManager.Instance.towerDict[towerID]);
			bool isOpen = towerID == towerIDs[0] || UserManager.Instance.isTowerCleared(towerID - 1);
			row.GetComponent<UILabel>().alpha = isOpen ? 1f : 0.5f;
			if(isOpen)
			{
				rowTowerIDs[row] = towerID;
				UIEventListener.Get(row).onClick = OnClickTowerRow;
			}
		}
		gridTower.repositionNow = true;
	}

	private void OnClickTowerRow(GameObject go)
	{
		PWManager.Instance.pwm.TowerMainScript().saveTowerYPos();
		PWManager.Instance.pwm.TowerMainScript().setTower(rowTowerIDs[go], -1, false);
		PWManager.Instance.pwm.clearToppestPopup();
	}

	private void OnClickBtnClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
}
