using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;
using static LabPlay;

// Jobs 33-39: gacha, the shop menu, potions for tokens, tokens for a paid purchase, the one-time offer, the sale
// event popup and coupons, played from the lab against the server stand-in.
public class ShopJobsTests
{
    [Fact]
    public void TokenGachaRevealsTheDrawnCoinAndChargesFiveTokens()
    {
        InLab(host =>
        {
            Tap("btnGacha");
            Assert.Equal("20", Label("labelCurrentToken"));
            Tap("buttonGachaToken", 1);
            Assert.NotNull(Top<PopupGachaAnimation>());
            Tap("boxCollider");
            int coin = host.Account(UserManager.Instance.accountID).Consumes.Values.Single(c => c.Type < ConsumeType.ItemDummy).ClassID;
            Assert.Equal(monsterDetailInfo.getMonsterName(coin), Label("labelObtain"));
            Tap("buttonConfirm");
            Assert.Equal("15", Label("labelCurrentToken"));
            Assert.Equal(15, Server(host).Token);
        }, (a, s) => a.User.Token = 20);
    }

    [Fact]
    public void ShopMenuOpensTheTokenAndPotionShops()
    {
        InLab(host =>
        {
            Tap("btnInventory");
            Tap("btnShop");
            Assert.Equal(Text(810192), Label("lblShopButtonBtntxt01"));
            Tap("btnItemToken");
            Assert.Equal(new[] { "Token x10", "Token x60" }, Top<PopupShopToken>().GetComponentsInChildren<ListItemShopToken>().Select(r => r.transform.Find("labelName").GetComponent<UILabel>().text));
            Tap("btnDlgClose");
            Tap("btnItemPotion");
            Assert.Equal(3, Top<PopupShopPotion>().GetComponentsInChildren<ListItemShopPotion>().Length);
            Tap("btnDlgClose");
            Assert.NotNull(Top<PopupShop>());
        });
    }

    [Fact]
    public void PotionShopBuysPotionsForTokens()
    {
        InLab(host =>
        {
            Tap("btnInventory");
            Tap("btnShop");
            Tap("btnItemPotion");
            Tap("ListItemShopPotion(Clone)");
            Assert.Equal(string.Format(Text(810328), 5, 3), Top<popupCommon>().txtMessage.text);
            Tap("btnYes");
            Assert.Equal("x 6", Label("labelCurrentPotion"));
            Assert.Equal(15, Server(host).Token);
            Assert.Equal(6, host.Account(UserManager.Instance.accountID).Consumes[150000].Count);
        }, (a, s) => a.User.Token = 20);
    }

    [Fact]
    public void TokensForMoneyAreRefusedUnpaidAndCreditedWhenPaid()
    {
        InLab(host =>
        {
            Tap("btnInventory");
            Tap("btnShop");
            Tap("btnItemToken");
            Tap("ListItemShopToken(Clone)");
            Assert.Equal(Text(810646), Top<popupCommon>().txtMessage.text);
            Assert.Equal(0, Server(host).Token);
            Tap("btnConfirm");
            GoogleIAB.PayForTests = true;
            try { Tap("ListItemShopToken(Clone)"); }
            finally { GoogleIAB.PayForTests = false; }
            Assert.Equal(10, Server(host).Token);
            Assert.Equal("x 10", Label("labelCurrentToken"));
            Assert.Contains(EEAFManager.Calls, c => c.StartsWith("CPA,4,"));  // the purchase told to the analytics
        });
    }

    [Fact]
    public void OneTimeOfferIsRefusedUnpaidAndCreditedWhenPaid()
    {
        InLab(host =>
        {
            Assert.StartsWith("00:59:", Label("labelRemainTime"));
            Tap("buttonPurchase");
            Assert.Equal(TextTableManager.Instance.getText(TextType.ERROR_PURCHASE_ITEM), Top<popupCommon>().txtMessage.text);
            Assert.Equal(0, Server(host).Token);
            Tap("btnConfirm");
            GoogleIAB.PayForTests = true;
            try { Tap("buttonPurchase"); }
            finally { GoogleIAB.PayForTests = false; }
            Assert.Equal(65, Server(host).Token);
            Assert.Equal(65, UserManager.Instance.userInfo.Token);
            Assert.Empty(PWManager.Instance.pwm.popupSequenceList);
        }, (a, s) =>
        {
            s.OneTimeItem = s.Shop[4];
            s.OneTimeItemEnds = DateTime.Now.AddHours(1);
        });
    }

    [Fact]
    public void SalePopupOpensAndCloses()
    {
        InLab(host =>
        {
            // No screen opens it in the game's code: opened here as its opener would.
            PWManager.Instance.pwm.AddpopupSales();
            PWManager.Instance.pwm.executePopupSequence();
            Player.Wait(0.5);
            Tap("buttonNextCheck");
            Assert.NotNull(Top<PopupSales>());
            Tap("buttonClose");
            Assert.Empty(PWManager.Instance.pwm.popupSequenceList);
        });
    }

    [Fact]
    public void CouponGivesItsRewardOnce()
    {
        InLab(host =>
        {
            Tap("btnInventory");
            Tap("btnCoupon");
            Assert.Equal("", Player.Run("type inputCoupon SPRING"));
            Tap("btnOK");
            Assert.Equal(string.Format(Text(810422), Text(ItemTableManager.Instance.itemInfoDict[150000].ItemNameID), 5), Top<popupCommon>().txtMessage.text);
            Assert.Equal(8, host.Account(UserManager.Instance.accountID).Consumes[150000].Count);
            Tap("btnConfirm");
            Tap("btnCoupon");
            Assert.Equal("", Player.Run("type inputCoupon SPRING"));
            Tap("btnOK");
            Assert.Equal(Text(810725), Top<popupCommon>().txtMessage.text);
            Assert.Equal(8, host.Account(UserManager.Instance.accountID).Consumes[150000].Count);
        }, (a, s) => s.Coupons["SPRING"] = new Consume { ClassID = 150000, Count = 5 });
    }
}
