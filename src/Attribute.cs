using UnityEngine;

/// <summary>
/// The alignment mark of the monster detail popup (its "Attribute" child). The name hides
/// System.Attribute in the global namespace, as popupMonsterDetailInfo's GetComponent&lt;Attribute&gt;
/// expects.
/// </summary>
public class Attribute : MonoBehaviour
{
	[SerializeField] UISprite spriteIcon;

	/// <summary>
	/// alignment is the table value (Const.ALIGNMENT_*); an unknown value keeps the sprite.
	/// </summary>
	public void Init(int alignment)
	{
		switch (alignment)
		{
		case Const.ALIGNMENT_LIGHT:		spriteIcon.spriteName = "icon_light";		break;
		case Const.ALIGNMENT_NEUTRAL:	spriteIcon.spriteName = "icon_neutrality";	break;
		case Const.ALIGNMENT_DARK:		spriteIcon.spriteName = "icon_dark";		break;
		}
	}
}
