/// <summary>
/// Callback run when the tower screen has been set up.
/// </summary>
public delegate void setTowerDelegate();
