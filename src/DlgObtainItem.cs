/*
 * Confirm-only dialog: Init wires the button and sets its caption, and pressing it returns OK
 * through DlgBase, which notifies any queue and destroys the dialog.
 */
using UnityEngine;

public class DlgObtainItem : DlgBase 
{
	public enum ItemType
	{
		Potion, Token, Max,
	}
	
	[SerializeField]
	private UIImageButton buttonConfirm;
	[SerializeField]
	private UILabel labelObtain;
	[SerializeField]
	private UISprite spriteItem;

	public void Init(ItemType type, int count)
	{
		UIEventListener.Get(buttonConfirm.gameObject).onClick = OnClickBtnDlgConfirm;
		
		labelObtain.text = string.Format(TextTableManager.Instance.getText( TextType.TT_CONFIRM ));
	}

	private void OnClickBtnDlgConfirm(GameObject go)
	{
		ReturnDlg(DlgReturnValue.OK);
	}
}
