/// <summary>
/// Callback run after PopupWindowManager has switched a screen's objects on or off.
/// </summary>
public delegate void setActiveDelegate();
