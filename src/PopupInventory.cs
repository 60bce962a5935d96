/*
 * Main menu popup that opens the other menu dialogs and shows the player status panel. Init wires
 * every button, hides the experience text, registers panelPlayerStatus with DlgRoot and fills the
 * labels from the text table. Each menu handler queues one or more popups on
 * PWManager.Instance.pwm and then calls executePopupSequence. Closing first runs the
 * setOriginalBackGround coroutine, and only its callback clears the DlgRoot reference and removes
 * this popup.
 */
using UnityEngine;

public class PopupInventory : popupGameObject
{
	[SerializeField]
	private UIImageButton btnDlgClose;
	[SerializeField]
	private UIImageButton btnUserInfo;
	[SerializeField]
	private UIImageButton btnGallery;
	[SerializeField]
	private UIImageButton btnAchievement;
	[SerializeField]
	private UIImageButton btnShop;
	[SerializeField]
	private UIImageButton btnOption;
	[SerializeField]
	private UIImageButton btnHelp;
	[SerializeField]
	private UIImageButton btnNotice;
	[SerializeField]
	private UIImageButton btnTiana;
	[SerializeField]
	private UIImageButton btnCoupon;
	 
	[SerializeField]
	private GameObject prefDlgUserInfo;
	[SerializeField]
	private GameObject prefDlgGallery;
	[SerializeField]
	private GameObject prefDlgAchievement;
	[SerializeField]
	private GameObject prefDlgShop;
	[SerializeField]
	private GameObject prefDlgOption;
	[SerializeField]
	private GameObject prefDlgHelp;
	[SerializeField]
	private GameObject prefDlgNotice;
	[SerializeField]
	private GameObject prefDlgTiana;
	[SerializeField]
	private GameObject prefDlgCouponInput;

	[SerializeField]
	private PanelPlayerStatus panelPlayerStatus;

	[SerializeField]
	private GameObject btnPlayerStatus;

	[SerializeField]
	private UILabel lblUserinfo;
	[SerializeField]
	private UILabel lblGallery;
	[SerializeField]
	private UILabel lblArchevement;
	[SerializeField]
	private UILabel lblShop;
	[SerializeField]
	private UILabel lblOption;
	[SerializeField]
	private UILabel lblHelp;
	[SerializeField]
	private UILabel lblNotice;
	[SerializeField]
	private UILabel lblInventoryTitle;
	[SerializeField]
	private UILabel lblTiana;
	[SerializeField]
	private UILabel lblCoupon;

	/// <summary>
	/// Starts hidden in Init. OnClickBtnPlayerStatus toggles it and fills txtExpString again each
	/// time it is shown.
	/// </summary>
	[SerializeField]
	public GameObject expTextGroup;
	[SerializeField]
	public UILabel txtExpString;

	#region interface

	public void Init()
	{
		playStartEndAnimation = false;
		expTextGroup.SetActive(false);
		UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
		UIEventListener.Get(btnUserInfo.gameObject).onClick = OnClickBtnUserInfo;
		UIEventListener.Get(btnGallery.gameObject).onClick = OnClickBtnGallery;
		UIEventListener.Get(btnAchievement.gameObject).onClick = OnClickBtnAchievement;
		UIEventListener.Get(btnShop.gameObject).onClick = OnClickBtnShop;
		UIEventListener.Get(btnOption.gameObject).onClick = OnClickBtnOption;
		UIEventListener.Get(btnHelp.gameObject).onClick = OnClickBtnHelp;
		UIEventListener.Get(btnNotice.gameObject).onClick = OnClickBtnNotice;
		UIEventListener.Get(btnTiana.gameObject).onClick = OnClickBtnTiana;
		UIEventListener.Get(btnCoupon.gameObject).onClick = OnClickBtnCoupon;
		UIEventListener.Get(btnPlayerStatus).onClick = OnClickBtnPlayerStatus;

		// Cleared again in _OnClickBtnDlgClose, so DlgRoot holds this panel only while the popup
		// is open.
		DlgRoot.Instance.panelPlayerStatusInventory = panelPlayerStatus;

		panelPlayerStatus.UpdatePlayerStatus();

		lblUserinfo.text = string.Format(TextTableManager.Instance.getText(810152));
		lblGallery.text = string.Format(TextTableManager.Instance.getText(810153));
		lblArchevement.text = string.Format(TextTableManager.Instance.getText(810154));
		lblShop.text = string.Format(TextTableManager.Instance.getText(810155));
		lblOption.text = string.Format(TextTableManager.Instance.getText(810156));
		lblHelp.text = string.Format(TextTableManager.Instance.getText(810157));
		lblNotice.text = string.Format(TextTableManager.Instance.getText(810158));
		lblInventoryTitle.text = string.Format(TextTableManager.Instance.getText(810518));
		lblTiana.text = string.Format(TextTableManager.Instance.getText(810598));
		lblCoupon.text = string.Format(TextTableManager.Instance.getText(810723));

		// The coupon button is switched on here, whatever its state in the prefab.
		btnCoupon.gameObject.SetActive(true);
	}
	#endregion

