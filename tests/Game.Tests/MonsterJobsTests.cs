/*
 * Opens the monster screens from the lab and checks each result both on the server account (Mine)
 * and in the client's UserManager. The screens covered are slot details, the coin box, summon,
 * reborn, revival, slot purchase, training, mix, evolution, team and deck selection, and release,
 * plus state saved across a restart. Setups create monsters with Give and coins or items with
 * s.Give. Box and TapBox find list cells among the components under the dialog root. ScrollToItems
 * drags the coin box to its last page so that material cells become tappable.
 */
using System;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;
using static LabPlay;

// Jobs 11-21: the monster screens, opened from the lab as a player opens them, against the server stand-in.
public class MonsterJobsTests
{
    // Gives the account monsters of these classes, the first ones in the main party.
    static Monster[] Give(Account a, State s, int party, params int[] classIDs) => classIDs.Select((id, i) =>
    {
        // Each class id becomes a new server monster added to the account, in the order given, so
        // [0] is the first class.
        Monster m = s.NewMonster(id);
        // Only the first party monsters get Position 1, 2, …; the rest keep the default.
        if (i < party) { m.Position = (byte)(i + 1); }
        a.Monsters.Add(m.MonsterIDX, m);
        return m;
    }).ToArray();

    /// <summary>
    /// The server account behind the client's logged-in account id.
    /// </summary>
    static Account Mine(ServerHost host) => host.Account(UserManager.Instance.accountID);

    [Fact]
    public void SlotTapShowsTheMonstersDetails()
    {
        InLab(host =>
        {
            Tap("MonsterSlot0");
            Monster m = UserManager.Instance.monInfo.Values.Single();
            Assert.Equal(monsterDetailInfo.getMonsterName(10003), Label("monsterName"));
            Assert.Equal(UserManager.Instance.getUserPartyMonsterHPOnly(m).ToString(), Label("textHP"));
            Tap("SkillBtns0 1", 0.2);  // a look during the hold
            Assert.Equal(Text(SkillTableManager.Instance[m.Skill1].NameID), Label("txtSkillName"));
            Assert.Null(GameObject.Find("lblRecovery"));  // a healthy monster
        }, (a, s) => Give(a, s, 1, 10003));
    }

    /// <summary>
    /// First throws when no component of type T under the dialog root matches, which fails the
    /// test.
    /// </summary>
    static T Box<T>(Func<T, bool> which) where T : Component => PWManager.Instance.pwm.PanelDlgRoot.GetComponentsInChildren<T>().First(which);

    // A tap on a box of a list (held that long: a long press): the list's own collider takes it and finds the box by a raycast.
    static void TapBox<T>(Func<T, bool> which, int holdSeconds = 0) where T : Component => Tap(Box(which).gameObject, 0.5, holdSeconds);

    // A finger drags the box's list up to the materials' page (the last).
    static void ScrollToItems()
    {
        // The drag distance is the first item bundle's page index times the bundle height; with
        // the item bundle at index 5, as MonsterRulesTests shows, that is five heights. The run
        // must return an empty string.
        Assert.Equal("", Player.Run("drag prefabCoinBoxBundle(Clone) 0 " + Box<ItemBoxBundleNew>(b => true).currentCoinBoxPage * Top<PopupMonsterCoinBox>().bundleHeight));
        Player.Wait(0.5);
    }

