using UnityEngine;

/// <summary>
/// The tower's HP potion counter. It is hidden during a battle, which shows its own counter.
/// </summary>
public class ObjectPotionPanel : MonoBehaviour
{
	[SerializeField] private UILabel txtPotionCnt;

	public void UpdatePotionCount()
	{
		txtPotionCnt.text = string.Format("x{0}", UserManager.Instance.userInfo.Potion);
	}
}
