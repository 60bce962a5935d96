using UnityEngine;

/// <summary>
/// The event tower of type 3 (endless): one floor at a time, shown in place of the floor grid.
/// The floor and the player's ranking come from GetEventTowerInfo (towerMain.RequestEventTowerInfo);
/// the battle button enters the shown floor and the ranking button opens the tower's ranking.
/// </summary>
public class PanelInfinitTower : MonoBehaviour
{
	[SerializeField] private UILabel lblFloor;
	[SerializeField] private UILabel lblMonName;
	[SerializeField] private UILabel lblRank;
	[SerializeField] private GameObject btnBattle;
	[SerializeField] private GameObject btnRanking;

	private TowerInfo towerInfo;

	void Start()
	{
		UIEventListener.Get(btnBattle).onClick = OnClickBtnBattle;
		UIEventListener.Get(btnRanking).onClick = OnClickBtnRanking;
	}

	public void Init(TowerInfo towerInfo)
	{
		setFloor(towerInfo);
		lblRank.text = string.Empty;
	}

	/// <summary>
	/// ptg is the player's place as a percentage of all players in hundredths (-1: not ranked), pos the place itself.
	/// </summary>
	public void RefreshFloor(TowerInfo towerInfo, short ptg, int pos, int totalUser)
	{
		setFloor(towerInfo);
		lblRank.text = ptg < 0 ? TextTableManager.Instance.getText(810042) : string.Format("{0} / {1} ({2}.{3:D2}%)", pos, totalUser, ptg / 100, ptg % 100);
	}

	private void setFloor(TowerInfo towerInfo)
	{
		this.towerInfo = towerInfo;
		lblFloor.text = towerInfo.Floor.ToString();
		lblMonName.text = monsterDetailInfo.getMonsterName(towerInfo.MonID);
	}

	private void OnClickBtnBattle(GameObject go)
	{
		// The same gate as a floor button: a floor that costs more than the maximum BP can never
		// be entered.
		if(towerInfo.BPCost > UserManager.Instance.userInfo.MaxBp)
		{
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810564));
			PWManager.Instance.pwm.executePopupSequence();
			return;
		}
		StartCoroutine(PWManager.Instance.pwm.setCopiedBackGround(_OnClickBtnBattle));
	}

	private void _OnClickBtnBattle()
	{
		PWManager.Instance.pwm.AddpopupBattleFriendMonster(towerInfo);
		PWManager.Instance.pwm.executePopupSequence();
	}

	private void OnClickBtnRanking(GameObject go)
	{
		PWManager.Instance.pwm.AddpopupEventRanking(towerInfo.TowerID, 1, true);
		PWManager.Instance.pwm.executePopupSequence();
	}
}
