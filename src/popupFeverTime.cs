using UnityEngine;

/// <summary>
/// Start-of-session notice that a fever time is running: the level table's fever ID of the
/// player's level. Confirming moves on to the next start popup.
/// </summary>
public class popupFeverTime : popupGameObject
{
	[SerializeField] private GameObject btnConfirm;
	[SerializeField] private UILabel lblConfirm;
	[SerializeField] private UILabel lblFeverLevel;

	public void Init(int feverTimeLevel)
	{
		UIEventListener.Get(btnConfirm).onClick = btnConfirmOnClick;
		lblConfirm.text = TextTableManager.Instance.getText(810002);
		lblFeverLevel.text = feverTimeLevel.ToString();
	}

	private void btnConfirmOnClick(GameObject go)
	{
		PWManager.Instance.pwm.popupNext(popupGUID);
	}
}
