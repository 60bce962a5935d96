/*
 * Keeps a persistent root dialog object that other code reaches through the static Instance. It
 * forwards player-status refreshes to whichever status panels are assigned and toggles an
 * input-blocking collider. It runs a two-step token purchase flow through PWManager: a yes/no
 * prompt, then the shop token popup. It also shows queued notification popups one at a time. An
 * optional close callback is kept in delOnFinishedPurchasePopup from the first purchase call until
 * the shop popup finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// Common scene
public class DlgRoot : DlgBase {
	[SerializeField] private GameObject prefDlgSimpleText;
	[SerializeField] private GameObject prefDlgShopToken;

	private popupDelegate delOnFinishedPurchasePopup = null;
	private Transform targetShopPos;

	public PanelPlayerStatus panelPlayerStatusInventory = null;
	[SerializeField] private PanelPlayerStatus panelPlayerStatusLab = null;
	[SerializeField] private PanelPlayerStatus panelPlayerStatusField = null;
    [SerializeField] private PanelPlayerStatus panelPlayerStatusTower = null;
	[SerializeField] private BoxCollider colliderInputBlockScreen = null;

    public fieldLabTower lm;
    public towerMain tm;
    public fieldMain fm;

	public PopupRaid popupRaidCurrent = null;
	public Camera mainCamera = null;

	#region Awake
	private static DlgRoot _instance = null;
	public static DlgRoot Instance	{
		get	{ 
			if( _instance == null ) {
			}
			return _instance; 
		}
	}

	/// <summary>
	/// Instance returns null until this Awake runs; DontDestroyOnLoad keeps the object alive across
	/// scene loads.
	/// </summary>
	private void Awake()	{
		_instance = this;
		DontDestroyOnLoad(this);
	}
	#endregion

	private void OnApplicationQuit() {
		Destroy(_instance);
	}

	/// <summary>
	/// Switches the blocking collider on or off and does nothing else.
	/// </summary>
	public void BlockInput(bool isBlock) {
		colliderInputBlockScreen.enabled = isBlock;
	}

	/// <summary>
	/// Each panel is checked for null because any of the four may be unassigned; only the assigned
	/// ones refresh.
	/// </summary>
	public void UpdatePlayerStatus() {
		if( panelPlayerStatusInventory != null )	{
			panelPlayerStatusInventory.UpdatePlayerStatus();
		}
		if( panelPlayerStatusLab != null )	{
			panelPlayerStatusLab.UpdatePlayerStatus();
		}
		if( panelPlayerStatusField != null )	{
			panelPlayerStatusField.UpdatePlayerStatus();
		}
        if (panelPlayerStatusTower != null)
        {
            panelPlayerStatusTower.UpdatePlayerStatus();
        }
	}

    public void UpdatePlayerBPPanel()
    {
        tm.setBattlePointInfo();
    }

	public void UpdatePlayerEnergyPanel() {
		fm.UpdateEnergyPanel();
	}

	public void UpdatePlayerPotionPanel() {
        tm.objectPotionPanel.UpdatePotionCount();
	}

	/// <summary>
	/// Stores delClose before showing the prompt; OnFinishedPopupShopToken runs it once when the
	/// shop popup finishes and then clears it.
	/// </summary>
	public void ShowTokenPurchaseDlg2(int textID, popupDelegate delClose) {
		delOnFinishedPurchasePopup = delClose;
		ShowTokenPurchaseDlg2(textID);
	}
	
	/// <summary>
	/// A textID of 0 (the default) selects text 810004; any other ID is looked up as given.
	/// </summary>
	public void ShowTokenPurchaseDlg2 (int textID = 0)
	{
		string txtMessage;
		if (textID != 0) {
			txtMessage = TextTableManager.Instance.getText (textID);
		} else {
			txtMessage = TextTableManager.Instance.getText (810004);
		}

		PWManager.Instance.pwm.AddPopupCommon(false, txtMessage, 
		                                      OnDlgPurchaseTokenFinishedWithYes, 
		                                      OnDlgPurchaseTokenFinishedWithNo);
		PWManager.Instance.pwm.executePopupSequence();
	}

	public void ShowTokenPurchaseDlg2(string text) {
		PWManager.Instance.pwm.AddPopupCommon(false, text, 
		                                      OnDlgPurchaseTokenFinishedWithYes, 
		                                      OnDlgPurchaseTokenFinishedWithNo);
		PWManager.Instance.pwm.executePopupSequence();
	}
	
	/// <summary>
	/// Removes the prompt first, then queues and runs the shop token popup, whose finish calls
	/// OnFinishedPopupShopToken.
	/// </summary>
	public void OnDlgPurchaseTokenFinishedWithYes() {

		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.AddpopupShopToken(OnFinishedPopupShopToken);
		PWManager.Instance.pwm.executePopupSequence();
	}
	
	public void OnDlgPurchaseTokenFinishedWithNo() {
		PWManager.Instance.pwm.clearToppestPopup();
	}

	public void OnFinishedPopupShopToken() {
		if (delOnFinishedPurchasePopup != null) {
			delOnFinishedPurchasePopup();
			delOnFinishedPurchasePopup = null;
		}
	}

	private Queue queueNotificationText = new Queue();
	[SerializeField] DlgRoot2 dlgRoot2;
	[SerializeField] private GameObject prefPanelNotificationPopup;

	/// <summary>
	/// Count is 1 only when the queue was empty, so a popup starts only if none is showing and
	/// later texts wait. Example: pushing A then B shows A, and B appears after A finishes.
	/// </summary>
	public void PushNotificationPopup(string text) {
		queueNotificationText.Enqueue(text);
		if (queueNotificationText.Count == 1) {
			this.showNotificationPopup();
		}
	}

	/// <summary>
	/// Uses Peek, not Dequeue, so the shown text stays at the head and keeps Count above 0 while
	/// its popup is open; OnFinishedNotificationPopup removes it.
	/// </summary>
	public void showNotificationPopup () {
		if (queueNotificationText.Count > 0) {
			string notificationText = (string)queueNotificationText.Peek ();
			
			GameObject go = NGUITools.AddChild (this.gameObject, prefPanelNotificationPopup);
			go.GetComponentInChildren<PanelNotificationPopup> ().Init (notificationText, OnFinishedNotificationPopup);
		}
	}

	/// <summary>
	/// Drops the finished text, then shows the next one if any remain.
	/// </summary>
	public void OnFinishedNotificationPopup () {
		queueNotificationText.Dequeue ();
		showNotificationPopup ();
	}
}
