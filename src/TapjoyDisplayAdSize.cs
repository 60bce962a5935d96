using System.ComponentModel;

/// <summary>
/// Tapjoy display ad size enum.
/// </summary>
public enum TapjoyDisplayAdSize
{
	/// <summary>
	/// Description holds the pixel size as width x height.
	/// </summary>
	[Description("320x50")]
	SIZE_320X50,
	[Description("640x100")]
	SIZE_640X100,
	[Description("768x90")]
	SIZE_768X90,
}
