/// <summary>
/// Callback run when the battle screen closes.
/// </summary>
public delegate void popupBattleMonsterCloseDelegate();
