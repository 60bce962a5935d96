/*
 * Plays into the lab scene through LabPlay.InLab, which starts the servers, lets each test's
 * prepare callback shape the account, and reaches the lab the way a player would. Each test then
 * taps screen objects by name and checks labels, the top of the popup queue, and the account the
 * server holds through Server(host), so client and server are checked together. Some tests push
 * events from the host, such as alerts, short messages and operator commands, and then wait for
 * the client to show them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;
using static LabPlay;

// Jobs 8-10, 22-23, 61-64, 71 and 78: the FieldLabTower scene, reached as a player reaches it (patch, title, Kakao
// login, loading) against the server stand-in.
public class FieldLabTowerTests
{
    [Fact]
    public void GemTapSpendsEnergyCountsTheGemAndAtZeroOffersARefill()
    {
        InLab(host =>
        {
            Tap("btnLabToField");
            // The longer wait lets the gem tap finish before the count is read. The count is only
            // bounded to 1 to 3, and the server's gem total must equal whatever the label shows.
            Tap("btnFireGem", 2.5);
            int gems = int.Parse(Label("lblFireGemCnt"));
            Assert.InRange(gems, 1, 3);
            Assert.Equal(" 20 / 21 ", Label("lblEnergy"));
            Assert.Equal(gems, Server(host).FireGem);
            Assert.Equal(20, Server(host).Energy);

            // Energy is zeroed on the client only, so the next gem tap ends on the refill offer as
            // the top popup.
            PWManager.Instance.pwm.FieldMainScript().Energy = 0;
            Tap("btnEarthGem");
            Assert.Equal(Text(810005), Top<popupCommon>().txtMessage.text);
        });
    }

    [Fact]
    public void EnergyRechargesOverTimeAndRefillsForTokens()
    {
        InLab(host =>
        {
            // One recharge period has almost run out on both sides.
            DateTime last = DateTime.Now.AddSeconds(-179);
            // Server and client get the same energy and LastTime, so the nearly finished period
            // completes during the tap's 3-second wait and raises 5 to 6 on both sides.
            host.Change(s => { Server(host).Energy = 5; Server(host).LastTime = last; });
            UserManager.Instance.userInfo.Energy = 5;
            UserManager.Instance.userInfo.LastTime = last;
            // Init is called again after the change so the field screen works from the new energy
            // and time.
            PWManager.Instance.pwm.FieldMainScript().Init();
            Tap("btnLabToField", 3);
            Assert.Equal(" 6 / 21 ", Label("lblEnergy"));

            Tap("btnEnergyPanel");
            Assert.Equal(Text(810003), Top<popupCommon>().txtMessage.text);
            // Confirming the refill fills energy to the maximum of 21 and spends all 10 tokens the
            // prepare callback gave.
            Tap("btnYes");
            Assert.Equal(" 21 / 21 ", Label("lblEnergy"));
            Assert.Equal(0, Server(host).Token);

            PWManager.Instance.pwm.FieldMainScript().Energy = 20;
            // btnConfirm dismisses the popup left from the first refill. The second attempt, with
            // energy set to 20, then ends on a different message.
            Tap("btnConfirm");
            Tap("btnEnergyPanel");
            Tap("btnYes");
            Assert.Equal(Text(810004), Top<popupCommon>().txtMessage.text);
        }, (a, s) => a.User.Token = 10);
    }

    [Fact]
    public void LabShowsThePartyAndMovesToFieldAndTowerAndBack()
    {
        InLab(host =>
        {
            // The count reads 2 of 20 for the two monsters prepare adds. Slot 0 shows the first
            // one added, and the empty slot 2 shows a blank name.
            Assert.Equal("2/20", Label("lblMonsterCount"));
            Assert.Equal(monsterDetailInfo.getMonsterName(10003), Label("MonsterSlot0/lblName"));
            Assert.Equal("", Label("MonsterSlot2/lblName"));

            Tap("btnLabToTower");
            Assert.Null(GameObject.Find("LabPanel"));
            // The tower shown is MT2.uiLastTower, which InLab sets to 1000 before each run.
            Assert.Equal(Text(TowerInfoManager.Instance.towerDict[MT2.Instance.uiLastTower]), Label("labelTowerName"));
            floorBtn[] floors = PWManager.Instance.pwm.TowerMainScript().towerFloorGrid.GetComponent<towerFloorGrid>().floorBtns;
            Assert.False(floors[0].transform.Find("spriteLock").gameObject.activeSelf);  // the first floor is open,
            Assert.True(floors[1].transform.Find("spriteLock").gameObject.activeSelf);   // the next shows its lock
            Tap("btnTowerToLab");
            Assert.Null(GameObject.Find("towerMain"));
            Tap("btnLabToField");
            Assert.Null(GameObject.Find("LabPanel"));
            // Going back to the lab from the field gets a one-second wait before the checks that
            // the lab panel is back and the field screen is gone.
            Tap("btnLab", 1);
            Assert.NotNull(GameObject.Find("LabPanel"));
            Assert.Null(GameObject.Find("fieldMain"));
        }, (a, s) =>
        {
            foreach (int classID in new[] { 10003, 10001 })
            {
                Monster m = s.NewMonster(classID);
                // Positions follow the dictionary count, so the two monsters take the next two
                // positions after any monsters the account already holds.
                m.Position = (byte)(a.Monsters.Count + 1);
                a.Monsters.Add(m.MonsterIDX, m);
            }
        });
    }

    [Fact]
    public void TowerListsFloorsSwitchesTowersAndRechargesBattlePoints()
    {
        InLab(host =>
        {
            Tap("btnLabToTower");
            Assert.Equal(20, PWManager.Instance.pwm.TowerMainScript().towerFloorGrid.GetComponent<towerFloorGrid>().floorBtns.Length);
            Tap("btnTowerSelect");
            // The tower is chosen by tapping its button in the selection list, whose object name
            // is the tower id.
            Tap("1001");
            Assert.Equal(1001, PWManager.Instance.pwm.TowerMainScript().currentTowerID);
            Assert.Equal(5, PWManager.Instance.pwm.TowerMainScript().towerFloorGrid.GetComponent<towerFloorGrid>().floorBtns.Length);
            Assert.Matches(@"^ 0\d:\d\d $", Label("txtBattlePointRegenTime"));  // the countdown to the next BP

            Tap("btnBPPanel");
            Tap("2");  // the 10 BP potion
            Tap("btnYes");
            // The starting 2 BP plus the potion's 10 gives 12 on the server.
            Assert.Equal(12, Server(host).Bp);
            Assert.Equal(3, GameObject.Find("uiGridListBPButtons").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
            // Charging the rest takes BP from 12 to the maximum of 20 and costs 10 of the 20
            // tokens prepare set.
            Tap("buttonChargeEntireBP");
            Tap("btnYes");
            Assert.Equal("20/20", Label("txtBattlePoint"));
            Assert.Equal(10, Server(host).Token);
        }, (a, s) =>
        {
            a.User.Token = 20;
            a.User.Bp = 2;
            a.User.MaxBp = 20;
            a.SetProp(1000, -1);
            s.Give(a, 150003, 1);
        });
    }

    [Fact]
    public void StartPopupsQueueAndCloseInOrder()
    {
        InLab(host =>
        {
            // Five popups are queued at start. Each close must bring the next expected one to the
            // top, in this order.
            Assert.Equal(5, PWManager.Instance.pwm.popupSequenceList.Count);
            Assert.NotNull(Top<popupNoticeNew>());
            Tap("btnOK");
            Assert.NotNull(Top<popupLoginBonus>());
            Tap("btnConfirm");
            Assert.NotNull(Top<popupHistoryFriend>());
            // The label shows the 20 friend points that prepare set as earned while away.
            Assert.Equal("+20", Label("lblFriendPoint"));
            Tap("btnConfirm");
            Assert.NotNull(Top<popupFeverTime>());
            Tap("btnConfirm");
            Assert.NotNull(Top<PopupOneTimeItem>());
            // The one-time item offer takes two taps to clear: remind later, then a confirm.
            Tap("buttonRemindLater");
            Tap("btnConfirm");
            Assert.Empty(PWManager.Instance.pwm.popupSequenceList);
            Tap("btnInventory");
            Tap("btnNotice");  // a Kakao player: no web notice, it has an image only for Japan and USA
            // Opening the notice from the inventory must add no PopupNotice to the queue.
            Assert.DoesNotContain(PWManager.Instance.pwm.popupSequenceList, p => p.GetComponent<PopupNotice>() != null);
        }, (a, s) =>
        {
            a.FpWhileAway = 20;
            a.User.Lv = 5;  // fever time from level 5
            s.Notice = "Server notice";
            s.OnTimeEvent = new Consume { ClassID = 150000, Count = 1, Type = 50 };
            s.OneTimeItem = s.Shop[3];
            s.OneTimeItemEnds = DateTime.Now.AddHours(1);
        });
    }

    [Fact]
    public void BannersRotateAndATapDoesTheBannersAction()
    {
        InLab(host =>
        {
            GameObject adView = GameObject.Find("AdView");
            // There is one BannerList for each banner prepare added; both are open from an hour
            // before now to an hour after.
            Assert.Equal(2, adView.GetComponentsInChildren<BannerList>().Length);
            Player.Wait(10.5);
            // After 10.5 seconds the banner strip has moved to x -300.
            Assert.Equal(-300f, adView.transform.localPosition.x);
            Tap("BannerList(Clone)");
            // The tap opens the link given in the banner's gachaImage field, which EngineHost
            // records in OpenedUrls.
            Assert.Contains("http://127.0.0.1/event", EngineHost.OpenedUrls);
        }, (a, s) =>
        {
            foreach (string link in new[] { "http://127.0.0.1/event", "http://127.0.0.1/other" })
                s.Banners.Add(new BannerInfo { bannerImage = "1", gachaImage = link, bannerType = 2, openTime = DateTime.Now.AddHours(-1).Ticks, endTime = DateTime.Now.AddHours(1).Ticks });
        });
    }

    [Fact]
    public void LockedRaidShowsTheLockUntilTheFirstTowerIsCleared()
    {
        InLab(host =>
        {
            // Before the property change the raid button shows its lock sprite, and a tap brings
            // up only the lock popup.
            Assert.True(GameObject.Find("spriteLockRaid").GetComponent<UISprite>().enabled);
            Tap("btnRaid");
            Assert.Equal(Text(810519), Top<PopupLock>().transform.Find("labelText").GetComponent<UILabel>().text);
            Tap("buttonConfirm");

            // The battle result's tower clear, as popupBattleMonster applies it.
            UserManager.Instance.SetProperty(new Property { PropertyID = 1000, Value = -1 });
            // SetRaidButtonLock is called directly to refresh the button after the property
            // change; after that the sprite is hidden and a tap opens the raid list.
            Lab.SetRaidButtonLock();
            Assert.False(GameObject.Find("spriteLockRaid").GetComponent<UISprite>().enabled);
            Tap("btnRaid");
            Assert.NotNull(Top<PopupRaidList>());
        });
    }

    [Fact]
    public void AnOperatorsPushedMessageRunsInTheTicker()
    {
        InLab(host =>
        {
            // The host command reports how many online players received the message; this single
            // client is the one online.
            Assert.Equal("message sent to 1 player(s) online", host.Command("push message Maintenance at six"));
            // Half a second lets the pushed message reach the client and appear in the ticker
            // label.
            Player.Wait(0.5);
            Assert.Equal("Maintenance at six", Label("lblShortMessage"));
        });
    }

    [Fact]
    public void ServerPushLightsItsNewMarkAndAShortMessageRunsInTheTicker()
    {
        InLab(host =>
        {
            Assert.False(GameObject.Find("spriteNewGift").GetComponent<UISprite>().enabled);
            // Both pushes go to the logged-in account. The short message's two strings are put
            // into the ticker text checked below.
            host.Alert(UserManager.Instance.accountID, Alert.Present, 7);
            host.ShortMessage(UserManager.Instance.accountID, 920, "Mina", "Bone Dragon");
            Player.Wait(0.5);
            Assert.True(GameObject.Find("spriteNewGift").GetComponent<UISprite>().enabled);
            Assert.Equal("Mina defeated the raid boss Bone Dragon!", Label("lblShortMessage"));
        });
    }

    [Fact]
    public void LabMusicPlaysAndTheOptionMutesItForTheNextStart()
    {
        InLab(host =>
        {
            // The music's AudioSource is a child of SoundManager and is playing the first BGM clip
            // in the lab.
            AudioSource bgm = SoundManager.Instance.transform.Find("audioSourceBGM").GetComponent<AudioSource>();
            Assert.True(bgm.isPlaying);
            Assert.Equal("audioClipsBGM1", bgm.clip.name);
            Tap("btnInventory");
            Tap("btnOption");
            // Switching background music off stops playback at once and changes the button's
            // sprite.
            Tap("btnBackgroundNotiOff");
            Assert.False(bgm.isPlaying);
            Assert.Contains("btnBackgroundNotiOff sprite=button_play", Player.Run("show PopupOption(Clone)"));  // the switch shows its new side
            // ToLab starts again from the patch scene with the same data folder, so the mute holds
            // only if it was saved there.
            ToLab();  // the next start keeps the mute
            Assert.True(SoundManager.Instance.isMuteBGM);
        });
    }

    [Fact]
    public void BackKeyAsksTheActivityForItsExitPopup()
    {
        InLab(host =>
        {
            // Escape acts as the Android back key. The check is that the activity was called with
            // the exit popup string MT2 builds.
            Player.Run("key Escape");
            Player.Wait(0.1);
            Assert.Contains("setPopupExit(" + MT2.Instance.makeInfoYDExitPopupString() + ")", AndroidJavaObject.Calls);
        });
    }
}
