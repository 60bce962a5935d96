/*
 * Shows the player's current BP and token count and offers two ways to refill BP: a full recharge
 * for a fixed token cost, or one of three BP potion items. Each choice asks for confirmation
 * through PWManager, and on Yes a request goes to the server through NetworkManager's proxy. Init
 * registers two delegates on NetworkManager, and the replies come back through them. They write
 * the new values into UserManager's userInfo, refresh this popup's labels and the DlgRoot panels,
 * and, after a potion, rebuild the button list.
 */
using UnityEngine;
using System.Collections;
using Nettention.Proud;

// Common scene
public class PopupBattlePoint : popupGameObject
{
    [SerializeField]
    private UIImageButton buttonDlgClose = null;

    [SerializeField]
    private UILabel labelCurrentBP = null;
    [SerializeField]
    private UILabel labelCurrentToken = null;
    [SerializeField]
    private UILabel labelReqToken = null;
    [SerializeField]
    private UILabel labelText = null;
    [SerializeField]
    private UIImageButton buttonChargeEntireBP = null;

    [SerializeField]
    private UIGrid uiGridListBPButtons = null;
    [SerializeField]
    private GameObject prefListItemBPButtons = null;
    [SerializeField]
    private UILabel labelAll = null;

    /// <summary>
    /// items and itemIDs are parallel arrays: index i passes itemIDs[i] and items[i] together to a
    /// list item, e.g. index 0 pairs 150002 with 5.
    /// </summary>
    int[] items = { 5, 10, 20 };
    int[] itemIDs = { 150002, 150003, 150004 };
    /// <summary>
    /// Holds the chosen item ID between the list click and the Yes/No answer; both answers reset it
    /// to 0.
    /// </summary>
    int itemToUse = 0;

    ArrayList buttons = new ArrayList();
    public enum Type
    {
        Normal,
        NotEnough,

        Max
    }

    private PopupWindowManager.PopupDelegate del;

    /// <summary>
    /// Registering RefreshBpDel and UseBpPotionDel here is what routes the server replies to this
    /// popup; type only picks the message text.
    /// </summary>
    public void Init(Type type, PopupWindowManager.PopupDelegate del)
    {
        this.del = del;
        UIEventListener.Get(buttonDlgClose.gameObject).onClick = OnClickBtnDlgClose;
        NetworkManager.Instance.RefreshBpDel = RefreshBpDelegate;
        NetworkManager.Instance.UseBpPotionDel = UseBpPotionDelegate;

        labelAll.text = TextTableManager.Instance.getText(810526);
        UpdateCurrentBP();

        switch (type)
        {
            case Type.Normal:
                labelText.text = TextTableManager.Instance.getText(810249);
                break;
            case Type.NotEnough:
                labelText.text = TextTableManager.Instance.getText(810256);
                break;
        }

        UIEventListener.Get(buttonChargeEntireBP.gameObject).onClick = OnClickBPChargeEntireBP;

        UpdateCurrentToken();
        labelReqToken.text = alwaysChargeTokenCount.ToString();

        buttonRefreshMake();
    }

