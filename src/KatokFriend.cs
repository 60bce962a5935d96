/// <summary>
/// A Kakao talk friend as the game server knows them.
/// </summary>
public class KatokFriend
{
	public long FriendAccountIDX;
	public string NickName;
	public byte MessageBlocked;
	public string HashedIDX;
	public byte CanInvite;
	public byte SignupInvite;
	/// <summary>
	/// Negative asks the server to fill in the level.
	/// </summary>
	public short Level;
	public string NickMonta;
	public System.DateTime SendGiftDate;
}