    [Fact]
    public void CoinBoxShowsCoinsAndItemsAndTheirInfo()
    {
        InLab(host =>
        {
            Tap("btnSummon", 1);
            Assert.Equal(Text(810153), Label("lblTitle"));
            // Exactly one coin button may show its new mark.
            Assert.Single(PWManager.Instance.pwm.PanelDlgRoot.GetComponentsInChildren<CoinBoxButton>(), b => b.spriteNew.gameObject.activeSelf);
            // A class collected and never evolved lights its Normal mark alone.
            Transform cell = Box<CoinBoxButton>(b => b.monsterCoinID == 10005).transform;
            Assert.True(cell.Find("spritesActivated0").gameObject.activeSelf);
            Assert.False(cell.Find("spritesActivated1").gameObject.activeSelf);
            TapBox<CoinBoxButton>(b => b.monsterCoinID == 10005, 1);
            Assert.Equal("3", Label("lblCoinCount"));
            // The ?. with ?? false counts a missing summon button as hidden.
            Assert.False(GameObject.Find("btnMonSummon")?.activeSelf ?? false);
            Tap("btnPopupClose");
            ScrollToItems();
            TapBox<ItemBoxButton>(b => b.itemID == 70001);
            Assert.NotNull(Top<popupItemSummon>());
            Assert.Equal(Text(MaterialManager.Instance[70001].NameID), Label("txt_Name"));
            Tap("btnPopupClose");
            TapBox<ItemBoxButton>(b => b.itemID == 70001, 1);
            Assert.NotNull(Top<popupItemSummon>());  // the long press's, within the hold
        }, (a, s) => { s.Give(a, 10005, 3); s.Give(a, 70001, 4); });
    }

    [Fact]
    public void CoinSummonsAMonsterForItsGems()
    {
        InLab(host =>
        {
            Tap("btnSummon", 1);
            TapBox<CoinBoxButton>(b => b.monsterCoinID == 10003);
            // The two coins from the setup are listed; after summoning, the server keeps 1 and the
            // client holds both monsters.
            Assert.Equal("2", Label("lblCoinCount"));
            Tap("btnMonSummon");
            Assert.NotNull(Top<popupMonsterSummonSuccess>());
            Assert.Equal(monsterDetailInfo.getMonsterName(10003), Label("lblMonName"));
            Assert.Equal(1, Mine(host).Monsters.Values.Single(m => m.ClassID == 10003).Slot);  // summoned after the one held
            Assert.Equal(1, Mine(host).Count(10003));
            Assert.Equal(2, UserManager.Instance.monInfo.Count);
        }, (a, s) =>
        {
            Give(a, s, 0, 10000);
            s.Give(a, 10003, 2);
            a.User.FireGem = a.User.EarthGem = a.User.AirGem = a.User.WaterGem = a.User.SoulGem = 500;
        });
    }

    [Fact]
    public void RebornAtMasterAndMaxLevelCostsTokens()
    {
        InLab(host =>
        {
            Tap("MonsterSlot0");
            Tap("btnReborn");
            Tap("btnYes", 3);
            // Rebirth sets Reborn to 1 on both sides, takes the 10 tokens down to 7 and turns the
            // name outline gold.
            Assert.Equal(1, Mine(host).Monsters.Values.Single().Reborn);
            Assert.Equal(7, Server(host).Token);
            Assert.Equal(1, UserManager.Instance.monInfo.Values.Single().Reborn);
            Assert.Equal("name_blank_gold", GameObject.Find("spriteMonsterNameOutLine").GetComponent<UISprite>().spriteName);
        }, (a, s) =>
        {
            Monster m = Give(a, s, 1, 10006)[0];
            m.Evolution = 2;
            // Level is set from MaxLevel only after Recalc, following the change to Evolution.
            s.Recalc(m);
            m.Level = m.MaxLevel;
            a.User.Token = 10;
        });
    }

    [Fact]
    public void RecoveringMonsterRevivesForTenTokens()
    {
        InLab(host =>
        {
            Player.Wait(1);  // the lab's first count-down tick
            Tap("MonsterSlot0");
            Assert.Equal(Text(810529), Label("lblRecovery"));
            Tap("btnRevival");
            Assert.Equal(string.Format(Text(810455), 10), Top<popupCommon>().txtMessage.text);
            Tap("btnYes");
            Assert.Equal(5, Server(host).Token);
            // Revival costs the 10 tokens named in the prompt (15 down to 5), moves RegenDate to
            // now or earlier and clears the client's RegenTime.
            Assert.True(Mine(host).Monsters.Values.Single().RegenDate <= DateTime.Now);
            Assert.Equal(0, UserManager.Instance.monInfo.Values.Single().RegenTime);
        }, (a, s) =>
        {
            Give(a, s, 1, 10003)[0].RegenDate = DateTime.Now.AddMinutes(30);
            a.User.Token = 15;
        });
    }

