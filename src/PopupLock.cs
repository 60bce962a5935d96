/*
 * Shows a notice that a feature such as raid, mix or a tower is locked or newly unlocked. Init
 * picks the caption sprite and a text ID from the type and unlock flag, and points both buttons at
 * one close handler. Closing first restores the background through a coroutine, then either moves
 * the popup chain on or clears the top popup.
 */
using UnityEngine;

public class PopupLock : popupGameObject {

	public enum Type
	{
		Raid = 0,  //朦貸
		Mix,
		ChallengeTower, //塔
		MaterialTower, //素材塔
		EventTower, //活動塔
		Max,
	};
	[SerializeField]
	private UILabel labelButtonConfirm = null;
	[SerializeField]
	private UILabel labelText = null;
	[SerializeField]
	private UIImageButton buttonConfirm = null;
	[SerializeField]
	private UIImageButton buttonClose = null;
	[SerializeField]
	UISprite spriteCaption;
	private bool isChainPopup;

	public void Init(Type type, bool isUnlock, bool isChainPopup)
	{
		this.isChainPopup = isChainPopup;
		UIEventListener.Get (buttonConfirm.gameObject).onClick = OnClickButtonClose;
		UIEventListener.Get (buttonClose.gameObject).onClick = OnClickButtonClose;
		// The ID stays 0 for Max or any other type, and the caption sprite is then left unchanged.
		int text_id = 0;
		if (type == Type.Raid)
		{
			if (isUnlock)
			{
				text_id = 810520;
			}
			else
			{
				text_id = 810519;
			}
			spriteCaption.spriteName = "Reidselect";
		}
		else if (type == Type.Mix)
		{
			if (isUnlock)
			{
				text_id = 810522;
			}
			else
			{
				text_id = 810521;
			}
			spriteCaption.spriteName = "mix";

		}
		else if (type == Type.ChallengeTower)
		{
			if (isUnlock)
			{
				text_id = 810524;
			}
			else
			{
				text_id = 810523;
			}
			spriteCaption.spriteName = "challengetower";
		}
		else if (type == Type.MaterialTower)
		{
			if (isUnlock)
			{
				text_id = 810702;
			}
			else
			{
				text_id = 810700;
			}
			spriteCaption.spriteName = "ItemTower";
		}
		else if (type == Type.EventTower)
		{			
			if (isUnlock)
			{
				text_id = 810703;
			}
			else
			{
				text_id = 810701;
			}
			spriteCaption.spriteName = "event";
		}
	
		spriteCaption.MakePixelPerfect();
		labelButtonConfirm.text = TextTableManager.Instance.getText(810002);
		labelText.text = TextTableManager.Instance.getText(text_id);
	}
	private void OnClickButtonClose(GameObject go)
	{
		StartCoroutine(PWManager.Instance.pwm.setOriginalBackGround(new copyBackGroundDelegate(_OnClickButtonClose)));
	}

	private void _OnClickButtonClose()
	{        
		// In a chain the next queued popup appears; otherwise only this top popup is removed.
		if (isChainPopup)
		{
			PWManager.Instance.pwm.popupNext(popupGUID);
		}
		else
		{
			PWManager.Instance.pwm.clearToppestPopup();
		}
	}
}
