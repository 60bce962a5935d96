/*
 * Material-obtained dialog that fills its two notice labels and its confirm caption from the text
 * table; confirming returns OK through DlgBase, which reports to any waiting queue and destroys
 * it.
 */
using UnityEngine;

public class DlgObtainMaterial : DlgBase 
{
	[SerializeField]
	private UIImageButton buttonConfirm;
	[SerializeField]
	private UILabel labelObtain;
	[SerializeField]
	private UILabel labelCheck1;
	[SerializeField]
	private UILabel labelCheck2;

	[SerializeField]
	private UISprite spriteMaterial;

	public void Init(int materialID)
	{
		UIEventListener.Get(buttonConfirm.gameObject).onClick = OnClickBtnDlgConfirm;
		
		labelCheck1.text = string.Format(TextTableManager.Instance.getText( TextType.TT_OBTAIN_MATERIAL ));
		labelCheck2.text = string.Format(TextTableManager.Instance.getText( TextType.TT_DLGOBTAIN_SEE_INVENTORY ));
		labelObtain.text = string.Format(TextTableManager.Instance.getText( TextType.TT_CONFIRM ));
	}

	/// <summary>
	/// Ignores the clicked object, so it can also be called with null.
	/// </summary>
	private void OnClickBtnDlgConfirm(GameObject go)
	{
		ReturnDlg(DlgReturnValue.OK);
	}
}
