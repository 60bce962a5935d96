/// <summary>
/// A seed count held by a monster.
/// </summary>
public class Seed
{
	public int SeedID;
	public short SeedCount;
}
