/*
 * Builds a generic popup with one Confirm button, a Yes/No pair or no buttons at all. Button
 * clicks call the delegates stored by Init or InitNoButton, and playSound picks the sound played
 * on appear.
 */
using UnityEngine;

// Popup
public class popupCommon : popupGameObject {
	[SerializeField] private GameObject btnConfirm;
	[SerializeField] private GameObject btnYes;
	[SerializeField] private GameObject btnNo;
	
	[SerializeField] public UILabel txtMessage;
	[SerializeField] private UILabel lblYes;
	[SerializeField] private UILabel lblConfirm;
	
	private YesBtnClicked yesBtnClicked;
	private NoBtnClicked noBtnClicked;

	/// <summary>
	/// -1 means no custom sound, so OnActualPopupAppear plays PopupAppear instead.
	/// </summary>
	private int playSound = -1;
	
	public override void OnActualPopupAppear () {
		if (playSound != -1) {
			SoundManager.Instance.PlayUISFX ((SoundManager.SFXUI)playSound);
		}
		else {
			SoundManager.Instance.PlayUISFX (SoundManager.SFXUI.PopupAppear);
		}
	}

	/// <summary>
	/// Listeners are attached once here; later Init calls only swap the delegates they call.
	/// </summary>
	void Start () {
		UIEventListener.Get (btnConfirm).onClick = this.OnClickBtnConfirm;
		UIEventListener.Get (btnYes).onClick = this.OnClickBtnYes;
		UIEventListener.Get (btnNo).onClick = this.OnClickBtnNo;
	}
	
	/// <summary>
	/// In one-button mode Confirm calls yesDele and the No delegate is cleared. In two-button mode
	/// a null noDele falls back to OnClickNoBtn_ClosePopup, so No at least closes the top popup.
	/// </summary>
	public void Init (bool isOneBtnPopup, string popupText, YesBtnClicked yesDele, NoBtnClicked noDele, int playSound_) {
		this.playSound = playSound_;
		this.lblYes.text = TextTableManager.Instance.getText (810000);
		this.lblConfirm.text = TextTableManager.Instance.getText (810002);
		
		if(isOneBtnPopup) {
			btnConfirm.SetActive(true);
			btnYes.SetActive(false);
			btnNo.SetActive(false);
			yesBtnClicked = yesDele;
			noBtnClicked = null;
		}
		else {
			btnConfirm.SetActive(false);
			btnYes.SetActive(true);
			btnNo.SetActive(true);
			yesBtnClicked = yesDele;
			if (noDele == null) {
				noBtnClicked = OnClickNoBtn_ClosePopup;
			} else {
				noBtnClicked = noDele;
			}
		}

		this.txtMessage.text = popupText;
		this.gameObject.SetActive (true);
	}

	/// <summary>
	/// All buttons are hidden and both delegates cleared, so this popup cannot close itself through
	/// its buttons; the sound resets to the default.
	/// </summary>
	public void InitNoButton(string popupText) {
		this.playSound = -1;
		btnConfirm.SetActive(false);
		btnYes.SetActive(false);
		btnNo.SetActive(false);
		yesBtnClicked = null;
		noBtnClicked = null;
		this.txtMessage.text = popupText;
		this.gameObject.SetActive (true);
	}
	
	private void OnClickNoBtn_ClosePopup() {
		PWManager.Instance.pwm.clearToppestPopup();
	}

    public void OnClickBtnConfirmTutorial()
    {
        OnClickBtnConfirm(null);
    }
	
	/// <summary>
	/// Confirm and Yes both call yesBtnClicked; when it is null the click does nothing.
	/// </summary>
	private void OnClickBtnConfirm(GameObject go) {
		if (yesBtnClicked != null ) {
			yesBtnClicked ();
		}
	}
	
	public void OnClickBtnYes(GameObject go) {
		if (yesBtnClicked != null) {
			yesBtnClicked ();
		}
	}
	
	private void OnClickBtnNo(GameObject go) {
		if (noBtnClicked != null ) {
			noBtnClicked ();
		}
	}

	public void setLabelConfirm (int textConfirm) {
		this.lblConfirm.text = TextTableManager.Instance.getText (textConfirm);
	}
}
