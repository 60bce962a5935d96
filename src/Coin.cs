/// <summary>
/// An owned monster coin (consume types 1 to 3).
/// </summary>
public class Coin
{
	public System.Guid ItemIDX;
	public int ClassID;
	public int Count;
}
