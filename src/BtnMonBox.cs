using UnityEngine;

/// <summary>
/// One monster box of the selection popup's grid (four to a MonBtnBundle). A tap puts the monster
/// into the team being edited or takes it out again; a long press opens its detail popup.
/// </summary>
public class BtnMonBox : MonoBehaviour
{
	[SerializeField] UITexture textureMonsterBox;
	[SerializeField] UISprite spriteMonsterBG;
	[SerializeField] UISprite spriteMonsterFrame;
	[SerializeField] UISprite spriteSelectedFrame;
	[SerializeField] UILabel lblSelectedOrder;
	[SerializeField] UILabel lblSortValue;
	[SerializeField] GameObject spriteLongPressed;
	[SerializeField] GameObject recoveryMark;

	public Monster btnMonInfo;

	/// <summary>
	/// A null monster is an empty (closed) box. The picture comes from the popup's texture mix,
	/// under the same names PopupMonsterSelect registers ("mb_class_evolution", "monster_close").
	/// </summary>
	public void Init(Monster monInfo, MT2.SortType sortType)
	{
		btnMonInfo = monInfo;
		MTTextureMix mix = textureMonsterBox.gameObject.GetComponent<MTTextureMix>();
		if (mix == null)
		{
			mix = textureMonsterBox.gameObject.AddComponent<MTTextureMix>();
		}
		mix.InitCustomer(monInfo == null ? "monster_close" : string.Format("mb_{0}_{1}", monInfo.ClassID, monInfo.Evolution), textureMonsterBox);
		commonFuction.SetMonsterBox(false, monInfo, null, null, spriteMonsterBG, spriteMonsterFrame);

		setMonsterSelectedFrame(false, 0);
		longPressedSpriteOFF();
		recoveryMark.SetActive(monInfo != null && monInfo.RegenTime > 0);
		lblSortValue.text = monInfo == null ? string.Empty : getSortValueText(monInfo, sortType);
	}

	/// <summary>
	/// The stat the grid is sorted by is shown under the box; the other orders show the level.
	/// </summary>
	static string getSortValueText(Monster monInfo, MT2.SortType sortType)
	{
		switch (sortType)
		{
		case MT2.SortType.Attack:	return monInfo.Atk.ToString();
		case MT2.SortType.Defence:	return monInfo.Def.ToString();
		case MT2.SortType.HP:		return monInfo.Hp.ToString();
		default:					return string.Format("Lv {0}", monInfo.Level);
		}
	}

	/// <summary>
	/// slot is the team slot 0 to 2; the box shows it counted from 1.
	/// </summary>
	public void setMonsterSelectedFrame(bool isSelected, int slot)
	{
		spriteSelectedFrame.gameObject.SetActive(isSelected);
		lblSelectedOrder.text = isSelected ? (slot + 1).ToString() : string.Empty;
	}

	public void longPressedSpriteOFF()
	{
		spriteLongPressed.SetActive(false);
	}

	/// <summary>
	/// The same monster toggles in and out; another monster of a class already in the team, or a
	/// full team, is refused with a notice. Supports are chosen in support mode, mains otherwise.
	/// </summary>
	public void RayCast()
	{
		if (btnMonInfo == null)
		{
			return;
		}
		PopupMonsterSelect pms = NGUITools.FindInParents<PopupMonsterSelect>(gameObject);
		Monster[] team = pms.isSupportMonSelectMode ? pms.SelectedSupportMonsters : pms.SelectedMainMonsters;
		for (int i = 0; i < team.Length; i++)
		{
			if (team[i] == null || team[i].ClassID != btnMonInfo.ClassID)
			{
				continue;
			}
			if (team[i].MonsterIDX != btnMonInfo.MonsterIDX)
			{
				PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810904));
				PWManager.Instance.pwm.executePopupSequence();
				return;
			}
			if (pms.isSupportMonSelectMode)
			{
				pms.removeSelectedSupportMonster(btnMonInfo.ClassID);
			}
			else
			{
				pms.removeSelectedMainMonster(btnMonInfo);
			}
			setMonsterSelectedFrame(false, 0);
			pms.SetNextButtonEnableState();
			return;
		}

		int slot = pms.isSupportMonSelectMode ? pms.addSelectedSupportMonster(btnMonInfo) : pms.addSelectedMainMonster(btnMonInfo);
		if (slot < 0)
		{
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810905));
			PWManager.Instance.pwm.executePopupSequence();
			return;
		}
		setMonsterSelectedFrame(true, slot);
		if (pms.isSupportMonSelectMode)
		{
			pms.refreshATKDEFHPText();
		}
		pms.SetNextButtonEnableState();
	}

	/// <summary>
	/// The selection popup hides while the detail popup is up; the detail popup shows it again
	/// when it closes.
	/// </summary>
	public void RayCastPopupMonsterDetail()
	{
		if (btnMonInfo == null)
		{
			return;
		}
		spriteLongPressed.SetActive(true);
		PopupMonsterSelect pms = NGUITools.FindInParents<PopupMonsterSelect>(gameObject);
		PWManager.Instance.pwm.AddPopupMonsterDetailFromPopupSelectMonster(btnMonInfo, UserManager.Instance.isMainMonGuidSelected(btnMonInfo.MonsterIDX), pms);
		PWManager.Instance.pwm.executePopupSequence();
		pms.gameObject.SetActive(false);
	}
}
