/*
 * Shows a login bonus notice whose confirm button, labelled from the text table on Start, moves
 * the popup chain on to the next popup.
 */
using UnityEngine;

/// <summary>
/// Popups Bonus when login.
/// </summary>
public class popupLoginBonus : popupGameObject
{
	[SerializeField]
	private GameObject btnConfirm;
	[SerializeField]
	private UILabel lblConfirm;
	void Start ()
	{
		UIEventListener.Get(btnConfirm).onClick = btnConfirmOnClick;
		lblConfirm.text = TextTableManager.Instance.getText(810002);
	}
	
	void Update ()
	{
	}
	
	public void Init()
	{
	}
	
	private void btnConfirmOnClick(GameObject go)
	{
		PWManager.Instance.pwm.popupNext(popupGUID);
	}
}
