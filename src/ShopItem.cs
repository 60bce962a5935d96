/// <summary>
/// One product of the item shop.
/// </summary>
public class ShopItem
{
	public byte storeID;
	public string productID;
	public int classID;
	public int count;
	public string price;
	public string productName;
	public string saleName;
	public short bonusCount;
}
