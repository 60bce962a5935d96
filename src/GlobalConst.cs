/// <summary>
/// Gacha prices the client checks and charges locally; the server charges the same.
/// </summary>
public static class GlobalConst
{
	public const int GACHA_FRIENDSHIP_PRICE = 200;
	public const int GACHA_TOKEN_PRICE = 5;
	/// <summary>
	/// The ten-draw offer checks a literal 10, so this stays 10.
	/// </summary>
	public const int GACHA_FRIENDSHIP_REPEAT_COUNT = 10;
}
