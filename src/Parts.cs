/// <summary>
/// One part of a raid boss.
/// </summary>
public class Parts
{
	public byte PartNo;
	public long HP;
	public long MaxHP;
	public int BP;
	public byte Phase;
	public byte Weakness;
}
