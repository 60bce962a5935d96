/// <summary>
/// One item inside a gift.
/// </summary>
public class GiftItem
{
	public System.Guid IDX;
	public byte ItemType;
	public int ClassID;
	public int Count;
}
