/// <summary>
/// One row of an event tower ranking.
/// </summary>
public class TowerRankItem
{
	public int Pos;
	public float Ptg;
	public long AccountIDX;
	public string Name;
	public short Level;
	public int MonsterID;
	public short MonsterLevel;
	public int Floor;
}
