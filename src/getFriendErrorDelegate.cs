/// <summary>
/// Called when fetching the platform friend list failed.
/// </summary>
public delegate void getFriendErrorDelegate();
