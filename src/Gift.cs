/// <summary>
/// One gift-box entry.
/// </summary>
public class Gift
{
	public long IDX;
	public long AccountIDX;
	public long FromIDX;
	public string FromName;
	/// <summary>
	/// From the server 1 means taken; ListGiftList turns it into 1 = claimable (ItemState.TAKE).
	/// </summary>
	public byte ItemState;
	public int ClassID;
	/// <summary>
	/// An e_consume value.
	/// </summary>
	public byte Flag;
	public int ItemCount;
	public short MsgType;
	public string Msg;
	public System.DateTime LogDate;
}
