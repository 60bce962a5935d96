/// <summary>
/// One past event tower in the event ranking list.
/// </summary>
public class EventTowerItem
{
	public int EventID;
	public string StartDate;
	public string EndDate;
}
