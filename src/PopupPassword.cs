/*
 * Shows a change-password dialog. Init wires OK and Cancel, fills the captions from
 * TextTableManager and registers SetTStorePWDelegate with NetworkManager. Pressing OK validates
 * the three inputs locally and compares the MD5 hex of the old password with
 * UserManager.userPassword; only then does it send the old and new hashes to the server. When the
 * server replies OK, the new hash is stored and saved, and a confirmation appears whose callback
 * closes two popups.
 */
using UnityEngine;

using Nettention.Proud;
using System;
using System.Security;
using System.Security.Cryptography;
using System.Text;


using System.Linq;
using Katok;

public class PopupPassword : popupGameObject {
	
	/*************************************************************************************/
	/******************************		 Variable 		******************************/
	/*************************************************************************************/
	
	[SerializeField] private UILabel lblOldPassword;                          // 현재 패스워드 이름
	[SerializeField] private UILabel lblNewPassword;                          // 신규 패스워드 이름
	[SerializeField] private UILabel lblNew2Password;                         // 신규 패스워드 확인
	
	[SerializeField] private UILabel lblOldPasswordInput;                     // 현재 패스워드 입력
	[SerializeField] private UILabel lblNewPasswordInput;                     // 신규 패스워드 입력
	[SerializeField] private UILabel lblNew2PasswordInput;                    // 신규 패스워드 확인 입력
	
	[SerializeField] private UILabel lblDlgOk;                               
    [SerializeField] private UILabel lblDlgCancel;                           

	[SerializeField] private UIImageButton btnDlgOk;                          // OK button
    [SerializeField] private UIImageButton btnDlgCancel;                      // Cancel button
	
	[SerializeField] private UILabel textBtnDlgOk;                           
    [SerializeField] private UILabel textBtnDlgCancel;                       
	
	/*************************************************************************************/
	/******************************			init part			******************************/
	/*************************************************************************************/
	
	public void Init () {

		// 각각의 Object add delegate 
		UIEventListener.Get( btnDlgOk.gameObject).onClick = OnClickBtnDlgOk;
		UIEventListener.Get( btnDlgCancel.gameObject).onClick = OnClickBtnDlgClose;
		
		lblOldPassword.text = TextTableManager.Instance.getText(810403);
        lblNewPassword.text = TextTableManager.Instance.getText(810406);
        lblNew2Password.text = TextTableManager.Instance.getText(810407);
		
		textBtnDlgOk.text = TextTableManager.Instance.getText(810002);
        textBtnDlgCancel.text = TextTableManager.Instance.getText(810651);

        NetworkManager.Instance.SetTStorePWDel = new SetTStorePWDelegate(SetTStorePWDelegate);
    }
	
	/*************************************************************************************/
	/******************************			button 처리 			******************************/
	/*************************************************************************************/
	
	void OnClickBtnDlgOk( GameObject go ) {
		
		// The checks run in order and stop at the first failure, each showing one confirm popup:
		// any empty field, then new and confirm differing, then a wrong old password. For example,
		// new "abc" with confirm "abd" gives the mismatch message without hashing anything.
		if(lblOldPasswordInput.text.Equals(string.Empty) || 
		lblNewPasswordInput.text.Equals(string.Empty) || 
		lblNew2PasswordInput.text.Equals(string.Empty))  {
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810408)); 
			PWManager.Instance.pwm.executePopupSequence();
		}else if(!lblNewPasswordInput.text.Equals(lblNew2PasswordInput.text)){
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810411)); 
			PWManager.Instance.pwm.executePopupSequence();
		}else if(!UserManager.Instance.userPassword.Equals(ComputeMD5Hash(lblOldPasswordInput.text))){
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810410)); 
			PWManager.Instance.pwm.executePopupSequence();
		}else{
	   		// Nothing is stored locally here; userPassword changes only when the server's reply is
	   		// OK.
	   		NetworkManager.Instance.GetProxy().SetTStorePW(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, 
	    		UserManager.Instance.userEmail, ComputeMD5Hash(lblOldPasswordInput.text), ComputeMD5Hash(lblNewPasswordInput.text));
		}
    }
    
	void OnClickBtnDlgClose( GameObject go ) {
		PWManager.Instance.pwm.clearToppestPopup();
	}
	
	bool SetTStorePWDelegate(HostID remote, RmiContext rmiContext, Int16 error, Int64 accountIDX)
    {
        switch ((errorType)error)
        {
            case errorType.OK:
                // The new hash is recomputed from the input label when the reply arrives, so it
                // reflects whatever that label shows at that moment.
                UserManager.Instance.userPassword = ComputeMD5Hash(lblNewPasswordInput.text);
                MT2.Instance.SaveUserEnv();
                PWManager.Instance.pwm.AddPopupCommonConfirmWithCallback(TextTableManager.Instance.getText(810426), okCallback );
                PWManager.Instance.pwm.executePopupSequence();
                break;
            
            default:
				// Any code other than OK is shown as "ERROR " followed by its number, and the
				// dialog stays open.
				PWManager.Instance.pwm.AddPopupCommonConfirm("ERROR " + error); 
				PWManager.Instance.pwm.executePopupSequence();
                break;
        }
        return true;
    }
	
	/// <summary>
	/// Clears the two topmost popups, the success confirmation and then this password dialog, when
	/// nothing else is stacked above them.
	/// </summary>
	void okCallback()
    {
        PWManager.Instance.pwm.clearToppestPopup();
        PWManager.Instance.pwm.clearToppestPopup();
    }

    /*************************************************************************************/
    /******************************			 기타 처리 			******************************/
    /*************************************************************************************/
	
	public string ComputeMD5Hash(string FilePath) {
        // Returns the lowercase hex MD5 of the given text. Despite the parameter name, callers
        // here pass password strings, not paths.
        return ComputeHash(FilePath, new MD5CryptoServiceProvider());
    }
	
	public string ComputeHash(string FilePath, HashAlgorithm Algorithm)
    {
        byte[] Bytes = Algorithm.ComputeHash(Encoding.Default.GetBytes(FilePath));
		
        StringBuilder builder = new StringBuilder();
        // Each hash byte becomes two lowercase hex digits, for example 0x0A becomes "0a", so a
        // 16-byte MD5 digest yields 32 characters.
        foreach (byte b in Bytes) {
  	    	builder.Append(b.ToString("x2").ToLower());
        }
        return builder.ToString();
    }
}
