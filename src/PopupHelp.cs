/*
 * Builds a list with one button per help category and opens a contents popup for the one clicked.
 * buttonTextID and contentsTextID are parallel arrays indexed by HelpContentsCategory that hold
 * each category's title and body text IDs.
 */
using UnityEngine;

public class PopupHelp : popupGameObject
{
	[SerializeField]
	private GameObject prefListItemHelpCategory;
	[SerializeField]
	private UIGrid gridHelpCategory;
	[SerializeField]
	private UIImageButton btnDlgClose;

	/// <summary>
	/// The array is sized by Max, so adding a category before Max needs one new entry here and one
	/// in contentsTextID, or the initializer no longer matches the size.
	/// </summary>
	int[] buttonTextID = new int[(int)HelpContentsCategory.Max]
	{
		810207,
		810208,
		810209,
		810210,
		810211,
		810212,
		810213,
		810214,
		810215,
		810216,
		810217,
		810218,
		810219,
		810220
	};

	int[] contentsTextID = new int[(int)HelpContentsCategory.Max]
	{
		810221,
		810222,
		810223,
		810224,
		810225,
		810226,
		810227,
		810228,
		810229,
		810230,
		810231,
		810232,
		810233,
		810234
	};

	#region interface
	public void Init()
	{
		UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
		for (int i = 0; i < (int)HelpContentsCategory.Max; i++)
		{
			GameObject item = NGUITools.AddChild(gridHelpCategory.gameObject, prefListItemHelpCategory);
			item.GetComponent<ListItemHelpCategory>().Init((HelpContentsCategory)i, buttonTextID[i]);
			item.name = string.Format("item_{0:D2}", i);
			UIEventListener.Get(item).onClick = OnClickListItemHelpCategory;
		}
		// Lays out the children added in the loop above.
		gridHelpCategory.Reposition();
	}
	#endregion
	
	#region down
	void OnClickBtnDlgClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}

	void OnClickListItemHelpCategory(GameObject go)
	{
		HelpContentsCategory category = go.GetComponent<ListItemHelpCategory>().category;

		// The category button's own title ID becomes the contents popup's title.
		PWManager.Instance.pwm.AddpopupHelpContents(buttonTextID[(int)category], contentsTextID[(int)category]);
		PWManager.Instance.pwm.executePopupSequence();
	}
	#endregion

	public enum HelpContentsCategory
	{
		AboutMontowers,
		Tower,
		Lab,
		Field,
		Rule,
		Promote,
		Raid,
		Event,
		Gacha,
		Friend,
		Item,
		Tip00,
		Tip01,
		Tip02,
		/// <summary>
		/// Count sentinel, not a real category; the loop and both array sizes use it.
		/// </summary>
		Max
	}
}