	#region down
	void OnClickBtnDlgClose(GameObject go)
	{
		// Popup removal waits until the coroutine invokes _OnClickBtnDlgClose, so the background
		// is restored before the popup goes away.
		StartCoroutine( PWManager.Instance.pwm.setOriginalBackGround(_OnClickBtnDlgClose));
	}

	void _OnClickBtnDlgClose()
	{
		// The registered panel is cleared before the popup is removed, so DlgRoot no longer points
		// at it.
		DlgRoot.Instance.panelPlayerStatusInventory = null;
		PWManager.Instance.pwm.clearToppestPopup();
	}

	void OnClickBtnUserInfo(GameObject go)
	{
		PWManager.Instance.pwm.AddpopupUserInfo(true);
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnGallery(GameObject go)
	{
		// The gallery button opens the coin box popup in its Gallery mode rather than PopupGallery
		// itself.
		PWManager.Instance.pwm.AddpopupMonsterCoinBox(PopupMonsterCoinBox.CoinBoxType.Gallery);
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnAchievement(GameObject go)
	{		
		PWManager.Instance.pwm.AddpopupAchievement(UserManager.Instance.userInfo.NickName, UserManager.Instance.userInfo.AP, UserManager.Instance.propDict);
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnShop(GameObject go)
	{
		PWManager.Instance.pwm.AddpopupShop();
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnOption(GameObject go)
	{
		PWManager.Instance.pwm.AddpopupOption();
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnHelp(GameObject go)
	{
		PWManager.Instance.pwm.AddpopupHelp();
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnNotice(GameObject go)
	{
		// The new notice is always queued; the older notice popup is added only outside the
		// tutorial, and only for the services whose web notice has an image.
		PWManager.Instance.pwm.AddPopupNoticeNew(MT2.Instance.noticeText, false);
		if(!TutorialManager.Instance.getIsTutorialMode() && (MT2.Instance.serviceType == MT2.ServiceType.Japan || MT2.Instance.serviceType == MT2.ServiceType.USA)) {
			PWManager.Instance.pwm.AddpopupNotice();
		}
		// A single executePopupSequence call follows whichever one or two popups were queued
		// above.
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnTiana(GameObject go)
	{
		PWManager.Instance.pwm.AddpopupTianaRoom();
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnCoupon(GameObject go)
	{
		PWManager.Instance.pwm.AddPopupCouponInput();
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnPlayerStatus(GameObject go)
	{
		// Acts as a toggle: a second click hides the text without computing anything.
		if(expTextGroup.activeSelf) expTextGroup.SetActive(false);
		else
		{
			expTextGroup.SetActive(true);

			long userExp = UserManager.Instance.userInfo.Exp;

			// Shows experience within the current level. At level 3 with Exp 250 and a level 2
			// accumulatedExp of 200, userExp becomes 50; at level 1 nothing is subtracted, so the
			// raw Exp is used.
			if(UserManager.Instance.userInfo.Lv > 1) userExp -= LevelTableManager.Instance.levelInfoDict[UserManager.Instance.userInfo.Lv - 1].accumulatedExp;

			// The denominator is the current level's exp entry, so with a level 3 exp of 120 the
			// text receives 50 and 120. A level missing from levelInfoDict makes the indexer throw
			// KeyNotFoundException.
			long maxExp = LevelTableManager.Instance.levelInfoDict[(int)UserManager.Instance.userInfo.Lv].exp;

			txtExpString.text = string.Format(TextTableManager.Instance.getText(810145), userExp, maxExp);
		}
	}

	#endregion
}
