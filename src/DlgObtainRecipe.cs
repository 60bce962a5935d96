/*
 * New-recipe dialog that sets its confirm caption and two notice lines from the text table;
 * pressing confirm returns OK through DlgBase, which notifies any waiting queue and destroys the
 * dialog.
 */
using UnityEngine;

public class DlgObtainRecipe : DlgBase 
{
	[SerializeField]
	private UIImageButton buttonConfirm;
	[SerializeField]
	private UILabel labelObtain;
	[SerializeField]
	private UILabel labelCheck1;
	[SerializeField]
	private UILabel labelCheck2;
	
	public void Init(int monsterID)
	{
		UIEventListener.Get(buttonConfirm.gameObject).onClick = OnClickBtnDlgConfirm;
		
		labelObtain.text = string.Format(TextTableManager.Instance.getText( TextType.TT_CONFIRM ));
		labelCheck1.text = string.Format(TextTableManager.Instance.getText( TextType.TT_DLGOBTAIN_NEW_RECIPE ));
		labelCheck2.text = string.Format(TextTableManager.Instance.getText( TextType.TT_DLGOBTAIN_SEE_ALCHEMY ));
	}

	private void OnClickBtnDlgConfirm(GameObject go)
	{
		ReturnDlg(DlgReturnValue.OK);
	}
}
