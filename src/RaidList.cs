/// <summary>
/// One raid in the raid list.
/// </summary>
public class RaidList
{
	public int RaidIDX;
	public int RaidID;
	public int MonsterID;
	public byte Grade;
	public string Name;
	public byte RaidType;
	public long CurrentHp;
	public long TotalHp;
	public int CreateTime;
	public int EndTime;
	public byte state;
}
