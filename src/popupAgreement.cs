/*
 * Agreement popup with two check buttons. Each click toggles its own check mark and flag. Once
 * both are checked, the stored delegate runs and the popup hides itself. Init and InitTstore show
 * the popup, clear both checks and store the delegate; their shown code is identical.
 */
using UnityEngine;

public class popupAgreement : MonoBehaviour 
{
	[SerializeField]
	GameObject	btnAgreementOK;
	[SerializeField]
	GameObject	btnInformationOK;
	[SerializeField]
	UISprite	spriteAgreement;
	[SerializeField]
	UISprite	spriteAgreementCheckMark;
	[SerializeField]
	UISprite 	spriteInformationCheckMark;
	[SerializeField]
	UILabel		lblAgreement;
	[SerializeField]
	UILabel		lblInformation;
	[SerializeField]
	UILabel		lblBtnAgreement;
	[SerializeField]
	UILabel		lblBtnInformation;
	[SerializeField]
	UILabel		lblAgreementTextList;
	[SerializeField]
	UILabel		lblInformationTextList;

	private popupAgreementDelegate	del;

	private	bool	isBtnAgreementOKChecked;
	private bool	isBtnInformationOKChecked;

	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(btnInformationOK).onClick	= OnClickBtnInformation;
		UIEventListener.Get(btnAgreementOK).onClick		= OnClickBtnAgreement;
		spriteAgreementCheckMark.gameObject.SetActive(false);
		spriteInformationCheckMark.gameObject.SetActive(false);
		lblAgreement.text				= TextTableManager.Instance.getText(810047);
		lblInformation.text				= TextTableManager.Instance.getText(810058);
		// Both buttons use the same text entry.
		lblBtnAgreement.text			= TextTableManager.Instance.getText(810037);
		lblBtnInformation.text			= TextTableManager.Instance.getText(810037);
		lblAgreementTextList.text		= TextTableManager.Instance.getText(810060);
		lblInformationTextList.text		= TextTableManager.Instance.getText(810059);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void Init(popupAgreementDelegate _del)
	{
		gameObject.SetActive(true);
		spriteAgreementCheckMark.gameObject.SetActive(false);
		isBtnAgreementOKChecked		= false;
		spriteInformationCheckMark.gameObject.SetActive(false);
		isBtnInformationOKChecked	= false;
		del							= _del;
	}

	public void InitTstore(popupAgreementDelegate _del)
	{
		gameObject.SetActive(true);
		spriteAgreementCheckMark.gameObject.SetActive(false);
		isBtnAgreementOKChecked		= false;
		spriteInformationCheckMark.gameObject.SetActive(false);
		isBtnInformationOKChecked	= false;
		del							= _del;
	}

	void OnClickBtnAgreement(GameObject go)
	{
		if (isBtnAgreementOKChecked == true)
		{
			spriteAgreementCheckMark.gameObject.SetActive(false);
			isBtnAgreementOKChecked = false;
		}
		else
		{
			spriteAgreementCheckMark.gameObject.SetActive(true);
			isBtnAgreementOKChecked = true;
		}

		checkAllBtnChecked();
	}

	void OnClickBtnInformation(GameObject go)
	{
		if (isBtnInformationOKChecked == true)
		{
			spriteInformationCheckMark.gameObject.SetActive(false);
			isBtnInformationOKChecked = false;
		}
		else
		{
			spriteInformationCheckMark.gameObject.SetActive(true);
			isBtnInformationOKChecked = true;
		}

		checkAllBtnChecked();
	}

	/// <summary>
	/// Runs after every toggle, so the popup closes on the click that checks the second box, in
	/// either order. A null delegate still lets the popup hide, and the delegate runs before the
	/// hide.
	/// </summary>
	void checkAllBtnChecked()
	{
		if (isBtnAgreementOKChecked == true && isBtnInformationOKChecked == true)
		{
			if (del != null)
				del();
			
			gameObject.SetActive(false);
		}
	}
}
