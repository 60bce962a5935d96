/// <summary>
/// One shop product of the HSP store.
/// </summary>
public class HSPShop
{
	public byte storeID;
	public string producID;
	public int count;
	public float price;
	public string productName;
	public string saleName;
}
