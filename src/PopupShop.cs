/*
 * Runs the shop menu popup. Init wires five buttons and fills four labels. The token, potion and
 * event buttons each queue their own popup, while the slot button runs a confirm-then-buy flow.
 * That flow confirms in a popup, checks the local token count, sends UnLockNewSlot to the server,
 * and in UnLockNewSlotDelegate replaces the user record and refreshes the lab and status displays.
 */
using UnityEngine;

using Nettention.Proud;
using System;



public class PopupShop : popupGameObject {
	
	[SerializeField] private UIImageButton btnDlgClose;				
	[SerializeField] private UIImageButton btnItemToken;			
    [SerializeField] private UIImageButton btnItemPotion;			
    [SerializeField] private UIImageButton btnMonsterSlotExpend;	
    [SerializeField] private UIImageButton btnItemEvent;			

	[SerializeField] private UILabel lblShopButtonBtntxt01;
    [SerializeField] private UILabel lblShopButtonBtntxt02;
    [SerializeField] private UILabel lblShopButtonBtntxt03;
    [SerializeField] private UILabel lblShopButtonBtntxt04;

	[SerializeField] private GameObject prefDlgShopToken;
    [SerializeField] private GameObject prefDlgShopPotion;
	
	public enum ShopType 
	{
        Token = 0,
        Potion = 1,
    }
	
	public void Init () {
		
		// 각각의 Object add delegate 
		UIEventListener.Get( btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
		UIEventListener.Get( btnItemToken.gameObject).onClick = OnClickBtnItemToken;
		UIEventListener.Get( btnItemPotion.gameObject).onClick = OnClickBtnItemPotion;
		UIEventListener.Get( btnMonsterSlotExpend.gameObject).onClick = OnClickBtnMonsterSlotExpend;
		UIEventListener.Get( btnItemEvent.gameObject).onClick = OnClickBtnItemEvent;
		
		lblShopButtonBtntxt01.text = string.Format(TextTableManager.Instance.getText(810192));
        lblShopButtonBtntxt02.text = string.Format(TextTableManager.Instance.getText(810193));
        lblShopButtonBtntxt03.text = string.Format(TextTableManager.Instance.getText(810194));
        lblShopButtonBtntxt04.text = string.Format(TextTableManager.Instance.getText(810195));
    }
	
	/*************************************************************************************/
	/******************************			button 처리 			******************************/
	/*************************************************************************************/
	
	void OnClickBtnDlgClose( GameObject go ) {
		_OnClickBtnDlgClose();
	}
	
	void _OnClickBtnDlgClose()
    {
        PWManager.Instance.pwm.clearToppestPopup();
    }
    
	void OnClickBtnItemToken( GameObject go ) {	
		PWManager.Instance.pwm.AddpopupShopToken(null);
        PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnItemPotion( GameObject go ) {
		PWManager.Instance.pwm.AddpopupShopPotion();
		PWManager.Instance.pwm.executePopupSequence();
	}
    
	void OnClickBtnMonsterSlotExpend( GameObject go ) {
		
		// 60 is the slot limit here. At 60 or more, only a notice with 60 filled into the text is
		// shown. Below it, the confirmation shows the next slot number: for example, 42 slots
		// shows 43.
		if (UserManager.Instance.userInfo.Slot >= 60)
        {
            PWManager.Instance.pwm.AddPopupCommonConfirm(string.Format(TextTableManager.Instance.getText(810028), 60));
        }
        else
        {
            PWManager.Instance.pwm.AddPopupCommon(false, string.Format(TextTableManager.Instance.getText(810014), UserManager.Instance.userInfo.Slot + 1), OnClickBtnSlotOpenYes, null);
        }
        PWManager.Instance.pwm.executePopupSequence();
	}
    
	void OnClickBtnItemEvent( GameObject go ) {
		PWManager.Instance.pwm.AddpopupSales();
		PWManager.Instance.pwm.executePopupSequence();
	}

    void OnClickBtnSlotOpenYes()
    {
        PWManager.Instance.pwm.clearToppestPopup();
        // The request is sent only when the local token count is at least 10; otherwise the token
        // purchase dialog opens. The reply's error code decides what happens next.
        if (UserManager.Instance.userInfo.Token >= 10)
        {
            // The reply delegate is installed right before each request, so the reply reaches this
            // popup.
            NetworkManager.Instance.setUnLockNewSlotDel = new setUnLockNewSlotDelegate(UnLockNewSlotDelegate);
            NetworkManager.Instance.GetProxy().UnLockNewSlot(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
        }else{
            DlgRoot.Instance.ShowTokenPurchaseDlg2(0);
        }
    }

    bool UnLockNewSlotDelegate(HostID remote, RmiContext rmiContext, Int16 error, User user)
    {
        // Success is error 0, compared as a raw number.
        if (error == 0)
        {
            UserManager.Instance.userInfo = user;
            // The server record carries remaining seconds for energy and BP. Both are turned into
            // local times from one shared DateTime.Now, so EnergySecond 300 gives LastTime now
            // plus five minutes.
            DateTime now = DateTime.Now;
            UserManager.Instance.userInfo.LastTime = now + TimeSpan.FromSeconds(UserManager.Instance.userInfo.EnergySecond);
            UserManager.Instance.userInfo.LastBpTime = now + TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);
            PWManager.Instance.pwm.LabMainScript().refreshCurrentOwnMonsters();
            DlgRoot.Instance.UpdatePlayerStatus();
            PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810052));
            PWManager.Instance.pwm.executePopupSequence();
            return true;
        }
        else
        {
            // On failure nothing is shown or changed, and false is returned.
            return false;
        }
    }
}
