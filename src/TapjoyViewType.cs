/// <summary>
/// Tapjoy view type enum.
/// </summary>
public enum TapjoyViewType
{
	/// <summary>
	/// Explicit values; keep them stable if members are added.
	/// </summary>
	OFFERWALL = 0,
	FULL_SCREEN_AD = 1,
	VIDEO_AD = 2
}
