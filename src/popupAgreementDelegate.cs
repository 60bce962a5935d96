/// <summary>
/// Callback run when the terms popup is accepted.
/// </summary>
public delegate void popupAgreementDelegate();