    [Fact]
    public void ShopUnlocksAMonsterSlotForTokens()
    {
        InLab(host =>
        {
            Tap("btnInventory");
            Tap("btnShop");
            Tap("btnMonsterSlotExpend");
            // The prompt is formatted with 21, the slot count the server holds afterwards; the
            // tokens go from 12 to 2.
            Assert.Equal(string.Format(Text(810014), 21), Top<popupCommon>().txtMessage.text);
            Tap("btnYes");
            Assert.Equal(Text(810052), Top<popupCommon>().txtMessage.text);
            Assert.Equal(21, Server(host).Slot);
            Assert.Equal(2, Server(host).Token);
            Assert.Equal(21, UserManager.Instance.userInfo.Slot);
        }, (a, s) => a.User.Token = 12);
    }

    [Fact]
    public void TrainingWithAMaterialRaisesTheLevel()
    {
        InLab(host =>
        {
            Tap("MonsterSlot0");
            Tap("btnTraining", 1);
            TapBox<CoinBoxButton>(b => b.monsterCoinID == 10004);
            // The second tap selects the second coin of the same class.
            TapBox<CoinBoxButton>(b => b.monsterCoinID == 10004);
            ScrollToItems();
            TapBox<ItemBoxButton>(b => b.itemID == 70002);
            // Two coins of SAEXP 240.5 and 400: 881, +50 % by the running server event, rounded down once.
            Assert.Equal(string.Format(Text(810258), 1321), Label("txtTrainigExp"));
            // 881 × 1.5 = 1321.5, kept as 1321, which is also the monster's Exp after training.
            Tap("btnCarryOut");
            Tap("BtnYes", 3);
            Assert.NotNull(Top<popupMonsterTrainingSuccess>());
            Monster m = Mine(host).Monsters.Values.Single();
            Assert.True(m.Level > 1);
            Assert.Equal(1321, m.Exp);
            // The one material given is used up.
            Assert.Equal(0, Mine(host).Count(70002));
            Assert.Equal(m.Level, UserManager.Instance.monInfo[m.MonsterIDX].Level);
        }, (a, s) =>
        {
            Give(a, s, 1, 10003);
            s.Give(a, 10004, 2);
            s.Give(a, 70002, 1);
            // An endTime of DateTime.MaxValue ticks keeps the event running whatever the clock.
            s.ServerEvents.Add(new ServerEventData { serverEventType = 2, percentIncrease = 50, endTime = DateTime.MaxValue.Ticks });
            a.User.FireGem = a.User.EarthGem = a.User.AirGem = a.User.WaterGem = a.User.SoulGem = 500;
        });
    }

    [Fact]
    public void RecipeMixesTwoCoinsIntoANewCoin()
    {
        InLab(host =>
        {
            Tap("btnMix", 1);
            Assert.Equal(monsterDetailInfo.getMonsterName(30000), Label("recipeBtn(Clone)/lblMonName"));
            Tap("recipeBtn(Clone)");
            // The recipe for 30000 is built from the three holdings given; mixing leaves one 30000
            // coin and no 10005 coin on both sides.
            Assert.Equal("1", Label("lblMaterialCount2"));
            Tap("btnMix");
            Assert.NotNull(Top<popupObtainMonsterCoin>());
            Assert.Equal(1, Mine(host).Count(30000));
            Assert.Equal(0, Mine(host).Count(10005));
            Assert.Equal(1, UserManager.Instance.coins[30000].Count);
        }, (a, s) =>
        {
            a.SetProp(1001, -1);
            foreach (int id in new[] { 60001, 10003, 10005 }) s.Give(a, id, 1);
        });
    }

