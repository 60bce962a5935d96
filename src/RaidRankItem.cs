/// <summary>
/// One row of a raid damage ranking.
/// </summary>
public class RaidRankItem
{
	public int Pos;
	public int Ptg;
	public long AccountIDX;
	public string Name;
	public short Level;
	public int MonsterID;
	public short MonsterLevel;
	public int Damage;
}
