/*
 * Runs the options popup. Init wires every button to a click handler and paints each On/Off pair
 * from the current UserManager and SoundManager flags. It also fills the labels from
 * TextTableManager, registers four reply delegates on NetworkManager, and asks the server for the
 * account's push-blocked state. Toggle handlers change the shared flag, repaint both buttons of
 * the pair through SetButtonOnOff and save with MT2.Instance.SaveUserEnv; push toggles also send
 * SetPushBlocked to the server. Log-out and account removal first go through a confirmation popup
 * and can end by clearing stored account fields, saving and quitting. Init has to run before any
 * click or server reply, since it installs every listener and delegate.
 */
using UnityEngine;

using Nettention.Proud;
using System;
using System.Security;
using System.Security.Cryptography;


using Katok;

/// <summary>
/// Options popup built on popupGameObject. Its own state is only the serialized UI references
/// below; every setting it shows or changes lives in the shared manager singletons.
/// </summary>
public class PopupOption : popupGameObject {
	
	[SerializeField] private UIImageButton btnDlgClose;				
	
	/// <summary>
	/// Each setting uses a pair of On and Off buttons. SetButtonOnOff gives the current state's
	/// button the highlighted sprite set and the other one the plain set, so the pair shows which
	/// state is active.
	/// </summary>
	[SerializeField] private UIImageButton btnPushNotiOn;               
    [SerializeField] private UIImageButton btnPushNotiOff;              
    [SerializeField] private UIImageButton btnPushRaidOn;               
    [SerializeField] private UIImageButton btnPushRaidOff;              
    [SerializeField] private UIImageButton btnBackgroundNotiOn;         
    [SerializeField] private UIImageButton btnBackgroundNotiOff;        
    [SerializeField] private UIImageButton btnSoundEffectOn;            
    [SerializeField] private UIImageButton btnSoundEffectOff;           
    [SerializeField] private UIImageButton btnToTitleScene;             
    [SerializeField] private UIImageButton btnDropOut;                  
    [SerializeField] private UIImageButton btnCustomerCenter;           
    [SerializeField] private UIImageButton btnLogOut;                   

	[SerializeField] private UILabel LabelPushNoti;
    [SerializeField] private UILabel LabelRaidNoti;
    [SerializeField] private UILabel LabelBackgroundNoti;
    [SerializeField] private UILabel LabelSoundEffect;
    [SerializeField] private UILabel LabelTitle;
    [SerializeField] private UILabel lblAllgameReset;
    /// <summary>
    /// Despite their names, Init sets this caption to "User ID" and fills the value with the e-mail
    /// or social ID of the last login type.
    /// </summary>
    [SerializeField] private UILabel lblKakaoMembersipNumber;           
    [SerializeField] private UILabel txtKakaoMembersipNumber;           
    [SerializeField] private UILabel lblVersion;                        
    [SerializeField] private UILabel txtVersion;                        
    /// <summary>
    /// These are the buttons Init shows. btnLogout_normal runs the same handler as btnLogOut, which
    /// Init hides.
    /// </summary>
    [SerializeField] private UIImageButton btnHP_normal;                 
    [SerializeField] private UIImageButton btnLogout_normal;             
    [SerializeField] private UIImageButton btnPassword_tstore;           
    [SerializeField] private UILabel txtCustomerCenter;                 
    [SerializeField] private UILabel txtDropOut;                        
    [SerializeField] private UILabel txtPotionPos;
    [SerializeField] private UILabel txtLogout;
    [SerializeField] private UILabel txtLogoutNormal;                    
    [SerializeField] private UILabel txtPasswordTstore;                  
	
	/// <summary>
	/// If this holds a Java object, OnClickBtnDlgClose disposes it before closing the popup.
	/// </summary>
	AndroidJavaObject androidJavaObject = null;
	/*************************************************************************************/
	/******************************			init part			******************************/
	/*************************************************************************************/
	