    [Fact]
    public void EvolutionToElderTakesItsMaterialAndGems()
    {
        InLab(host =>
        {
            Tap("MonsterSlot0");
            Tap("btnEvolution");
            Assert.Equal(monsterDetailInfo.getEvolutionString(1), Label("lblEvolutionAfter"));
            Tap("btnCarryOut");
            Tap("BtnYes", 3);
            Assert.NotNull(Top<popupMonsterReinforcementSuccess>());
            // Evolving to stage 1 uses the 70101 material and takes the earth gems from 500 down
            // to 495.
            Assert.Equal(1, Mine(host).Monsters.Values.Single().Evolution);
            Assert.Equal(0, Mine(host).Count(70101));
            Assert.Equal(495, Server(host).EarthGem);
            Assert.Equal(1, UserManager.Instance.monInfo.Values.Single().Evolution);
        }, (a, s) =>
        {
            Give(a, s, 1, 10003);
            s.Give(a, 70101, 1);
            a.User.FireGem = a.User.EarthGem = a.User.AirGem = a.User.WaterGem = a.User.SoulGem = 500;
        });
    }

    [Fact]
    public void TeamSelectSetsTheDeckAndShowsTheFormationBonus()
    {
        InLab(host =>
        {
            Tap("MonsterSlot1", 1);
            var select = Top<PopupMonsterSelect>();
            foreach (int classID in new[] { 10001, 10002 }) TapBox<BtnMonBox>(b => b.btnMonInfo?.ClassID == classID);
            Assert.Contains(Text(870003), select.txtFormationInfo.text);
            Tap("btnNext", 1);
            // Sorted by deck key, the deck holds the party's 10000 followed by the two tapped
            // classes.
            Assert.Equal(new[] { 10000, 10001, 10002 }, Mine(host).Decks[Server(host).Deck].OrderBy(p => p.Key).Select(p => Mine(host).Monsters[p.Value].ClassID));
            Assert.Equal(monsterDetailInfo.getMonsterName(10002), Label("MonsterSlot2/lblName"));
        }, (a, s) => Give(a, s, 1, 10000, 10001, 10002));
    }

    [Fact]
    public void ASavedPlayerLogsInAfterAServerRestartToTheirMonstersAndTeam()
    {
        // A fresh temp state file per run. The second InLab has no setup and must find the first
        // run's three monsters and deck in it; the file is deleted in finally even if an assert
        // fails.
        var options = new Options { StateFile = Path.Combine(Path.GetTempPath(), "world-" + Guid.NewGuid() + ".json") };
        try
        {
            InLab(host =>
            {
                Tap("MonsterSlot1", 1);
                TapBox<BtnMonBox>(b => b.btnMonInfo?.ClassID == 10001);
                Tap("btnNext", 1);
            }, (a, s) => Give(a, s, 1, 10000, 10001, 10002), options);
            InLab(host =>
            {
                Assert.Equal(3, UserManager.Instance.monInfo.Count);
                Assert.Equal(monsterDetailInfo.getMonsterName(10001), Label("MonsterSlot1/lblName"));
            }, null, options);
        }
        finally { File.Delete(options.StateFile); }
    }

    [Fact]
    public void DecksAreSwitchedOneAfterAnother()
    {
        InLab(host =>
        {
            Tap("MonsterSlot1", 1);
            Tap("buttonDeckSelectRight", 1);
            Tap("buttonDeckSelectRight", 1);
            // Two right taps from the first deck reach deck 3.
            Assert.Equal("3 / " + MT2.DeckCountMax, Label("labelCurrentDeckIndex"));
        }, (a, s) => Give(a, s, 1, 10000));
    }

    [Fact]
    public void ReleaseFromTheListRemovesAMonsterOutsideTheDeck()
    {
        InLab(host =>
        {
            Tap("MonsterSlot1", 1);
            // A long press on 10001, which is outside the party, opens its release button;
            // confirming leaves only the party's 10000.
            TapBox<BtnMonBox>(b => b.btnMonInfo?.ClassID == 10001, 1);
            Tap("btnMonsterDelete");
            Assert.Equal(string.Format(Text(810034), monsterDetailInfo.getRarityName(1), monsterDetailInfo.getMonsterName(10001)), Top<popupCommon>().txtMessage.text);
            Tap("btnYes", 1);
            Assert.Equal(10000, Mine(host).Monsters.Values.Single().ClassID);
            Assert.Equal(10000, UserManager.Instance.monInfo.Values.Single().ClassID);
            Assert.NotNull(Top<PopupMonsterSelect>());
        }, (a, s) => Give(a, s, 1, 10000, 10001));
    }
}
