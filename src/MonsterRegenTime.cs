/// <summary>
/// Recovery countdown shown for a monster that is regenerating.
/// </summary>
public class MonsterRegenTime
{
	public string strRecoveryTime;
}
