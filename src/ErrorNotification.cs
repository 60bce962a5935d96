/// <summary>
/// Reply codes that report a completed request with a notice. ConsumeAlreadyMax: the prize was
/// given although the player already holds the most of it.
/// </summary>
public static class ErrorNotification
{
	public const short ConsumeAlreadyMax = 100;
}
