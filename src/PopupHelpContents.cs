/*
 * Help text popup: Init, called with the title and body text IDs chosen in PopupHelp, wires the
 * close button and fills both labels from the text table.
 */
using UnityEngine;

public class PopupHelpContents : popupGameObject
{
	[SerializeField]
	private UIImageButton btnDlgClose;
	[SerializeField]
	private UILabel labelTitle;
	[SerializeField]
	private UILabel labelHelp;

	#region interface
	
	public void Init(int titleID, int textID)
	{
		UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
		labelTitle.text = TextTableManager.Instance.getText(titleID);
		labelHelp.text = TextTableManager.Instance.getText(textID);
	}
	#endregion
	
	#region down
	void OnClickBtnDlgClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
	#endregion
}
