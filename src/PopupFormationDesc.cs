using UnityEngine;
using System.Text;

/// <summary>
/// Explains the formation bonuses of the team being edited: the four lines per active formation
/// that FormationBonusManager.setFormationBonusDetailInfo last built (name, description, stat
/// bonus, enemy penalty).
/// </summary>
public class PopupFormationDesc : popupGameObject
{
	[SerializeField] GameObject btnClose;
	[SerializeField] UILabel lblTitle;
	[SerializeField] UILabel txtDesc;

	void Start()
	{
		UIEventListener.Get(btnClose).onClick = OnClickBtnClose;
	}

	void OnClickBtnClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}

	public void Init()
	{
		lblTitle.text = TextTableManager.Instance.getText(810324);

		StringBuilder sb = new StringBuilder();
		System.Collections.Generic.List<string> lines = FormationBonusManager.Instance.formationBonusDetailInfoText;
		for (int i = 0; i + 3 < lines.Count; i += 4)
		{
			// The name is highlighted; a blank line separates the formations.
			if (i > 0)
			{
				sb.Append('\n');
			}
			sb.AppendFormat("[FFFF00]{0}[-]\n{1}\n{2}\n{3}\n", lines[i], lines[i + 1], lines[i + 2], lines[i + 3]);
		}
		txtDesc.text = sb.ToString();
	}
}
