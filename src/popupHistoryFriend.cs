using UnityEngine;

/// <summary>
/// Start-of-session notice of what friends did while the player was away: the friend points
/// earned by helping them (UserManager.friendAddPoint). Confirming moves on to the next start popup.
/// </summary>
public class popupHistoryFriend : popupGameObject
{
	[SerializeField] private GameObject btnConfirm;
	[SerializeField] private UILabel lblConfirm;
	[SerializeField] private UILabel lblFriendPoint;

	public void Init()
	{
		UIEventListener.Get(btnConfirm).onClick = btnConfirmOnClick;
		lblConfirm.text = TextTableManager.Instance.getText(810002);
		lblFriendPoint.text = string.Format("+{0}", UserManager.Instance.friendAddPoint);
	}

	private void btnConfirmOnClick(GameObject go)
	{
		// Shown once: the points are only news until the player has seen them.
		UserManager.Instance.friendAddPoint = 0;
		PWManager.Instance.pwm.popupNext(popupGUID);
	}
}
