/// <summary>
/// An owned item (material, potion, gacha ticket, costume).
/// </summary>
public class Item
{
	public System.Guid ItemIDX;
	public int ClassID;
	public int Count;
}
