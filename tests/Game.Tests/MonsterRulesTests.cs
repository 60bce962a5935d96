/*
 * Checks the monster screens' rule methods directly, without playing the lab. FreshUser loads the
 * shipped tables into the managers. It resets the UserManager singleton to a user with 5 slots, 1
 * token, 20 of each gem and no coins, items or monsters. Each test calls it first so holdings from
 * earlier tests don't carry over. The tests then add holdings step by step and read the coin box
 * layout, summon, evolution and mix answers.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Rules of the monster screens: coin box layout, what a summon, an evolution and a mix need.
public class MonsterRulesTests : ShippedTables
{
    static UserManager FreshUser()
    {
        MonsterInfoManager.Instance.SetCSVInfo(Csv("Monster_Table"));
        MaterialManager.Instance.SetCSVInfo(Csv("Material_Table"));
        MaterialSetManager.Instance.SetCSVInfo(Csv("MaterialSet_Table"));
        MonsterCoinBoxManager.Instance.SetCSVInfo(Csv("MonsterCoinBox_Table"));
        UserManager u = UserManager.Instance;
        u.userInfo = new User { Slot = 5, Token = 1, FireGem = 20, EarthGem = 20, AirGem = 20, SoulGem = 20, WaterGem = 20 };
        u.coins.Clear(); u.items.Clear(); u.monInfo.Clear();
        return u;
    }

    /// <summary>
    /// Adds a client-side monster with a new id at the given slot.
    /// </summary>
    static Monster Owned(UserManager u, short slot)
    {
        Monster m = new Monster { MonsterIDX = System.Guid.NewGuid(), Slot = slot };
        u.monInfo.Add(m.MonsterIDX, m);
        return m;
    }

    [Fact]
    public void CoinBoxPagesFollowGroupsAndCoinPositions()
    {
        UserManager u = FreshUser();
        u.coins[10001] = new Coin { ClassID = 10001, Count = 2 };
        u.items[70101] = new Item { ClassID = 70101, Count = 3 };
        PopupMonsterCoinBox box = new GameObject("box").AddComponent<PopupMonsterCoinBox>();
        box.Init(PopupMonsterCoinBox.CoinBoxType.Gallery);

        // Groups 1 to 5 hold monsters (one page each), group 6 only materials: one item page last.
        Transform grid = box.gridCoinBoxBundle.transform;
        // Five monster groups of one page each plus one item page make six bundles.
        Assert.Equal(6, grid.childCount);
        CoinBoxBundleNew tower = grid.GetChild(0).GetComponent<CoinBoxBundleNew>();
        Assert.Equal(CoinBoxBundleType.TOWERMON, tower.bundleType);
        // Cell 1 holds the owned 10001 with its count of 2; cell 0 holds the unowned 10000 with
        // its texture hidden.
        PopupMonsterCoinBox.CoinInfoData owned = tower.coinInfoData[1], notOwned = tower.coinInfoData[0];
        Assert.True(owned.coinClassID == 10001 && owned.textureShow && owned.coinCount == 2 && owned._cbBundleIndex == 1);
        Assert.True(notOwned.coinClassID == 10000 && !notOwned.textureShow);
        Assert.Equal(0, tower.coinInfoData[10].coinClassID);  // the group has ten coins
        Assert.Equal(CoinBoxBundleType.MIXMON, grid.GetChild(2).GetComponent<CoinBoxBundleNew>().bundleType);
        ItemBoxBundleNew items = grid.GetChild(5).GetComponent<ItemBoxBundleNew>();
        Assert.True(items.CoinPosType == 6 && items.itemInfoData[2].itemClassID == 70101 && items.itemInfoData[2].itemCount == 3);
        Assert.Equal(5, items.itemInfoData[2]._bundleIndex);
    }

    [Fact]
    public void SummonNeedsTheCoinAFreeSlotAndTheGems()
    {
        UserManager u = FreshUser();
        Assert.Equal(810900, PopupMonsterSummon.getSummonErrorTextID(10001));
        u.coins[10001] = new Coin { ClassID = 10001, Count = 1 };
        Assert.Equal(0, PopupMonsterSummon.getSummonErrorTextID(10001));
        // With no monsters the next slot is 0, but with slots 0 and 4 taken it is 5, not the free
        // slot 1. With 2 slots and two monsters, the slot check gives 810901.
        Assert.Equal(0, PopupMonsterSummon.getNextSummonSlot());
        u.userInfo.AirGem = 0;  // 10001 costs one air gem
        Assert.Equal(810262, PopupMonsterSummon.getSummonErrorTextID(10001));
        Owned(u, 0); Owned(u, 4);
        Assert.Equal(5, PopupMonsterSummon.getNextSummonSlot());
        u.userInfo.Slot = 2;
        Assert.Equal(810901, PopupMonsterSummon.getSummonErrorTextID(10001));
    }

    [Fact]
    public void EvolutionTakesGemsTokensAndTheStagesMaterialSet()
    {
        UserManager u = FreshUser();
        Monster m = new Monster { EVCElderMaterial = 2, EVCMasterMaterial = 4, EVCEarth = 5, EVCToken = 1 };
        // At stage 0 the elder set applies: two 70101. Each condition is broken while earlier ones
        // stay broken. With token 0 the code is 810006; adding a short earth gem gives 810262, so
        // gems are checked before tokens. RegenTime 30 then gives 810640 over both.
        Assert.Equal(new Dictionary<int, short> { { 70101, 2 } }, popupMonsterReinforcement.getEvolutionMaterials(m));
        Assert.Equal(810902, popupMonsterReinforcement.getEvolutionErrorTextID(m));
        u.items[70101] = new Item { ClassID = 70101, Count = 2 };
        Assert.Equal(0, popupMonsterReinforcement.getEvolutionErrorTextID(m));
        u.userInfo.Token = 0;
        Assert.Equal(810006, popupMonsterReinforcement.getEvolutionErrorTextID(m));
        u.userInfo.EarthGem = 4;
        Assert.Equal(810262, popupMonsterReinforcement.getEvolutionErrorTextID(m));
        m.RegenTime = 30;
        Assert.Equal(810640, popupMonsterReinforcement.getEvolutionErrorTextID(m));

        m.Evolution = 1;  // the master set: two master sigils and one elder sigil
        Assert.Equal(new Dictionary<int, short> { { 70102, 2 }, { 70101, 1 } }, popupMonsterReinforcement.getEvolutionMaterials(m));
        m.Evolution = 2;
        // At stage 2 there is no set, and the error is 810907.
        Assert.Empty(popupMonsterReinforcement.getEvolutionMaterials(m));
        Assert.Equal(810907, popupMonsterReinforcement.getEvolutionErrorTextID(m));
    }

    [Fact]
    public void MixTakesOneCoinOfEachOrTwoOfTheSame()
    {
        UserManager u = FreshUser();
        u.coins[10003] = new Coin { ClassID = 10003, Count = 1 };
        // Two classes need one coin each, while one class alone needs a count of 2.
        Assert.False(popupMonsterMix.hasMixMaterials(10003, 10005));
        u.coins[10005] = new Coin { ClassID = 10005, Count = 1 };
        Assert.True(popupMonsterMix.hasMixMaterials(10003, 10005));
        Assert.False(popupMonsterMix.hasMixMaterials(10003, 10003));
        u.coins[10003].Count = 2;
        Assert.True(popupMonsterMix.hasMixMaterials(10003, 10003));
    }
}
