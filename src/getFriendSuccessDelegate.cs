/// <summary>
/// Called when the platform friend list has been fetched and synced.
/// </summary>
public delegate void getFriendSuccessDelegate();
