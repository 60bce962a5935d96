/// <summary>
/// Shop list asked for with GetItemShop; the same numbers as PopupShop.ShopType.
/// </summary>
public enum ShopType : byte
{
	ST_TOKEN = 0,
	ST_POTION = 1,
}
