/// <summary>
/// The player's camp (User.Camp), as popupSelectionAlignment stores it: light 1, neutral 2, dark 3.
/// </summary>
public enum CaptainType
{
	CAP_EARTH = 1,
	CAP_WIND = 2,
	CAP_LIGHTNING = 3,
}
