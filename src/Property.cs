/// <summary>
/// One counter (quest, achievement, daily) by id.
/// </summary>
public class Property
{
	public int PropertyID;
	public int Value;
}
