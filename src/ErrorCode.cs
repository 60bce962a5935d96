/// <summary>
/// Reply error codes as the gacha screen reads them; Success is errorType's 0.
/// </summary>
public static class ErrorCode
{
	public const short Success = (short)errorType.Success;
}
