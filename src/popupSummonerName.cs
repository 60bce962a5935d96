/*
 * Runs the nickname entry popup. Start installs the server reply handler and the input and confirm
 * handlers, and puts placeholder text into the field. OnInput and Update watch the text; when it
 * holds a non-word character or grows past POPUP_SUMMONER_NAME_FULL_SIZE, they raise a notice
 * whose callback, clearTxtSummonerNick, empties the field. These methods share the isModifing
 * flag, so only one notice is raised and the field stays empty until it is dismissed. Confirm
 * checks the length and a ban-word list before sending SetUserNickName. The reply either advances
 * the tutorial or shows a notice.
 */
using UnityEngine;

using Nettention.Proud;
using System.Text.RegularExpressions;

public class popupSummonerName : popupGameObject {

	/// <summary>
	/// This is the longest accepted nickname in characters: 9 passes and 10 is rejected.
	/// </summary>
	public const int POPUP_SUMMONER_NAME_FULL_SIZE = 9;


	//------------------------------------------------------
	// UILabel
	//------------------------------------------------------
	[SerializeField] UILabel lblNickNameInfo;
	[SerializeField] UILabel lblSummonerNick;

	[SerializeField] UILabel txtSummonerNick;
	[SerializeField] UILabel lblTextLimit;
	[SerializeField] UILabel lblBtnConfirm;
	[SerializeField] GameObject btnConfirm;

	[SerializeField] TextAsset textBanWords;

	//-------------------------------------------------------
	// private valuable
	//-------------------------------------------------------
	bool isModifing = false;
	/// <summary>
	/// Holds the placeholder text so the checks can tell it apart from typed input.
	/// </summary>
	string basicText = string.Empty;

	// Use this for initialization
	void Start () {
		NetworkManager.Instance.SetUserNickNameDel = new SetUserNickNameDelegate( SetUserNickNameDelegate );
		UIEventListener.Get( btnConfirm ).onClick = OnClickBtnConfirm;

		UIEventListener.Get( txtSummonerNick.gameObject ).onInput = OnInputTxtSummonerNick;

		basicText = TextTableManager.Instance.getText( 810656 );
		txtSummonerNick.text = TextTableManager.Instance.getText( 810656 );
	}

