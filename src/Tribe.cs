using UnityEngine;

/// <summary>
/// The species mark of the monster detail popup.
/// </summary>
public class Tribe : MonoBehaviour
{
	[SerializeField] UISprite spriteIcon;

	/// <summary>
	/// species is the table value (Const.SPECIES_*); an unknown value keeps the sprite.
	/// </summary>
	public void Init(int species)
	{
		switch (species)
		{
		case Const.SPECIES_HUMANOID:	spriteIcon.spriteName = "icon_humanoid";	break;
		case Const.SPECIES_UNDEAD:		spriteIcon.spriteName = "icon_undead";		break;
		case Const.SPECIES_wildbeast:	spriteIcon.spriteName = "icon_wild beast";	break;
		case Const.SPECIES_IMMORTAL:	spriteIcon.spriteName = "icon_immortal";	break;
		case Const.SPECIES_PHANTOM:		spriteIcon.spriteName = "icon_spirit";		break;
		case Const.SPECIES_ANCIENT:		spriteIcon.spriteName = "icon_ancient";		break;
		}
	}
}
