/// <summary>
/// Monster constants.
/// </summary>
public class MonConstValue
{
	/// <summary>
	/// Index of a monster's skill in a four-slot array: Skill1 to Skill3, then the leader skill.
	/// </summary>
	public enum SKILLTYPE
	{
		ACTIVE1 = 0,
		ACTIVE2 = 1,
		ACTIVE3 = 2,
		LEADER = 3,
	}
}