	void OnInputTxtSummonerNick(GameObject go, string text)
	{
		Regex messageRegex = new Regex(@"\w");
		char[] array = text.ToCharArray();
		UIInput input = this.gameObject.GetComponentInChildren<UIInput>();
		input.defaultText = string.Empty;

		bool isCheck = true;

		for(int idx = 0 ; idx < array.Length; idx++) {
			// Each character is tested on its own against \w (letters, digits and underscore); a
			// backspace character is let through.
			isCheck = messageRegex.IsMatch(array.GetValue(idx).ToString());
			
			if(!isCheck && (array.GetValue(idx).ToString() != "\b")) {
				txtSummonerNick.text = string.Empty;
				// The field is cleared on every bad character, but the notice is queued only once
				// until clearTxtSummonerNick resets isModifing.
				if(!isModifing) {
					isModifing = true;
					PWManager.Instance.pwm.AddPopupCommon(true, TextTableManager.Instance.getText(810400), clearTxtSummonerNick, null);
					PWManager.Instance.pwm.executePopupSequence();
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The placeholder text is exempt from the length check.
		if(txtSummonerNick.text.Equals(basicText)) {
			return;
		} else if(txtSummonerNick.text.Length > POPUP_SUMMONER_NAME_FULL_SIZE 
		          && txtSummonerNick.text.Length > 0 && !isModifing) {
			isModifing = true;
			// The collider is disabled so the field cannot be edited while the notice is up. While
			// isModifing stays set, the next branch empties the text every frame.
			txtSummonerNick.collider.enabled = false;
			PWManager.Instance.pwm.AddPopupCommon(true, TextTableManager.Instance.getText(810395), clearTxtSummonerNick, null);
			PWManager.Instance.pwm.executePopupSequence();
		} else if(isModifing) {
			txtSummonerNick.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Clears the text summoner nick.
	/// </summary>
	void clearTxtSummonerNick()
	{
		txtSummonerNick.text = string.Empty;
		isModifing = false;
		PWManager.Instance.pwm.clearToppestPopup();
		txtSummonerNick.collider.enabled = true;
	}
	
	#region OnClick
	void OnClickBtnConfirm( GameObject go ) {

		if( txtSummonerNick.text.Equals( basicText ) ) {
			PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText( 810398 ) );
			PWManager.Instance.pwm.executePopupSequence();
		} else if(txtSummonerNick.text.Length <= 0) {
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810398));
			PWManager.Instance.pwm.executePopupSequence();
		} else if( txtSummonerNick.text.Length > POPUP_SUMMONER_NAME_FULL_SIZE ) {
			PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText( 810395 ) );
			PWManager.Instance.pwm.executePopupSequence();
			txtSummonerNick.text = string.Empty;
		} else {
			if(VerifyNickName(txtSummonerNick.text)) {
				NetworkManager.Instance.GetProxy().SetUserNickName( HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.userInfo.AccountIDX, txtSummonerNick.text );
			} else {
				PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810015));
				PWManager.Instance.pwm.executePopupSequence();
			}
		}
		
	}
	
	bool VerifyNickName(string nickName) {
		PWManager.Instance.pwm.ShowPopupLoading();
		// The list holds one ban word per line. Empty lines are skipped, since Contains with an
		// empty string matches every name. Matching is a case-sensitive substring test: with the
		// ban word "ab", "xaby" is rejected.
		string[] tempBanWords = textBanWords.text.Split('\n');
		for (int _index = 0; _index < tempBanWords.Length; _index++) {
			if (tempBanWords[_index].Length == 0)continue;
			if (nickName.Contains(tempBanWords[_index])) {
				PWManager.Instance.pwm.HidePopupLoading();
				return false;
			}
		}
		PWManager.Instance.pwm.HidePopupLoading();
		return true;
	}
	#endregion

	public void Init() {
		lblNickNameInfo.text 		= TextTableManager.Instance.getText( 810393 );
		lblSummonerNick.text		= TextTableManager.Instance.getText( 810394 );
		lblTextLimit.text			= TextTableManager.Instance.getText( 810395 );
		lblBtnConfirm.text			= TextTableManager.Instance.getText( 810002 );
	}

	bool SetUserNickNameDelegate(HostID remote, RmiContext rmiContext, short error, string nickName) {
		
		// The short error code is cast to errorType; codes not named here do nothing.
		switch( (errorType) error ) {
			
		case errorType.NoError:
			if( MT2.Instance.specs.SDK_ADBRIX_001 ) {
				AndroidJNI.AttachCurrentThread ();
				AndroidJavaClass javaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
				activity.Call ("sendIgawAdbrixFirstTimeExperience", new object[]{"MakeNick"});
			}
			
			if( MT2.Instance.specs.SDK_PARTYTRACK_001 ) {

			}

			if( MT2.Instance.specs.SDK_UPSIGHT_001 ) {
				MT2.Instance.UpsightReportCustomEvent( MT2.UpsightCustomEvent.CreateName );
			}

			// The nickname from the reply is stored. The tutorial position is then saved before
			// all popups are cleared and the tutorial moves on.
			UserManager.Instance.userInfo.NickName = nickName;
			TutorialManager.Instance.saveTutorialPosition();
			PWManager.Instance.pwm.clearAllPopup();
			TutorialManager.Instance.progressTutorial();
			break;
		case errorType.AlreadyUsingNick:
			PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText( 810399 ) );
			PWManager.Instance.pwm.executePopupSequence();
			break;
		case errorType.WrongRegEx:
			PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText( 810400 ) );
			PWManager.Instance.pwm.executePopupSequence();
			break;
		default:
			break;
		}

		return true;
	}
}
