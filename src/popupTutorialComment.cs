using UnityEngine;

/// <summary>
/// Tiana's comment box of the guided tutorial (placed in the scene): shows a step's title and text;
/// a tap on it moves the tutorial on.
/// </summary>
public class popupTutorialComment : MonoBehaviour
{
	[SerializeField]
	private UILabel labelTitle;
	[SerializeField]
	private UILabel labelComment;

	public void Init(TutorialManager.TutorialInfo info)
	{
		// Only the Korean columns are loaded from the table.
		labelTitle.text = info.Title_Text_Kor;
		labelComment.text = info.Text_Kor;
		UIEventListener.Get(gameObject).onClick = OnClickComment;
	}

	void OnClickComment(GameObject go)
	{
		TutorialManager.Instance.progressTutorial();
	}
}
