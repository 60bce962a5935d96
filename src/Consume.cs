/// <summary>
/// One owned consumable (monster coin, material, recipe, potion, ticket...) as the server sends it.
/// </summary>
public class Consume
{
	public System.Guid ItemIDX;
	public int ClassID;
	public int Count;
	/// <summary>
	/// An e_consume value.
	/// </summary>
	public byte Type;
}
