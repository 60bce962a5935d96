/*
 * Plays the shop flows from the UI, each test handing InLab a body that taps screens and a setup
 * that seeds the account or world first, two of them passing ShippedWorld as well. Every result is
 * checked on both sides: on screen through Label and Top, and on the server through host.Account
 * and Server(host). Paid purchases set GoogleIAB.PayForTests only around the purchase tap and
 * reset it in finally, so a throwing tap cannot leave later taps paid. EEAFManager.Calls and
 * GoogleIAB.Calls are read afterwards as a record of the outgoing calls.
 */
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
            // 20 is the token count given by this test's setup.
            Assert.Equal("20", Label("labelCurrentToken"));
            Tap("buttonGachaToken", 1);
            Assert.NotNull(Top<PopupGachaAnimation>());
            Tap("boxCollider");
            // The draw adds one consume whose type is below ConsumeType.ItemDummy, the drawn coin;
            // Single fails if the draw added none or several.
            int coin = host.Account(UserManager.Instance.accountID).Consumes.Values.Single(c => c.Type < ConsumeType.ItemDummy).ClassID;
            Assert.Equal(monsterDetailInfo.getMonsterName(coin), Label("labelObtain"));
            Tap("buttonConfirm");
            // 20 tokens minus the 5-token draw gives 15, on the label and on the server alike.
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
            // Exactly these two product rows, in this order; the first is the one the purchase
            // test later taps.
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
            // The confirm prompt is text 810328 formatted with 5 and 3.
            Assert.Equal(string.Format(Text(810328), 5, 3), Top<popupCommon>().txtMessage.text);
            Tap("btnYes");
            // After Yes, tokens drop from 20 to 15 and the account's item 150000 count reads 6 on
            // screen and on the server.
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
            // Without payment the purchase ends in text 810646 and no tokens are credited.
            Assert.Equal(Text(810646), Top<popupCommon>().txtMessage.text);
            Assert.Equal(0, Server(host).Token);
            Tap("btnConfirm");
            // Reset in finally so a failing tap cannot leave the flag on for later tests that
            // share the static.
            GoogleIAB.PayForTests = true;
            try { Tap("ListItemShopToken(Clone)"); }
            finally { GoogleIAB.PayForTests = false; }
            // The first token row credits 10 once paid, shown on the inventory label as well.
            Assert.Equal(10, Server(host).Token);
            Assert.Equal("x 10", Label("labelCurrentToken"));
            Assert.Contains(EEAFManager.Calls, c => c.StartsWith("CPA,4,"));  // the purchase told to the analytics
            Assert.Contains(GoogleIAB.Calls, c => c.StartsWith("purchaseProduct,"));  // and asked of Google Play
        });
    }

    [Fact]
    public void OneTimeOfferIsRefusedUnpaidAndCreditedWhenPaid()
    {
        InLab(host =>
        {
            // With ShippedWorld the shipped notice and on-time event open first and must be
            // dismissed before the offer is reachable.
            Tap("btnOK");       // the shipped world's notice
            Tap("btnConfirm");  // and its on-time event
            // The setup ends the offer one hour ahead; a few seconds have passed by now, so the
            // countdown starts with 00:59.
            Assert.StartsWith("00:59:", Label("labelRemainTime"));
            Tap("buttonPurchase");
            Assert.Equal(TextTableManager.Instance.getText(TextType.ERROR_PURCHASE_ITEM), Top<popupCommon>().txtMessage.text);
            Assert.Equal(0, Server(host).Token);
            Tap("btnConfirm");
            GoogleIAB.PayForTests = true;
            try { Tap("buttonPurchase"); }
            finally { GoogleIAB.PayForTests = false; }
            // Paid, the offer credits 40 tokens to both the server account and the client's
            // userInfo, and no popup is left queued.
            Assert.Equal(40, Server(host).Token);
            Assert.Equal(40, UserManager.Instance.userInfo.Token);
            Assert.Empty(PWManager.Instance.pwm.popupSequenceList);
        }, (a, s) => s.OneTimeItemEnds = DateTime.Now.AddHours(1), ShippedWorld);
    }

    [Fact]
    public void ShopEventButtonOpensTheSalePopupWhoseTokenButtonDraws()
    {
        InLab(host =>
        {
            Tap("btnInventory");
            Tap("btnShop");
            Tap("btnItemEvent");
            // 20 tokens and 300 friendship points are the values seeded by this test's setup.
            Assert.Equal("20", Label("labelCurrentToken"));
            Assert.Equal("300", Label("labelCurrentFriendshipPoint"));
            // The required-token label shows GlobalConst.GACHA_TOKEN_PRICE, which is taken from 20
            // to give the 15 asserted below.
            Assert.Equal(GlobalConst.GACHA_TOKEN_PRICE.ToString(), Label("labelReqToken"));
            Assert.Equal(Text(810499), Label("lblCashGachaBtn"));
            Tap("buttonGachaToken", 1);
            // As in the token gacha test, the drawn coin is the one consume below ItemDummy.
            int coin = host.Account(UserManager.Instance.accountID).Consumes.Values.Single(c => c.Type < ConsumeType.ItemDummy).ClassID;
            Assert.Equal(monsterDetailInfo.getMonsterName(coin), Label("labelObtain"));
            Assert.Equal(15, Server(host).Token);
            Tap("buttonConfirm");
            Assert.Equal("15", Label("labelCurrentToken"));
            Tap("buttonClose");
            // Closing the sale popup returns to the shop popup underneath.
            Assert.NotNull(Top<PopupShop>());
        }, (a, s) => { a.User.Token = 20; a.User.FP = 300; });
    }

    [Fact]
    public void CouponGivesItsRewardOnce()
    {
        InLab(host =>
        {
            Tap("btnInventory");
            Tap("btnCoupon");
            // The type command is expected to return an empty string when it succeeds.
            Assert.Equal("", Player.Run("type inputCoupon WELCOME"));
            Tap("btnOK");
            // First use: text 810422 names item 150000 and the amount 5.
            Assert.Equal(string.Format(Text(810422), Text(ItemTableManager.Instance.itemInfoDict[150000].ItemNameID), 5), Top<popupCommon>().txtMessage.text);
            Tap("btnConfirm");
            Tap("btnCoupon");
            Assert.Equal("", Player.Run("type inputCoupon WELCOME"));
            Tap("btnOK");
            // Second use of the same code is refused with text 810725.
            Assert.Equal(Text(810725), Top<popupCommon>().txtMessage.text);
            Tap("btnConfirm");
            Tap("PopupCouponInput(Clone)/btnDlgClose");
            Tap("btnDlgClose");
            // The reward is not applied on redemption but waits in the gift box, where one entry
            // is opened.
            Tap("btnGiftBox", 1);  // the reward waits in the gift box, once
            Tap("ListGiftList(Clone)", 1);
            // The count includes a single coupon reward, since the second redemption added
            // nothing.
            Assert.Equal(8, host.Account(UserManager.Instance.accountID).Consumes[150000].Count);
        }, (a, s) => { s.Notice = ""; s.OnTimeEvent = null; s.OneTimeItem = null; }, ShippedWorld);  // the shipped coupon, no start popups
    }
}
