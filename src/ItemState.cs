/// <summary>
/// Gift.ItemState as ListGiftList keeps it: TAKE is a gift that can still be claimed.
/// </summary>
public enum ItemState
{
	TAKE = 1,
}
