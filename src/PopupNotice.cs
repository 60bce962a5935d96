/*
 * Shows a full-screen notice image downloaded over the network, and closes itself when the image
 * is tapped or the download fails. When the popup appears, OnActualPopupAppear fits the clipping
 * panel and grid to the lab tower root's manualHeight and then starts ImageLoadingStart, which
 * fetches a region-specific image into the texture. A tap and a failed download both go through
 * the same close path: the top popup is removed and the popup queue runs again. The slot-expansion
 * handlers chain a confirm popup, a server unlock request and a response delegate that replaces
 * the cached user info.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopupNotice : popupGameObject
{
    [SerializeField]
    private UITexture noticePopupImage;
    
    [SerializeField]
    private UIGrid noticeGrid;
    
    [SerializeField]
    private UIPanel noticePanel;

	public void Init()
	{	
		// The image itself is the close button, so a tap anywhere on the notice dismisses it.
		UIEventListener.Get(noticePopupImage.gameObject).onClick = OnClickBtnDlgClose;
     }

	public override void OnActualPopupAppear () {
		// Centres the clip area inside a 1136-unit-tall layout. For example, a manualHeight of 960
		// gives a clip y of (1136 - 960) / 2 = 88 and a clip height of 960. The panel is then
		// moved down by the same 88 so the visible window lines up with the screen.
		noticePanel.clipRange = new Vector4(noticePanel.clipRange.x, (1136 - PWManager.Instance.pwm.labMain.GetComponent<fieldLabTower>().rootScript.manualHeight) / 2,
		                                   noticePanel.clipRange.z, PWManager.Instance.pwm.labMain.GetComponent<fieldLabTower>().rootScript.manualHeight);
		noticePanel.transform.localPosition = new Vector3(noticePanel.transform.localPosition.x, - (1136 - PWManager.Instance.pwm.labMain.GetComponent<fieldLabTower>().rootScript.manualHeight) / 2, noticePanel.transform.localPosition.z);

		// One grid cell is one screen tall. Without the reposition flag, the grid would keep its
		// old layout until something else triggers it.
		noticeGrid.cellHeight = PWManager.Instance.pwm.labMain.GetComponent<fieldLabTower>().rootScript.manualHeight;
		noticeGrid.repositionNow = true;
		
		// The download starts only after the layout is set, so the texture is placed into an
		// already-sized grid.
		this.StartCoroutine(ImageLoadingStart());
	}
    
    private void OnClickBtnDlgClose(GameObject go)
    {
        _OnClickBtnDlgClose();
    }

    private void _OnClickBtnDlgClose()
    {
        // The order matters: the current popup is removed first, and only then is the next queued
        // popup run.
        PWManager.Instance.pwm.clearToppestPopup();
        PWManager.Instance.pwm.executePopupSequence();
    }

    private void OnClickBtnItemToken(GameObject go)
    {
        PWManager.Instance.pwm.AddpopupShopToken(null);
        PWManager.Instance.pwm.executePopupSequence();
    }

    private void OnClickBtnItemPotion(GameObject go)
    {
        PWManager.Instance.pwm.AddpopupShopPotion();
        PWManager.Instance.pwm.executePopupSequence();
    }

    private void OnClickBtnMonsterSlotExpend(GameObject go)
    {
        // 60 is the slot cap. At or above it, only a notice is shown. Below it, the prompt shows
        // the next slot number, so Slot 45 shows 46, and a Yes answer leads to
        // OnClickBtnSlotOpenYes.
        if (UserManager.Instance.userInfo.Slot >= 60)
            PWManager.Instance.pwm.AddPopupCommonConfirm(string.Format(TextTableManager.Instance.getText(810028), 60));
        else
            PWManager.Instance.pwm.AddPopupCommon(false, string.Format(TextTableManager.Instance.getText(810014), UserManager.Instance.userInfo.Slot + 1), OnClickBtnSlotOpenYes);

        PWManager.Instance.pwm.executePopupSequence();
    }

    private void OnClickBtnItemEvent(GameObject go)
    {
        return;
    }

    private void OnClickBtnSlotOpenYes()
    {
        PWManager.Instance.pwm.clearToppestPopup();

        // Unlocking needs at least 10 tokens. Otherwise the token purchase dialog opens instead,
        // and no request is sent.
        if (UserManager.Instance.userInfo.Token >= 10)
        {
            // The response handler is registered before the request goes out, so the reply is
            // routed to UnLockNewSlotDelegate.
            NetworkManager.Instance.setUnLockNewSlotDel = UnLockNewSlotDelegate;
            NetworkManager.Instance.GetProxy().UnLockNewSlot(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, UserManager.Instance.accountID);
        }
        else
        {
            DlgRoot.Instance.ShowTokenPurchaseDlg2(0);
        }
    }

    private bool UnLockNewSlotDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user)
    {
        // A non-zero error returns false and leaves the cached user untouched.
        if (error == 0)
        {
            UserManager.Instance.userInfo = user;
            // The energy and BP timers are rebuilt from the local clock plus the remaining seconds
            // reported by the server. For example, an EnergySecond of 300 sets LastTime to five
            // minutes from now.
            DateTime serverTime = System.DateTime.Now;
            UserManager.Instance.userInfo.LastTime = serverTime + TimeSpan.FromSeconds(UserManager.Instance.userInfo.EnergySecond);
            UserManager.Instance.userInfo.LastBpTime = serverTime + TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);
            PWManager.Instance.pwm.LabMainScript().refreshCurrentOwnMonsters();
            DlgRoot.Instance.UpdatePlayerStatus();
            PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810052)); // 몬스터 슬롯이 증가했습니다.
            PWManager.Instance.pwm.executePopupSequence();
            
            return true;
        }
        else
            return false;
    }
    
    /// <summary>
    /// The coroutine picks the image by service type, polls the request every frame, and then
    /// either shows the texture or closes the popup.
    /// </summary>
    public IEnumerator ImageLoadingStart()
    {
		WWW tempWWW = null;
		
		switch (MT2.Instance.serviceType) {
		case MT2.ServiceType.Japan:
			// PatchLoadingBaseURL is a format string whose {0} receives the file name. The added
			// ?p=Time.time query makes each request URL differ from the previous one.
			tempWWW = new WWW(String.Format(MT2.Instance.serverInfo.PatchLoadingBaseURL, string.Format("{0}?p={1}", "noticej.png" , Time.time)));
			break;
			
		case MT2.ServiceType.USA:
			tempWWW = new WWW(String.Format(MT2.Instance.serverInfo.PatchLoadingBaseURL, string.Format("{0}?p={1}", "noticeus.png" , Time.time)));
			break;				
		}


		// Yields one frame per pass, and stops as soon as the download finishes or reports an
		// error.
		while(!tempWWW.isDone && tempWWW.error == null)
        {
            yield return null;
        }

        // On failure, the popup closes through the same handler a tap uses. A null GameObject is
        // passed because that handler ignores its argument.
        if (tempWWW.error != null)
        {
            OnClickBtnDlgClose(null);
        }
        else
        {
            // The image is shown and the grid is repositioned only once a texture exists, so an
            // empty image is never laid out.
            noticePopupImage.gameObject.SetActive(true);
            noticePopupImage.mainTexture = tempWWW.texture;
            noticeGrid.repositionNow = true;
        }
    }
}
