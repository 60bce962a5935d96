/// <summary>
/// State of the lab screen.
/// </summary>
public enum LabStatus
{
	Normal,
}
