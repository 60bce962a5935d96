using UnityEngine;

/// <summary>
/// The attack panel: the BP an attack on the chosen part costs (0 for a free attack) beside the
/// player's BP.
/// </summary>
public class UIRaidAttackCommand : MonoBehaviour
{
	[SerializeField]
	private UILabel labelCostBP;
	[SerializeField]
	private UILabel labelCurrentBP;

	private int costBP;

	public void SetBP(int bp)
	{
		costBP = bp;
		SetBP();
	}

	/// <summary>
	/// Shows the player's BP as it is now, with the cost last given.
	/// </summary>
	public void SetBP()
	{
		labelCostBP.text = costBP.ToString();
		labelCurrentBP.text = string.Format(TextTableManager.Instance.getText(810145), UserManager.Instance.userInfo.Bp, UserManager.Instance.userInfo.MaxBp);
	}
}
