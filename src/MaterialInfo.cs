/// <summary>
/// One row of the material table.
/// </summary>
public class MaterialInfo
{
	public int MaterialID;
	public int Rarity;
	public int MaterialType;
	public int Tier;
	public int ElementelType;
	public int Alignment;
	public int Species;
	public string Name;
	public string Description;
	public int NameID;
	public int DescID;
	public int EXP;
	public int EXPBonus;
	public int CoinPos;
	public int MonType;
}
