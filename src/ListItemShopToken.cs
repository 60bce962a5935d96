using UnityEngine;

/// <summary>
/// One token product: name, token count with its bonus, the store's price text and a sale mark.
/// </summary>
public class ListItemShopToken : MonoBehaviour
{
	[SerializeField]
	private UILabel labelName;
	[SerializeField]
	private UILabel labelCount;
	[SerializeField]
	private UILabel labelPrice;
	[SerializeField]
	private UILabel labelSale;

	private ShopItem shopItem;

	public void Init(ShopItem item)
	{
		shopItem = item;
		labelName.text = item.productName;
		labelCount.text = item.bonusCount > 0 ? string.Format("x {0} (+{1})", item.count, item.bonusCount) : string.Format("x {0}", item.count);
		labelPrice.text = item.price;
		labelSale.text = item.saleName;
		labelSale.gameObject.SetActive(!string.IsNullOrEmpty(item.saleName));
	}

	public ShopItem GetShopItem()
	{
		return shopItem;
	}
}