    /// <summary>
    /// Keeps child 0 of the grid and destroys the rest from the last index down, e.g. with 4
    /// children it destroys 3, 2 and 1. It then adds three items named "1" to "3" and asks the grid
    /// to reposition.
    /// </summary>
    void buttonRefreshMake()
    {
        int listItemCount = uiGridListBPButtons.transform.childCount;
        for (int i = listItemCount - 1; i >= 1; --i)
        {
            NGUITools.Destroy(uiGridListBPButtons.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < 3; ++i)
        {
            GameObject go = NGUITools.AddChild(uiGridListBPButtons.gameObject, prefListItemBPButtons);
            go.name = string.Format("{0}", i + 1);
            go.GetComponent<ListItemListBPButtons>().Init(itemIDs[i], items[i], string.Format("name_{0}", itemIDs[i]));
            UIEventListener.Get(go).onClick = OnClickListBPButtons;

            buttons.Add(go.GetComponent<ListItemListBPButtons>());
        }

        uiGridListBPButtons.repositionNow = true;
    }

    void UpdateCurrentBP()
    {
        labelCurrentBP.text = string.Format("{0}/{1}", UserManager.Instance.userInfo.Bp, UserManager.Instance.userInfo.MaxBp);
    }


    void UpdateCurrentToken()
    {
        labelCurrentToken.text = string.Format(TextTableManager.Instance.getText(810255), UserManager.Instance.userInfo.Token);
    }

    /// <summary>
    /// Reports Close with index 0 to the caller's delegate before removing this popup.
    /// </summary>
    void OnClickBtnDlgClose(GameObject go)
    {
        if (this.del != null) {
            this.del(0, PopupWindowManager.PopupReturnValue.Close);
        }
		PWManager.Instance.pwm.clearToppestPopup();
    }

	private const int alwaysChargeTokenCount = 10;

	/// <summary>
	/// Tokens are checked before BP. With at least 10 tokens it asks to confirm if BP is below max,
	/// otherwise it shows the already-full notice. With fewer tokens it opens the token purchase
	/// flow, e.g. with 7 tokens that happens even if BP is full. OnClosePopupShopToken then
	/// refreshes the token label.
	/// </summary>
	void OnClickBPChargeEntireBP(GameObject go) {
		if(UserManager.Instance.userInfo.Token >= alwaysChargeTokenCount) {
			if(UserManager.Instance.userInfo.Bp < UserManager.Instance.userInfo.MaxBp) {
				PWManager.Instance.pwm.AddPopupCommon (false, 
				                                       string.Format(TextTableManager.Instance.getText(810313), 
				              alwaysChargeTokenCount), OnReturnDlgChargeEntireBPYes, OnReturnDlgChargeEntireBPNo);
				PWManager.Instance.pwm.executePopupSequence();
			}
			else {
				PWManager.Instance.pwm.AddPopupCommon (true, TextTableManager.Instance.getText(810377),
				                                       OnReturnDlgBPAlreadyFull, null);
				PWManager.Instance.pwm.executePopupSequence();
			}
		}
		else {
			DlgRoot.Instance.ShowTokenPurchaseDlg2 (0, OnClosePopupShopToken);
		}
	}

	void OnClosePopupShopToken () {
		UpdateCurrentToken ();
	}

	/// <summary>
	/// Closes the confirmation, then sends the RefreshBp request; the result arrives later in
	/// RefreshBpDelegate.
	/// </summary>
	private void OnReturnDlgChargeEntireBPYes () {
		PWManager.Instance.pwm.clearToppestPopup();
		NetworkManager.Instance.GetProxy ().RefreshBp (HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
	}

	private void OnReturnDlgChargeEntireBPNo () {
		PWManager.Instance.pwm.clearToppestPopup ();
	}

	void OnReturnDlgBPAlreadyFull () {
		PWManager.Instance.pwm.clearToppestPopup ();
	}

	/// <summary>
	/// Only BP against MaxBp is checked here; the item's ID is saved in itemToUse for the Yes
	/// handler, and its count fills the confirmation text.
	/// </summary>
	void OnClickListBPButtons(GameObject go)
	{
		
		if(UserManager.Instance.userInfo.Bp < UserManager.Instance.userInfo.MaxBp) {
			int itemID = go.GetComponent<ListItemListBPButtons> ().itemID;
			int count = go.GetComponent<ListItemListBPButtons> ().count;
			itemToUse = itemID;
			PWManager.Instance.pwm.AddPopupCommon (false, 
			                                       string.Format(TextTableManager.Instance.getText(810013), 
			              count), OnReturnDlgUseBPPotionYes, OnReturnDlgUseBPPotionNo);
			PWManager.Instance.pwm.executePopupSequence();
		}
		else {
			PWManager.Instance.pwm.AddPopupCommon (true, TextTableManager.Instance.getText(810377),
			                                       OnReturnDlgBPAlreadyFull, null);
			PWManager.Instance.pwm.executePopupSequence();
		}
	}

	/// <summary>
	/// Sends the saved item ID and then clears it, so each confirmation uses the item picked by the
	/// last click.
	/// </summary>
	private void OnReturnDlgUseBPPotionYes() {
		PWManager.Instance.pwm.clearToppestPopup();
		
		NetworkManager.Instance.GetProxy ().UseBpPotion (HostID.HostID_Server, RmiContext.ReliableSend, 
		                                                 UserManager.Instance.accountID, itemToUse);
		itemToUse = 0;
	}

	private void OnReturnDlgUseBPPotionNo() {
		itemToUse = 0;
		PWManager.Instance.pwm.clearToppestPopup();
	}

	/// <summary>
	/// On error 0 it copies token and BP into userInfo, refreshes the labels and DlgRoot panels,
	/// and makes MT2 report calls when the matching spec flags are set. Error -2204 shows the same
	/// popup as a full-BP click. Other errors change nothing, and it always returns true.
	/// </summary>
	private bool RefreshBpDelegate(HostID remote, RmiContext rmiContext, short error, int token, short bp) {
		if (error == 0) {
			UserManager.Instance.userInfo.Token = token;
			UserManager.Instance.userInfo.Bp = bp;
			UpdateCurrentBP ();
			UpdateCurrentToken ();
			DlgRoot.Instance.UpdatePlayerStatus ();
			DlgRoot.Instance.UpdatePlayerBPPanel ();
			if (MT2.Instance.specs.SDK_FOX_001) {
				MT2.Instance.FOXSendLtv (MT2.FOXLtvType.RefreshBPByToken);
			}
			if (MT2.Instance.specs.SDK_UPSIGHT_001) {
				MT2.Instance.UpsightReportCustomEvent (MT2.UpsightCustomEvent.RefreshBPByToken,0);
			}
		}
		else if(error == -2204) {
			PWManager.Instance.pwm.AddPopupCommon (true, TextTableManager.Instance.getText(810377),
			                                       OnReturnDlgBPAlreadyFull, null);
			PWManager.Instance.pwm.executePopupSequence();
		}
		else {
			
		}
		return true;
	}

	/// <summary>
	/// On success it stores BP and the consume data, refreshes the labels and rebuilds the potion
	/// buttons; on error nothing changes. It always returns true.
	/// </summary>
	private bool UseBpPotionDelegate(HostID remote, RmiContext rmiContext, short error, short bp, Consume consume) {
		if (error == 0) {
			UserManager.Instance.userInfo.Bp = bp;
			UserManager.Instance.SetConsume(consume);
			UpdateCurrentBP ();
			DlgRoot.Instance.UpdatePlayerBPPanel ();
            buttonRefreshMake();
		}
		else {
			
		}
		return true;
	}
}
