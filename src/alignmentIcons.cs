using UnityEngine;

/// <summary>
/// The enemy's alignment mark in battle: one of three icons is shown.
/// </summary>
public class alignmentIcons : MonoBehaviour
{
	[SerializeField] GameObject iconLight;
	[SerializeField] GameObject iconNeutral;
	[SerializeField] GameObject iconDark;

	/// <summary>
	/// alignment is the table value (Const.ALIGNMENT_*); any other value hides all three.
	/// </summary>
	public void Init(int alignment)
	{
		iconLight.SetActive(alignment == Const.ALIGNMENT_LIGHT);
		iconNeutral.SetActive(alignment == Const.ALIGNMENT_NEUTRAL);
		iconDark.SetActive(alignment == Const.ALIGNMENT_DARK);
	}
}
