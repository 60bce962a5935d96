using System;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Nettention.Proud;

public class PopupShopToken : popupGameObject {
	[SerializeField]
	private UIImageButton btnDlgClose;
	
	[SerializeField]
	private UILabel labelCurrentToken;
	
	[SerializeField]
	private UIGrid gridItemList;
	
	[SerializeField]
	private GameObject prefListItemShopToken;

    private popupDelegate delClose;

    private string currentPurchaseItemProductID;
    private double currentPurchaseItemPrice;

    private bool isPurchasing = false;

	public PopupShopToken()
	{
	}

    public void Init(popupDelegate delClose)
    {
        this.delClose = delClose;

        UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
        NetworkManager.Instance.BuyItemDel = BuyItemDelegate;
        NetworkManager.Instance.GetItemShopDel = GetItemShopDelegate;
        NetworkManager.Instance.addTokenDel = AddTokenDelegate;

        UpdateCurrentToken();

		NetworkManager.Instance.GetProxy().GetItemShop(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, (byte)MT2.Instance.marketType, (byte)ShopType.ST_TOKEN);
    }

	private void UpdateCurrentToken()
	{
		labelCurrentToken.text = string.Format("x {0}", UserManager.Instance.userInfo.Token);
	}

    private void BuildItemList(List<ShopItem> items)
    {
        foreach (var val in items)
        {
            GameObject go = NGUITools.AddChild(gridItemList.gameObject, prefListItemShopToken);
            go.GetComponent<ListItemShopToken>().Init(val);
            UIEventListener.Get(go).onClick = OnClickListItemShop;
        }
        
        gridItemList.Reposition();
    }

    private void OnClickBtnDlgClose(GameObject go)
    {
        if( isPurchasing )
        {
            return;
        }

        execDelegate();

        if (delClose != null)
            delClose();

        PWManager.Instance.pwm.clearToppestPopup();
    }

    private void OnClickListItemShop(GameObject go)
    {
        if( isPurchasing )
        {
            return;
        }

        ShopItem shopItem = go.GetComponent<ListItemShopToken>().GetShopItem();

        string priceString = Regex.Replace(shopItem.price, "[^0-9.]", string.Empty);
        currentPurchaseItemPrice = double.Parse(priceString);
        currentPurchaseItemProductID = shopItem.productID;


        PWManager.Instance.pwm.ShowPopupNetworkNoReboot();

        if( IAPManager.Instance.RequestProduct( shopItem.productID, DelegateOnFinishedProductRequest ) )
        {
            isPurchasing = true;
        }
        else
        {
            PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810646));
        }
    }

    public void DelegateOnFinishedProductRequest(bool isSuccessed, string productID, string receipt, string error)
    {
        PWManager.Instance.pwm.HidePopupNetwork();

        if( isSuccessed )
        {
            NetworkManager.Instance.GetProxy().BuyItem(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, 
                (byte)MT2.Instance.marketType, productID, receipt);
        }
        else
        {
            isPurchasing = false;
            PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810646));
            PWManager.Instance.pwm.executePopupSequence();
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

	private bool BuyItemDelegate(HostID remote, RmiContext rmiContext, Int16 error, User user, Consume consume)
    {
        if (error == (Int16)errorType.ERROR_TYPE_NONE)
        {
            UserManager.Instance.userInfo = user;

            UpdateCurrentToken();

            DlgRoot.Instance.UpdatePlayerStatus();
            isPurchasing = false;
            
            if( MT2.Instance.specs.SDK_ADBRIX_001 )
            {
                #if !UNITY_EDITOR && UNITY_ANDROID
                AndroidJNI.AttachCurrentThread();
                AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject obj = cls.GetStatic<AndroidJavaObject>("currentActivity");
                obj.Call("sendIgawAdbrixBuy", new StringBuilder().AppendFormat("cashbuy{0}", consume.Count.ToString()).ToString());
                #endif
            }

            if( MT2.Instance.specs.SDK_PARTYTRACK_001 )
            {
            }

            if( MT2.Instance.specs.SDK_FOX_001 )
            {
                FoxPlugin.addParameter( "_sku", currentPurchaseItemProductID );
                FoxPlugin.addParameter( "_price", currentPurchaseItemPrice.ToString() );
                MT2.Instance.FOXSendLtv( MT2.FOXLtvType.BuyCashItem );
                
                FoxPlugin.sendEventPurchase( "item_purchase", null, null, null, currentPurchaseItemProductID, null, currentPurchaseItemPrice, 1, "JPY");
            }
            
            if( MT2.Instance.specs.SDK_UPSIGHT_001 )
            {
                MT2.Instance.UpsightTrackInAppPurchase( currentPurchaseItemProductID, 1, 0, currentPurchaseItemPrice, "the-order-id", "Google" );
            }

            if( MT2.Instance.specs.SDK_EEAF_001 )
            {
                EEAFManager.CPA( "4", ((int)currentPurchaseItemPrice).ToString() );
            }
        }
        else
        {
            isPurchasing = false;
        }

        return true;
    }

    private bool AddTokenDelegate(HostID remote, RmiContext rmiContext, Int16 error, int tokenCount)
    {
        if (error == (Int16)errorType.ERROR_TYPE_NONE)
        {
            UserManager.Instance.userInfo.Token += tokenCount;
            UpdateCurrentToken();

            DlgRoot.Instance.UpdatePlayerStatus();
        }
        else
        {
        }

        return true;
    }
}
