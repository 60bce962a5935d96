using UnityEngine;

/// <summary>
/// One help topic button; it keeps its topic for the tap handler of PopupHelp.
/// </summary>
public class ListItemHelpCategory : MonoBehaviour
{
	[SerializeField]
	private UILabel labelName;

	public PopupHelp.HelpContentsCategory category { get; private set; }

	public void Init(PopupHelp.HelpContentsCategory category, int textID)
	{
		this.category = category;
		labelName.text = TextTableManager.Instance.getText(textID);
	}
}
