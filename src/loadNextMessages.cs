/// <summary>
/// Callback of the "next" row of a message or gift list: loads the next page.
/// </summary>
public delegate void loadNextMessages();
