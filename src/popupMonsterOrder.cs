using UnityEngine;

/// <summary>
/// The sort menu of the monster selection popup. Each button hands its order to the selection
/// popup, which saves it in UserManager.selectedSortType, closes this menu and re-sorts the boxes.
/// </summary>
public class popupMonsterOrder : popupGameObject
{
	[SerializeField] GameObject btnClose;
	[SerializeField] GameObject btnAttack;
	[SerializeField] GameObject btnDefence;
	[SerializeField] GameObject btnHP;
	[SerializeField] GameObject btnRarity;
	[SerializeField] GameObject btnAlignment;
	[SerializeField] GameObject btnSpecies;
	[SerializeField] GameObject btnSummon;
	[SerializeField] GameObject btnLevel;
	[SerializeField] GameObject btnCoinBox;

	private PopupMonsterSelect pms;

	void Start()
	{
		UIEventListener.Get(btnClose).onClick = go => PWManager.Instance.pwm.clearToppestPopup();
		UIEventListener.Get(btnAttack).onClick = go => pms.OnClickBtnAttackSort();
		UIEventListener.Get(btnDefence).onClick = go => pms.OnClickBtnDefenceSort();
		UIEventListener.Get(btnHP).onClick = go => pms.OnClickBtnHPSort();
		UIEventListener.Get(btnRarity).onClick = go => pms.OnClickBtnRaritySort();
		UIEventListener.Get(btnAlignment).onClick = go => pms.OnClickBtnAlignmentSort();
		UIEventListener.Get(btnSpecies).onClick = go => pms.OnClickBtnSpeciesSort();
		UIEventListener.Get(btnSummon).onClick = go => pms.OnClickBtnSummonOrderSort();
		UIEventListener.Get(btnLevel).onClick = go => pms.OnClickBtnLevelSort();
		UIEventListener.Get(btnCoinBox).onClick = go => pms.OnClickBtnCoinBoxSort();
	}

	public void Init(PopupMonsterSelect _pms)
	{
		pms = _pms;
	}
}
