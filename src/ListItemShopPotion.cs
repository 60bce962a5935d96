using UnityEngine;

/// <summary>
/// One potion product: name, count with its bonus, and price in tokens.
/// </summary>
public class ListItemShopPotion : MonoBehaviour
{
	[SerializeField]
	private UILabel labelName;
	[SerializeField]
	private UILabel labelCount;
	[SerializeField]
	private UILabel labelPrice;

	private ShopItem shopItem;

	public void Init(ShopItem item)
	{
		shopItem = item;
		labelName.text = item.productName;
		labelCount.text = item.bonusCount > 0 ? string.Format("x {0} (+{1})", item.count, item.bonusCount) : string.Format("x {0}", item.count);
		labelPrice.text = item.price;
	}

	public ShopItem GetShopItem()
	{
		return shopItem;
	}
}