	public void Init () {
		
		
		// 각각의 Object add delegate 
		UIEventListener.Get( btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
		
		// Assigning onClick with = replaces any earlier handler on that listener instead of adding
		// one, so running Init again does not stack handlers.
		UIEventListener.Get( btnPushNotiOn.gameObject).onClick = OnClickBtnPushNotiOn;
        UIEventListener.Get(btnPushNotiOff.gameObject).onClick = OnClickBtnPushNotiOff; 
        UIEventListener.Get(btnPushRaidOn.gameObject).onClick = OnClickBtnPushRaidOn; 
        UIEventListener.Get(btnPushRaidOff.gameObject).onClick = OnClickBtnPushRaidOff; 
        UIEventListener.Get(btnBackgroundNotiOn.gameObject).onClick = OnClickBackgroundNotiOn;
        UIEventListener.Get(btnBackgroundNotiOff.gameObject).onClick = OnClickBackgroundNotiOff;
        UIEventListener.Get(btnSoundEffectOn.gameObject).onClick = OnClickSoundEffectOn;
        UIEventListener.Get(btnSoundEffectOff.gameObject).onClick = OnClickSoundEffectOff;
        UIEventListener.Get(btnToTitleScene.gameObject).onClick = OnClickToTitleScene;

		// The customer-centre button gets a handler only when the SDK_YDADVIEW_001 spec flag is
		// set; otherwise it is hidden here.
		if ( MT2.Instance.specs.SDK_YDADVIEW_001 )
		{
			UIEventListener.Get(btnCustomerCenter.gameObject).onClick = OnClickBtnCustomerCenter;
		}
		else
		{
			btnCustomerCenter.gameObject.SetActive(false);
		}
		
        UIEventListener.Get(btnLogOut.gameObject).onClick = OnClickBtnLogOut;
        UIEventListener.Get(btnDropOut.gameObject).onClick = OnClickBtnDropOut;
        UIEventListener.Get(btnHP_normal.gameObject).onClick = OnClickBtnHPChange;
        UIEventListener.Get(btnLogout_normal.gameObject).onClick = OnClickBtnLogOut;
        UIEventListener.Get(btnPassword_tstore.gameObject).onClick = OnClickBtnPasswordChange;

        // Whatever the spec flag was, btnCustomerCenter ends up hidden after this block, and so
        // does btnLogOut. The normal logout, HP-position and password buttons are shown.
        btnLogOut.gameObject.SetActive(false);
        btnLogout_normal.gameObject.SetActive(true);
        btnHP_normal.gameObject.SetActive(true);
        btnPassword_tstore.gameObject.SetActive(true);
        btnCustomerCenter.gameObject.SetActive(false);
        // The password button takes the hidden customer-centre button's local position, so it
        // fills that slot in the layout.
        btnPassword_tstore.transform.localPosition = btnCustomerCenter.transform.localPosition;

		// Each pair is painted from its stored flag. The push flags are "on" flags and the sound
		// flags are mute flags, so the sound pairs are inverted: isMuteBGM true highlights the Off
		// button.
		this.SetButtonOnOff(btnPushNotiOn, UserManager.Instance.isPushNotificationOn);
		this.SetButtonOnOff(btnPushNotiOff, !UserManager.Instance.isPushNotificationOn);
        this.SetButtonOnOff(btnPushRaidOn, UserManager.Instance.isRaidNotificationOn);
        this.SetButtonOnOff(btnPushRaidOff, !UserManager.Instance.isRaidNotificationOn);
		this.SetButtonOnOff(btnBackgroundNotiOn, !SoundManager.Instance.isMuteBGM);
		this.SetButtonOnOff(btnBackgroundNotiOff, SoundManager.Instance.isMuteBGM);
		this.SetButtonOnOff(btnSoundEffectOn, !SoundManager.Instance.isMuteSFX);
		this.SetButtonOnOff(btnSoundEffectOff, SoundManager.Instance.isMuteSFX);
		
		// string.Format with no arguments still parses the table text as a format string, so that
		// text must not contain unpaired braces.
		LabelPushNoti.text = string.Format( TextTableManager.Instance.getText(810200) );
		LabelRaidNoti.text = string.Format( TextTableManager.Instance.getText(810080) );
		LabelBackgroundNoti.text = string.Format( TextTableManager.Instance.getText(810201) );
		LabelSoundEffect.text = string.Format( TextTableManager.Instance.getText(810202) );
		LabelTitle.text = string.Format( TextTableManager.Instance.getText(810206) );
		
		lblAllgameReset.text = string.Format( TextTableManager.Instance.getText(810002) );
		// A potionPosition of 0 selects one text entry and any other value selects the other.
		// OnClickBtnHPChange repeats this choice after toggling.
		if (MT2.Instance.potionPosition == 0)
        {
            txtPotionPos.text = TextTableManager.Instance.getText(810401);  // HP포션 상단 노출
        }
        else
        {
            txtPotionPos.text = TextTableManager.Instance.getText(810402);  // HP포션 하단 노출
        }

        txtDropOut.text = TextTableManager.Instance.getText(810453);
        txtLogout.text = TextTableManager.Instance.getText(810454);
        // Both logout labels use the same text entry; both logout buttons run OnClickBtnLogOut.
        txtLogoutNormal.text = TextTableManager.Instance.getText(810454);
        txtPasswordTstore.text = TextTableManager.Instance.getText(810452);


        lblKakaoMembersipNumber.text = "User ID";
        // If the last login type is none of these three, the value label keeps the text it already
        // had.
        if (UserManager.Instance.lastSelectLoginType == (int)MT2.LoginType.IDPASSWORD)
        {
            txtKakaoMembersipNumber.text = UserManager.Instance.userEmail;
        }
        else if (UserManager.Instance.lastSelectLoginType == (int)MT2.LoginType.FACEBOOK)
        {
            // Facebook and Google+ logins both show FbGpUserId.
            txtKakaoMembersipNumber.text = UserManager.Instance.FbGpUserId;
        }
        else if (UserManager.Instance.lastSelectLoginType == (int)MT2.LoginType.GOOGLEPLUS)
        {
            txtKakaoMembersipNumber.text = UserManager.Instance.FbGpUserId;
        }
        

        txtVersion.text = MT2.Instance.gameVersion;

        // The NetworkManager singleton holds these delegates, so replies go to this popup instance
        // until some other assignment replaces them.
        NetworkManager.Instance.SetKatokUnregisterDel = new SetKatokUnregisterDelegate(setKatokUnregisterDelegate);
        NetworkManager.Instance.SetTStoreUnregisterDel = new SetTStoreUnregisterDelegate(setTstoreUnregisterDelegate);

        NetworkManager.Instance.GetPushBlockedDel = new GetPushBlockedDelegate(GetPushBlockedDelegate);
        NetworkManager.Instance.SetPushBlockedDel = new SetPushBlockedDelegate(SetPushBlockedDelegate);

        // The reply arrives later in GetPushBlockedDelegate, which can repaint the push buttons
        // painted above from the local flag.
        NetworkManager.Instance.GetProxy().GetPushBlocked(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);

    }
	
	/// <summary>
	/// Sets all three sprite names of one button to either the highlighted set or the plain set,
	/// then RefreshImage applies them. It changes no stored flag and does not enable or disable the
	/// button.
	/// </summary>
	private void SetButtonOnOff(UIImageButton button, bool isOn)
    {
        if (isOn)
        {
            button.normalSprite = "button_play";
            button.hoverSprite = "button_play";
            button.pressedSprite = "button_plqy_on";
        }
        else
        {
            button.normalSprite = "button_nomal";
            button.hoverSprite = "button_nomal";
            button.pressedSprite = "button_nomal_on";
        }
        button.RefreshImage();
    }
	
	
	/*************************************************************************************/
	/******************************			button 처리 			******************************/
	/*************************************************************************************/
	
	void OnClickBtnDlgClose( GameObject go ) {
		// Releases the held Java object, if any, before clearToppestPopup closes the popup.
		if (androidJavaObject != null)
		{
			androidJavaObject.Dispose();
		}
		PWManager.Instance.pwm.clearToppestPopup();
	}
	
	void OnClickBtnPushNotiOn( GameObject go ) {
		// Acts only on a real change. Turning push on also turns raid notification on, then tells
		// the server with a value of 0.
		if (UserManager.Instance.isPushNotificationOn == false) {
			this.setPushNotiOn();
            this.setPushRaidOn();
            // Local flags and buttons change before the server answers. SetPushBlockedDelegate
            // later applies setPushNotiOn or setPushNotiOff again from the server's byte.
            NetworkManager.Instance.GetProxy().SetPushBlocked(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, (byte)0);
		}
	}

    /// <summary>
    /// Shared by the click handler and both server reply delegates; it saves the user environment
    /// each time it runs.
    /// </summary>
    private void setPushNotiOn()
    {
        UserManager.Instance.isPushNotificationOn = true;
        this.SetButtonOnOff(btnPushNotiOn, true);
        this.SetButtonOnOff(btnPushNotiOff, false);
        MT2.Instance.SaveUserEnv();
    }

    void OnClickBtnPushNotiOff(GameObject go)
    {
        // Turning push off also turns raid off, then sends 1.
        if (UserManager.Instance.isPushNotificationOn == true)
        {
            this.setPushNotiOff();
            this.setPushRaidOff();
            NetworkManager.Instance.GetProxy().SetPushBlocked(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, (byte)1);
        }
    }

    private void setPushNotiOff()
    {
        UserManager.Instance.isPushNotificationOn = false;
        this.SetButtonOnOff(btnPushNotiOn, false);
        this.SetButtonOnOff(btnPushNotiOff, true);
        MT2.Instance.SaveUserEnv();
    }

    void OnClickBtnPushRaidOn(GameObject go)
    {
        // Raid can only be switched on while general push is on. With push off, this click does
        // nothing.
        if (UserManager.Instance.isPushNotificationOn == true && UserManager.Instance.isRaidNotificationOn == false)
        {
            this.setPushRaidOn();
            NetworkManager.Instance.GetProxy().SetPushBlocked(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, (byte)0);
        }
    }

    private void setPushRaidOn()
    {
        UserManager.Instance.isRaidNotificationOn = true;
        this.SetButtonOnOff(btnPushRaidOn, true);
        this.SetButtonOnOff(btnPushRaidOff, false);
        MT2.Instance.SaveUserEnv();
    }

    void OnClickBtnPushRaidOff(GameObject go)
    {
        // Raid can likewise only be switched off while general push is on.
        if (UserManager.Instance.isPushNotificationOn == true && UserManager.Instance.isRaidNotificationOn == true)
        {
            this.setPushRaidOff();            
            // The byte sent encodes the state this class uses: 0 after turning push or raid on, 1
            // after turning push off, 2 after turning only raid off.
            NetworkManager.Instance.GetProxy().SetPushBlocked(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, (byte)2);
        }
    }

    private void setPushRaidOff()
    {
        UserManager.Instance.isRaidNotificationOn = false;
        this.SetButtonOnOff(btnPushRaidOn, false);
        this.SetButtonOnOff(btnPushRaidOff, true);
        MT2.Instance.SaveUserEnv();
    }
	
	void OnClickBackgroundNotiOn( GameObject go ) {
		// Turning background music on clears the mute flag and starts SoundManager.BGM.Lab
		// directly, whatever scene is active.
		SoundManager.Instance.isMuteBGM = false;
		SoundManager.Instance.PlayBGM(SoundManager.BGM.Lab);
		this.SetButtonOnOff(btnBackgroundNotiOn, true);
		this.SetButtonOnOff(btnBackgroundNotiOff, false);
		MT2.Instance.SaveUserEnv();
	}

    void OnClickBackgroundNotiOff(GameObject c)
    {
        SoundManager.Instance.isMuteBGM = true;
        // Besides setting the mute flag, this stops the BGM that is playing right now.
        SoundManager.Instance.StopBGM();
        this.SetButtonOnOff(btnBackgroundNotiOn, false);
        this.SetButtonOnOff(btnBackgroundNotiOff, true);
        MT2.Instance.SaveUserEnv();
    }

    /// <summary>
    /// The sound-effect toggles only flip the mute flag; nothing is played or stopped here.
    /// </summary>
    void OnClickSoundEffectOn(GameObject c)
    {
        SoundManager.Instance.isMuteSFX = false;
        this.SetButtonOnOff(btnSoundEffectOn, true);
        this.SetButtonOnOff(btnSoundEffectOff, false);
        MT2.Instance.SaveUserEnv();
    }

    void OnClickSoundEffectOff(GameObject c)
    {
        SoundManager.Instance.isMuteSFX = true;
        this.SetButtonOnOff(btnSoundEffectOn, false);
        this.SetButtonOnOff(btnSoundEffectOff, true);
        MT2.Instance.SaveUserEnv();
    }

    void OnClickToTitleScene(GameObject c)
    {
        MT2.LoadTitleSceneFromFieldLabTowerScene();
    }
	
	void OnClickBtnCustomerCenter( GameObject go ) {
		// The spec flag is checked again at click time. When it is set, a popupYDCustomerCenter
		// component is added to this popup's GameObject.
		if ( MT2.Instance.specs.SDK_YDADVIEW_001 ) {
			gameObject.AddComponent<popupYDCustomerCenter>();
		}
	}
	
	void OnClickBtnLogOut( GameObject go ) {
        // Queues a confirmation with OnLogoutYes as the accept callback and null for the other,
        // then executePopupSequence runs the queue.
        PWManager.Instance.pwm.AddPopupCommon(false, TextTableManager.Instance.getText(810032), OnLogoutYes, null);
		PWManager.Instance.pwm.executePopupSequence();
    }

    void OnLogoutYes()
    {
        // The confirmation is closed first. logoutSuccessDel then tears down the session and ends
        // with Application.Quit.
        PWManager.Instance.pwm.clearToppestPopup();
        logoutSuccessDel();
    }
    
	void OnClickBtnDropOut( GameObject go ) {
        // Same confirm-then-act pattern as logout, with OnUnregisterYes as the accept callback.
        PWManager.Instance.pwm.AddPopupCommon(false, TextTableManager.Instance.getText(810061), OnUnregisterYes, null);
        PWManager.Instance.pwm.executePopupSequence();
    }

    void OnUnregisterYes()
    {
        PWManager.Instance.pwm.clearToppestPopup();
        // The Kakao service type unregisters with accountID and hashedIDX. Every other service
        // type sends the e-mail and the stored password, which PopupPassword keeps as an MD5 hex
        // string. The replies arrive in setKatokUnregisterDelegate or setTstoreUnregisterDelegate.
        if (MT2.Instance.serviceType == MT2.ServiceType.Kakao)
        {
            NetworkManager.Instance.GetProxy().SetKatokUnregister(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, UserManager.Instance.hashedIDX);
        }
        else
        {
            NetworkManager.Instance.GetProxy().SetTStoreUnregister(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, UserManager.Instance.userEmail, UserManager.Instance.userPassword);
        }
    }
    
	void OnClickBtnHPChange( GameObject go )
    {
        // Toggles between 0 and 1, and any other stored value becomes 0. For example, 1 becomes 0
        // and 2 also becomes 0.
        if (MT2.Instance.potionPosition == 0)
        {
            MT2.Instance.potionPosition = 1; // HP 포션 상단 -> 하단
        }else{
            MT2.Instance.potionPosition = 0; // HP 포션 하단 -> 상단
        }

        if (MT2.Instance.potionPosition == 0)
        {
            txtPotionPos.text = TextTableManager.Instance.getText(810401);  // HP포션 상단 노출
        }
        else
        {
            txtPotionPos.text = TextTableManager.Instance.getText(810402);  // HP포션 하단 노출
        }
        MT2.Instance.SaveUserEnv();
    }

    void OnClickBtnPasswordChange(GameObject go)
    {
        // Queues the password popup and runs the popup sequence.
        PWManager.Instance.pwm.AddpopupPassword();
        PWManager.Instance.pwm.executePopupSequence();
    }
	
	/*************************************************************************************/
	/******************************			 기타 처리 			******************************/
	/*************************************************************************************/

	void logoutSuccessDel()
    {
        // Destroys the two Kakao singletons and disconnects if connected, then signs out of the
        // social platform of the last login type. IDPASSWORD needs no sign-out step.
        Destroy(KakaoResponseHandler.Instance);
        Destroy(KakaoNativeExtension.Instance);
        if (NetworkManager.Instance.IsConnected())
        {
            NetworkManager.Instance.Disconnect();
        }
        switch ((MT2.LoginType)UserManager.Instance.lastSelectLoginType)
        {
        case MT2.LoginType.FACEBOOK:
            FB.Logout();
            break;
        case MT2.LoginType.GOOGLEPLUS:
            AndroidJavaObject javaObject = null;
            // Google+ sign-out goes through the Unity Android player's currentActivity, calling
            // its SignOutGooglePlus Java method. Each Java handle is disposed right after use.
            AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            if (javaClass != null)
            {
                javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
                javaClass.Dispose();
            }

            if (javaObject != null)
            {
                javaObject.Call("SignOutGooglePlus");
                javaObject.Dispose();
            }
            break;
        case MT2.LoginType.IDPASSWORD:
            break;
        }
        // Clears the stored account, e-mail and password, resets the service type to 9999 and the
        // login type to 0, and saves before the application quits.
        UserManager.Instance.accountID = 0;
        UserManager.Instance.userEmail = string.Empty;
        UserManager.Instance.userPassword = string.Empty;
        UserManager.Instance.lastSelectServiceType = 9999;	// 로그인 서비스 타입은 초기화 시킨다
        UserManager.Instance.lastSelectLoginType = 0;
        MT2.Instance.SaveUserEnv();
        Application.Quit();
    }

    void logoutErrorDel(string status, string message)
    {
    }
    
    /// <summary>
    /// Runs after a successful unregister. Unlike logout, it leaves the login and service types
    /// unchanged and does no social sign-out before saving and quitting.
    /// </summary>
    void unregisterSuccessDel()
    {
        if (NetworkManager.Instance.IsConnected())
        {
            NetworkManager.Instance.Disconnect();
        }
        UserManager.Instance.accountID = 0;
        UserManager.Instance.userEmail = string.Empty;
        UserManager.Instance.userPassword = string.Empty;
        MT2.Instance.SaveUserEnv();
        Application.Quit();
    }

    /// <summary>
    /// On failure the account fields are kept, and the game returns to the title scene instead of
    /// quitting.
    /// </summary>
    void unregisterErrorDel(string status, string message)
    {
        if (NetworkManager.Instance.IsConnected())
        {
            NetworkManager.Instance.Disconnect();
        }
        MT2.LoadTitleSceneFromFieldLabTowerScene();
    }
    
	/// <summary>
	/// Reply to SetKatokUnregister. Only errorType.OK acts; other codes are ignored and the popup
	/// stays open. With SDK_KAKAO_001 on and isGuestMode 0, the external platform's unregister runs
	/// with this popup's success and error callbacks; otherwise unregisterSuccessDel runs at once.
	/// It returns true in every case.
	/// </summary>
	bool setKatokUnregisterDelegate(HostID remote, RmiContext rmiContext, Int16 error, Int64 accountIDX )
    {
        switch ((errorType)error)
        {
            case errorType.OK:
                // 카카오 Unlink : [탈퇴하기]를 누르면 카카오 앱에 대한 연결(unlink)을 요청합니다. 
                if (MT2.Instance.specs.SDK_KAKAO_001 && ExternalPlatformManager.Instance.isGuestMode == 0)
                {
                    // The callbacks are installed before unregister is called, so the platform can
                    // report back to this popup.
                    ExternalPlatformManager.Instance.unregisterSuccessDel = new unregisterSuccessDelegate(unregisterSuccessDel);
                    ExternalPlatformManager.Instance.unregisterErrorDel = new TryLoginDelegate(unregisterErrorDel);
                    if (ExternalPlatformManager.Instance.curPlatform != null)
                    {
                        ExternalPlatformManager.Instance.curPlatform.unregister();
                    }
                }
                else
                {
                    unregisterSuccessDel();
                }
                break;
        }
        return true;
    }

    /// <summary>
    /// Reply to SetTStoreUnregister. Only errorType.OK leads to unregisterSuccessDel; any other
    /// code does nothing and the function still returns true.
    /// </summary>
    bool setTstoreUnregisterDelegate(HostID remote, RmiContext rmiContext, Int16 error, Int64 accountIDX )
    {
        switch ((errorType)error)
        {
            case errorType.OK:
                unregisterSuccessDel();
                break;
        }
        return true;
    }
    
	/// <summary>
	/// Confirms a SetPushBlocked request. Only a byte of 1 counts as blocked, so a reply of 0 or 2
	/// turns general push on, and the raid flag is not touched here.
	/// </summary>
	bool SetPushBlockedDelegate(HostID remote, RmiContext rmiContext, Int16 error, Int64 accountIDX, Byte pushBlocked )
    {
        switch ((errorType)error)
        {
            case errorType.OK:
                if (pushBlocked == 1)
                {
                    this.setPushNotiOff();
                }
                else
                {
                    this.setPushNotiOn();
                }
                break;
        }
        return true;
    }

    /// <summary>
    /// Applies the same rule to the state fetched in Init, so the push buttons follow the server
    /// once it answers; the raid buttons keep their local value.
    /// </summary>
    bool GetPushBlockedDelegate(HostID remote, RmiContext rmiContext, Int16 error, Int64 accountIDX, Byte pushBlocked)
    {
        switch ((errorType)error)
        {
            case errorType.OK:
                if (pushBlocked == 1)
                {
                    this.setPushNotiOff();
                }
                else
                {
                    this.setPushNotiOn();
                }
                break;
        }
        return true;
    }
}
