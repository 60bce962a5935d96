/// <summary>
/// Raid kinds as ListItemRaidList reads them from RaidList.RaidType; the values match
/// RaidManager.Type (1 personal, 2 friend).
/// </summary>
public class CapturePower
{
	public enum Type
	{
		EtcRaidSolo = 1,
		EtcRaidFriend = 2,
	}
}
