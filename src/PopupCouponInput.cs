/*
 * Sends a trimmed coupon code to the server through the network proxy and handles the reply in a
 * delegate registered just before the send. On success it closes itself, sets the gift box's new
 * mark and confirms the reward by name and count. Any error code gives the same invalid-coupon
 * message. Both paths queue one confirm popup and then run the popup sequence.
 */
using UnityEngine;
using Nettention.Proud;

/// <summary>
/// Coupon entry: sends the typed code to the server; its reward goes to the gift box.
/// </summary>
public class PopupCouponInput : popupGameObject
{
	private const int TextNum_Title = 810723;
	private const int TextNum_Obtained = 810422;
	private const int TextNum_Invalid = 810725;

	[SerializeField]
	private UIImageButton btnDlgClose;
	[SerializeField]
	private UIImageButton btnOK;
	[SerializeField]
	private UILabel labelTitle;
	[SerializeField]
	private UIInput inputCoupon;

	public void Init()
	{
		UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
		UIEventListener.Get(btnOK.gameObject).onClick = OnClickBtnOK;
		labelTitle.text = TextTableManager.Instance.getText(TextNum_Title);
		inputCoupon.text = string.Empty;
	}

	void OnClickBtnOK(GameObject go)
	{
		// Surrounding spaces are dropped, so a blank or whitespace-only entry sends nothing and
		// leaves the popup open.
		string coupon = inputCoupon.text.Trim();
		if (coupon.Length == 0)
		{
			return;
		}
		// The handler is registered before the request goes out, so it is in place when the reply
		// arrives.
		NetworkManager.Instance.UseCouponDel = UseCouponDelegate;
		NetworkManager.Instance.GetProxy().UseCoupon(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, coupon);
	}

	bool UseCouponDelegate(HostID remote, RmiContext rmiContext, short error, int classID, short count)
	{
		if (error == (short)errorType.Success)
		{
			PWManager.Instance.pwm.clearToppestPopup();
			DlgRoot.Instance.lm.SetNewMark(NewManager.NewType.Present, true);
			// The obtained text is a format string: the reward's name fills the first slot and the
			// granted count the second.
			PWManager.Instance.pwm.AddPopupCommonConfirm(string.Format(TextTableManager.Instance.getText(TextNum_Obtained), GetRewardName(classID), count));
		}
		else
		{
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(TextNum_Invalid));
		}
		PWManager.Instance.pwm.executePopupSequence();
		return true;
	}

	/// <summary>
	/// The reward is an item of the item table, or else a monster or material.
	/// </summary>
	static string GetRewardName(int classID)
	{
		if (ItemTableManager.Instance.itemInfoDict.ContainsKey(classID))
		{
			return TextTableManager.Instance.getText(ItemTableManager.Instance.itemInfoDict[classID].ItemNameID);
		}
		return monsterDetailInfo.getMonsterName(classID);
	}

	void OnClickBtnDlgClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
}
