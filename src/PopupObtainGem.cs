/*
 * Shows a gem reward summary. Init fills the fixed texts and the five per-gem counts and wires the
 * confirm button. On appear, unless sound effects are muted, the BGM stops and the get-item effect
 * plays. Confirm restores the last BGM and advances the popup chain through popupNext with this
 * popup's GUID.
 */
using UnityEngine;

public class PopupObtainGem : popupGameObject {
    [SerializeField]
    private UILabel labelGem;
    [SerializeField]
    private UILabel labelEarnedGem;
    [SerializeField]
    private UILabel labelCheckGem;
    [SerializeField]
    private UIImageButton buttonConfirm;
	[SerializeField]
	private UILabel labelBtnConfirm;
    [SerializeField]
    private UILabel[] labelGemCount = new UILabel[5];

	public override void OnActualPopupAppear ()
	{
		if(!SoundManager.Instance.isMuteSFX)
		{
			SoundManager.Instance.StopBGM();
			SoundManager.Instance.PlayUISFX (SoundManager.SFXUI.GetAllItem);
		}
	}

	public void Init(int[] gemCount, bool _isStrictPopup)
	{
        labelGem.text = TextTableManager.Instance.getText(810275);
        labelEarnedGem.text = TextTableManager.Instance.getText(810273);
        labelCheckGem.text = TextTableManager.Instance.getText(810274);
		
		labelBtnConfirm.text = TextTableManager.Instance.getText(810002);		
		
        // With fewer than five counts, the method returns here and the count labels keep their
        // previous text.
        if (gemCount.Length < 5)
            return;

        for (int i = 0; i <5; i++)
            labelGemCount[i].text = string.Format("{0}", gemCount[i]);



        UIEventListener.Get(buttonConfirm.gameObject).onClick = btnConfirmOnClick;
    }

    public void btnConfirmOnClickTutorial()
    {
        // Lets tutorial code press confirm directly, passing null as the clicked object.
        btnConfirmOnClick(null);
    }

    void btnConfirmOnClick(GameObject go)
    {
		if(!SoundManager.Instance.isMuteSFX)
		{
			SoundManager.Instance.PlayBGM (SoundManager.Instance.lastBgmNumber);
		}
        PWManager.Instance.pwm.popupNext(popupGUID);
    }
}
