using UnityEngine;

/// <summary>
/// The rarity mark and rarity name of the monster detail popup.
/// </summary>
public class UpgradeClass : MonoBehaviour
{
	[SerializeField] UISprite spriteIcon;
	[SerializeField] UILabel txtRarity;

	/// <summary>
	/// rarity is 1 (common) to 5 (unique); an unknown value keeps the sprite and empties the name.
	/// </summary>
	public void Init(int rarity)
	{
		switch (rarity)
		{
		case Const.RARITY_numOne:	spriteIcon.spriteName = "icon_rarity common";	break;
		case Const.RARITY_numTwo:	spriteIcon.spriteName = "icon_rarity uncommon";	break;
		case Const.RARITY_numThree:	spriteIcon.spriteName = "icon_rarity rare";		break;
		case Const.RARITY_numFour:	spriteIcon.spriteName = "icon_rarity legend";	break;
		case Const.RARITY_numFive:	spriteIcon.spriteName = "icon_rarity unique";	break;
		}
		txtRarity.text = monsterDetailInfo.getRarityName((byte)rarity);
	}
}
