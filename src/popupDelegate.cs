/// <summary>
/// Callback a popup runs when it closes or finishes.
/// </summary>
public delegate void popupDelegate();
