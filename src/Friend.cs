/// <summary>
/// A friend (or helper) with the leader monster they lend.
/// </summary>
public class Friend
{
	public long AccountIDX;
	public System.Guid MonsterIDX;
	public int ClassID;
	public short MonsterLevel;
	public byte Evolution;
	public byte Enhance;
	public byte Reborn;
	public int SkillID;
	public string Name;
	public short Level;
	public int ATK;
	public int DEF;
	public int HP;
	public int AP;
	public System.DateTime LoginDate;
	public System.DateTime BpSendTime;
	public System.DateTime FPDate;
	public System.DateTime HelpDate;
	public long FPDateStampSecound;
	public long HelpDateStampSecound;
}
