/*
 * Runs a potion shop popup. Init hooks the close button and two server callbacks, shows the
 * current potion count and asks the server for the potion item list. GetItemShopDelegate turns the
 * reply into grid rows. A row click checks the 99-potion cap and then asks for confirmation. On
 * confirmation, the token balance is compared with the price before BuyPotion is sent; otherwise
 * the token purchase dialog opens. BuyPotionDelegate applies a successful result to the shared
 * user state and refreshes the displays.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;

public class PopupShopPotion : popupGameObject {
	[SerializeField]
	private UIImageButton btnDlgClose;
	
	[SerializeField]
	private UILabel labelCurrentPotion;
	
	[SerializeField]
	private UIGrid gridItemList;
	
	[SerializeField]
	private GameObject prefListItemShopPotion;
	
	[SerializeField]
	private GameObject prefDlgSimpleText;

    /// <summary>
    /// Set on each row click and read by OnReturnDlgPurchasePotion, because the confirmation
    /// callback takes no arguments; it stays null until a row is clicked.
    /// </summary>
    private ShopItem currentItem;

	public PopupShopPotion()
	{

	}

    public void Init()
    {
        UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;

        // These are assignments, not additions, so they replace any handler NetworkManager held;
        // they must be in place before the request below so its reply reaches this popup.
        NetworkManager.Instance.BuyPotionDel = BuyPotionDelegate;
        NetworkManager.Instance.GetItemShopDel = GetItemShopDelegate;

        UpdateCurrentPotion();

        // The reply arrives through GetItemShopDelegate.
        NetworkManager.Instance.GetProxy().GetItemShop(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, (byte)MT2.Instance.marketType, (byte)ShopType.ST_POTION);
	}

	private void UpdateCurrentPotion()
	{
		labelCurrentPotion.text = string.Format("x {0}", UserManager.Instance.userInfo.Potion);
	}

    private void BuildItemList( List<ShopItem> items )
    {
        foreach (var val in items)
        {
                                        // Rows are only ever added and the grid is never cleared,
                                        // so a second successful reply appends rows.
                                        GameObject go = NGUITools.AddChild(gridItemList.gameObject, prefListItemShopPotion);
            go.GetComponent<ListItemShopPotion>().Init(val);
            UIEventListener.Get(go).onClick = OnClickListItemShop;
        }

        gridItemList.Reposition();
    }

	private bool BuyPotionDelegate(HostID remote, RmiContext rmiContext, Int16 error, User user, Consume consume)
    {
        if( error == (Int16)errorType.ERROR_TYPE_NONE )
        {
            // The whole user object is replaced by the server's copy, so the absolute timer fields
            // below are recomputed afterwards.
            UserManager.Instance.userInfo = user;
			
            DateTime now = DateTime.Now;
            // Turns the seconds remaining into absolute local times, e.g. EnergySecond 120 gives
            // now plus two minutes.
            UserManager.Instance.userInfo.LastTime = now+TimeSpan.FromSeconds(UserManager.Instance.userInfo.EnergySecond);
            UserManager.Instance.userInfo.LastBpTime = now + TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);
            
            UserManager.Instance.SetConsume(consume);

            UpdateCurrentPotion();

            DlgRoot.Instance.UpdatePlayerStatus();
            DlgRoot.Instance.UpdatePlayerPotionPanel();
        }
        else
        {
        }
        
        return true;
    }
	
    private void OnClickBtnDlgClose(GameObject go)
    {
        PWManager.Instance.pwm.clearToppestPopup();
    }

    private void OnClickListItemShop(GameObject go)
    {
        ShopItem shopItem = go.GetComponent<ListItemShopPotion>().GetShopItem();

        currentItem = shopItem;

        // Potion 90 with count 5 and bonus 5 gives 100, which exceeds 99, so a notice is shown and
        // no confirmation appears; a total of exactly 99 passes.
        if (UserManager.Instance.userInfo.Potion + shopItem.count + shopItem.bonusCount > 99)
        {
            PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810583));
            PWManager.Instance.pwm.executePopupSequence();
            return;
        }

        string szConfirm = new StringBuilder().AppendFormat(TextTableManager.Instance.getText(810328),
		                                     shopItem.price,
		                                     shopItem.count
		                                     ).ToString();

        // OnReturnDlgPurchasePotion runs when the player confirms.
        PWManager.Instance.pwm.AddPopupCommon(false, szConfirm, 
        OnReturnDlgPurchasePotion, null);
        
        PWManager.Instance.pwm.executePopupSequence();
    }

    private void OnReturnDlgPurchasePotion()
    {
        // The confirmation popup is closed before the balance check, so it is gone on both paths.
        PWManager.Instance.pwm.clearToppestPopup();

        // The price string must parse as an integer; e.g. Token 50 and price "50" passes.
        if (UserManager.Instance.userInfo.Token >= int.Parse(currentItem.price))            // 토큰검사
        {
            string productID = currentItem.productID;
            NetworkManager.Instance.GetProxy().BuyPotion(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, productID);
        }
        else
        {
            DlgRoot.Instance.ShowTokenPurchaseDlg2();
        }
    }

    private bool GetItemShopDelegate(HostID remote, RmiContext rmiContext, Int16 error, List<ShopItem> items)
    {
        if (error == (Int16)errorType.ERROR_TYPE_NONE)
        {
            BuildItemList(items);
        }
        else
        {
        }

        return true;
    }
}
