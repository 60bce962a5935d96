/// <summary>
/// One message-box entry.
/// </summary>
public class Messages
{
	public long IDX;
	public long AccountIDX;
	/// <summary>
	/// 0 for a system message.
	/// </summary>
	public long FromIDX;
	public string FromName;
	public int classID;
	public byte Evolution;
	public byte Enhance;
	public byte MsgState;
	public string Msg;
	public System.DateTime LogDate;
}
