/// <summary>
/// A formation bonus the selected monsters meet: the stat changes of its table row, and whether it
/// counts (a higher bonus whose PrevID names this one switches it off).
/// </summary>
public class formationBonus
{
	public int formationID;
	public bool USEFLAG;
	
	public int ATK_UP;
	public int DEF_UP;
	public int HP_UP;
	/// <summary>
	/// Cuts of the enemy's stats in 1/10000.
	/// </summary>
	public int OPP_ATK_DOWN;
	public int OPP_DEF_DOWN;
	public int OPP_HP_DOWN;
	
	public void init(FormationBonusManager.FormationBonusInfo info)
	{
		formationID = info.FormationID;
		USEFLAG = true;
		ATK_UP = info.ATK_UP;
		DEF_UP = info.DEF_UP;
		HP_UP = info.HP_UP;
		OPP_ATK_DOWN = info.OPP_ATK_DOWN;
		OPP_DEF_DOWN = info.OPP_DEF_DOWN;
		OPP_HP_DOWN = info.OPP_HP_DOWN;
	}
}
