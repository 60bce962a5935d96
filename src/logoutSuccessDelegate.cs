/// <summary>
/// Called when the platform logout succeeded.
/// </summary>
public delegate void logoutSuccessDelegate();
