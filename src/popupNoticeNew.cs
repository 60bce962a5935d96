/*
 * Notice popup that shows a text with a confirm label. Both the OK and close buttons run the same
 * handler. Depending on the flag given to Init, that handler either advances the popup chain from
 * this popup's GUID or clears only the topmost popup.
 */
using UnityEngine;

public class popupNoticeNew : popupGameObject {

	[SerializeField]
	private GameObject btnOK;
	[SerializeField]
	private GameObject btnClose;
	public UILabel lblNotice;
	public UILabel lblBtnConfirmLabel;

	/// <summary>
	/// Defaults to true, so if Init is never called, closing the popup advances the chain.
	/// </summary>
	private bool isChainPopup = true;
	
	/**
	 * 1. 텍스트의 스트링 값.
	 * 2. 체이닝팝업 여부.
	 * 
	 */
	
	
	void Awake ()
	{
		lblBtnConfirmLabel.text = TextTableManager.Instance.getText(810002);
	}
	
	// Use this for initialization
	void Start ()
	{
		UIEventListener.Get (btnOK).onClick = btnOkOnClick;
		UIEventListener.Get (btnClose).onClick = btnOkOnClick;
	}
		
	
	public void Init(string text, bool isChainPopup)
	{
		this.isChainPopup = isChainPopup;
		lblNotice.text = text;
		// The confirm label is set again here, after Awake, so it is refreshed on every Init.
		lblBtnConfirmLabel.text = TextTableManager.Instance.getText(810002);
	}
	
	
	/** 
	 * 팝업의 확인 버튼을 누르면, Popup의 GUID Number 가 넘어옴.
	 */
	
	private void btnOkOnClick(GameObject go)
	{
			if (isChainPopup == true)
			{
				PWManager.Instance.pwm.popupNext (popupGUID);
			}
			else
			{
				PWManager.Instance.pwm.clearToppestPopup ();
			}
	}

}
