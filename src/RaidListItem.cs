/// <summary>
/// One past raid in the raid log.
/// </summary>
public class RaidListItem
{
	public int RaidIDX;
	public int RaidID;
	public short RaidState;
	public string CreateDate;
}
