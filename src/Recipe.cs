/// <summary>
/// An owned recipe (consume type 20).
/// </summary>
public class Recipe
{
	public System.Guid ItemIDX;
	public int ClassID;
	public int Count;
}
