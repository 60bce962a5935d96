using UnityEngine;

/// <summary>
/// One of the three main-team slots of the monster selection popup (a child of MainMonsterSelect):
/// the monster's box and its ATK/DEF/HP, with the bonus labels that PopupMonsterSelect fills.
/// A tap takes the monster out of the team.
/// </summary>
public class SelectMainMonster : MonoBehaviour
{
	[SerializeField] public UITexture Sprite_monsterbox;
	[SerializeField] UISprite sprite_MonsterBG;
	[SerializeField] UISprite sprite_MonsterFrame;

	[SerializeField] public UILabel txt_Attack;
	[SerializeField] public UILabel txt_Defence;
	[SerializeField] public UILabel txt_Life;
	[SerializeField] public UILabel txt_Attack_Plus;
	[SerializeField] public UILabel txt_Defence_Plus;
	[SerializeField] public UILabel txt_Life_Plus;

	private Monster monInfo;

	void Start()
	{
		UIEventListener.Get(gameObject).onClick = OnClickSlot;
	}

	/// <summary>
	/// Only reachable while main monsters are being chosen: PopupMonsterSelect turns this
	/// collider off for support selection.
	/// </summary>
	void OnClickSlot(GameObject go)
	{
		if (monInfo == null)
		{
			return;
		}
		PopupMonsterSelect pms = NGUITools.FindInParents<PopupMonsterSelect>(gameObject);
		pms.removeSelectedMainMonster(monInfo);
		pms.refreshMonsterBox(UserManager.Instance.selectedSortType);
		pms.SetNextButtonEnableState();
	}

	public void Init(Monster _monInfo, int _slotNumber)
	{
		changeSlotInfo(_monInfo, _slotNumber, null);
	}

	/// <summary>
	/// del is called when the box texture has loaded, also for an empty slot.
	/// </summary>
	public void changeSlotInfo(Monster _monInfo, int slotNumber, MTAssetLoading.DelOnDestroy del)
	{
		monInfo = _monInfo;
		commonFuction.SetMonsterBox(true, monInfo, Sprite_monsterbox, null, sprite_MonsterBG, sprite_MonsterFrame, null, null, null, del);

		txt_Attack_Plus.text = string.Empty;
		txt_Defence_Plus.text = string.Empty;
		txt_Life_Plus.text = string.Empty;
		if (monInfo == null)
		{
			txt_Attack.text = string.Empty;
			txt_Defence.text = string.Empty;
			txt_Life.text = string.Empty;
			return;
		}
		txt_Attack.text = UserManager.Instance.getUserPartyMonsterAtkOnly(monInfo).ToString();
		txt_Defence.text = UserManager.Instance.getUserPartyMonsterDefOnly(monInfo).ToString();
		txt_Life.text = UserManager.Instance.getUserPartyMonsterHPOnly(monInfo).ToString();
	}
}
