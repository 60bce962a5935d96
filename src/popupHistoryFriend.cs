using UnityEngine;
using System;
using System.Text;

/// <summary>
/// Start-of-session notice of what friends did while the player was away: the friend points
/// earned (UserManager.friendAddPoint) and the friends who took the player's leader monster into
/// battle, with how long ago. Confirming moves on to the next start popup.
/// </summary>
public class popupHistoryFriend : popupGameObject
{
	[SerializeField] private GameObject btnConfirm;
	[SerializeField] private UILabel lblConfirm;
	[SerializeField] private UILabel lblFriendPoint;
	[SerializeField] private UILabel lblHistory;

	public void Init()
	{
		UIEventListener.Get(btnConfirm).onClick = btnConfirmOnClick;
		lblConfirm.text = TextTableManager.Instance.getText(810002);
		lblFriendPoint.text = string.Format("+{0}", UserManager.Instance.friendAddPoint);

		StringBuilder history = new StringBuilder();
		foreach(Friend friend in UserManager.Instance.friendList)
		{
			if(friend.HelpDate > DateTime.MinValue)
			{
				history.AppendFormat("{0} {1}\n", friend.Name, DateTimeManager.Instance.setLastConnectTimeTxt(friend.HelpDate));
			}
		}
		lblHistory.text = history.ToString();
	}

	private void btnConfirmOnClick(GameObject go)
	{
		// Shown once: the points are only news until the player has seen them.
		UserManager.Instance.friendAddPoint = 0;
		PWManager.Instance.pwm.popupNext(popupGUID);
	}
}
