/// <summary>
/// Called when the platform unregister succeeded.
/// </summary>
public delegate void unregisterSuccessDelegate();
