/// <summary>
/// Result of setting up a YD ad view.
/// </summary>
public enum AdviewEnum
{
	ADVIEW_SUCCESS = 0,
	ADVIEW_FAIL = 1,
}
