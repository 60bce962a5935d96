using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;
using static LabPlay;

// Jobs 29-32: a raid boss found in battle, the raid list, attacking a raid boss and the raid rankings, played from
// the lab against the server stand-in.
public class RaidJobsTests
{
    static Account Ragnar(State s) => s.Accounts.Values.First(x => x.User.NickName == "Ragnar");

    // The raid button unlocks with the first tower cleared; Ragnar, a friend, has a raid running.
    static void FriendOfRagnar(Account a, State s) { a.SetProp(1000, -1); s.MakeFriends(a, Ragnar(s)); }

    // Rolls that always hit: the raid boss shows up (the floor's RaidRate %).
    class Lucky : System.Random { public override int Next(int max) => 0; }

    static void Until(Func<bool> done)
    {
        for (int i = 0; i < 100 && !done(); i++) Player.Wait(0.1);
    }

    [Fact]
    public void RaidBossMetInBattleOpensAsTheOwnRaid()
    {
        InLab(host =>
        {
            // Tower floor 10 (a raid boss may show up there) with the built-in helper, won with taps in the hit window.
            Tap("btnLabToTower");
            Tap(PWManager.Instance.pwm.TowerMainScript().towerFloorGrid.GetComponent<towerFloorGrid>().floorBtns.First(f => f.towerInfo?.Floor == 10).gameObject, 1);
            Tap(Top<PopupMonsterSelect>().GetComponentsInChildren<ListBattleFriendList>().Last().gameObject);
            Tap("btnPopupBattle");
            GameObject button = GameObject.Find("largeBtnForBattle");
            Transform token = GameObject.Find("spriteAttackSelectToken").transform;
            for (int turn = 0; turn < 10 && button.activeInHierarchy; turn++)
            {
                for (int i = 0; i < 600 && !(button.GetComponent<BoxCollider>().enabled && Mathf.Abs(token.localPosition.x - 256f) < 40f); i++) Player.Wait(0.01);
                Player.Run("tap largeBtnForBattle");
                Player.Wait(1);
            }
            Until(() => PWManager.Instance.pwm.popupSequenceList.Any(p => p.GetComponent<PopupBattleResultRaid>() != null));
            int raidID = host.Account(UserManager.Instance.accountID).FoundRaid;
            Assert.NotEqual(0, raidID);

            // The coin and exp popups first, then the boss's intro.
            for (int i = 0; i < 4 && Top<PopupBattleResultRaid>() == null; i++) Tap("buttonConfirm");
            Player.Wait(2.5);
            Assert.Equal(Text(810056), Label("labelText00"));
            Tap("buttonConfirm");
            Until(() => Label("labelMonsterName") != "");
            Raid raid = host.Read(s => s.Raids.Values.Last());
            Assert.Equal(UserManager.Instance.accountID, raid.Owner);
            Assert.Equal(raidID, raid.RaidID);
            Assert.Equal(monsterDetailInfo.getMonsterName(raid.MonsterID), Label("labelMonsterName"));
            Assert.NotNull(GameObject.Find("spritesCaption1"));

            // It opens at its first phase, 0: its first part is the target, and an attack lands on it.
            Assert.Equal(Text(RaidManager.Instance[raidID].GetPartInfo(0, 0).nameID), Label("uiRaidTargetPart/labelName"));
            Tap("buttonAttack");
            Until(() => host.Read(s => s.Raids.Values.Last().Damage.Count) > 0);
            Assert.True(host.Read(s => s.Raids.Values.Last().PartHp["0_0"]) < RaidManager.Instance[raidID].GetPartInfo(0, 0).hp);
        }, (a, s) =>
        {
            a.SetProp(1000, 10);
            s.Rng = new Lucky();
            foreach (int classID in new[] { 10003, 10001 })
            {
                Monster m = s.NewMonster(classID, 40);
                m.Position = (byte)(a.Monsters.Count + 1);
                a.Monsters.Add(m.MonsterIDX, m);
            }
        });
    }

    [Fact]
    public void RaidListShowsAFriendsRaidWithItsNewMarkAndOpensIt()
    {
        InLab(host =>
        {
            Assert.True(GameObject.Find("spriteNewRaid").GetComponent<UISprite>().enabled);
            Tap("btnRaid", 1);
            Assert.Equal(string.Format(Text(810128), "Ragnar"), Label("item_000/labelRaidName"));
            Assert.Equal("95%", Label("item_000/labelRemainHP"));
            Assert.NotNull(GameObject.Find("item_000/spriteNew"));
            Tap("item_000", 1);
            Assert.Equal(monsterDetailInfo.getMonsterName(host.Read(s => s.Raids[1].MonsterID)), Label("labelMonsterName"));
            // The operator's guerrilla raid, announced while the friend's raid is open, is listed (new) when it closes; its four
            // parts are PopupRaid's four part buttons, each tapped to be the target.
            host.Command("push raid 2");
            Tap("buttonClose", 1);
            Assert.Null(GameObject.Find("item_000/spriteNew"));
            Assert.Equal(Text(810534), Label("item_001/labelRank"));
            Assert.NotNull(GameObject.Find("item_001/spriteNew"));
            Tap("item_001", 1);
            Assert.Null(GameObject.Find("spritePressed"));  // no part chosen yet
            for (int part = 0; part < 4; part++)
            {
                string name = Text(RaidManager.Instance[2].GetPartInfo(0, part).nameID);
                Tap("uiRaidPart" + part, 0);
                Until(() => Label("uiRaidTargetPart/labelName") == name);
                Assert.Equal(name, Label("uiRaidTargetPart/labelName"));
                Assert.Equal("uiRaidPart" + part, GameObject.Find("spritePressed").transform.parent.name);
            }
        }, FriendOfRagnar);
    }

    [Fact]
    public void AttackOnTheOwnRaidDamagesTheBossAndIsLogged()
    {
        InLab(host =>
        {
            Tap("btnRaid", 1);
            Tap("item_000", 1);
            Tap("buttonAttack", 2.5);
            long damage = host.Read(s => s.Raids.Values.Last().Damage[UserManager.Instance.accountID]);
            Assert.True(damage > 0);
            Assert.Equal(damage.ToString(), Label("uiRaidAttackResult/labelDamage"));
            Assert.Equal(string.Format("+{0}", Server(host).Exp - 1600), Label("uiRaidAttackResult/labelExp"));
            Assert.Equal(string.Format(Text(810145), 150 - damage, 4000), Label("uiRaidTargetPart/labelHP"));
            Tap("buttonLog", 1);
            Assert.Equal(damage.ToString(), Label("gridRaidLog/item_000/labelLog"));
            Tap("btnDlgClose");
            Tap("buttonRewardInfo");
            RaidManager.RaidInfo info = RaidManager.Instance[host.Read(s => s.Raids.Values.Last().RaidID)];
            Assert.Equal(Text(((RewardManager.RewardInfo)RewardManager.Instance.rewardInfoDict[info.rewardTableID0][0]).rewardTextID), Label("gridReward/item_000/labelName"));

            // The right arm falls and its phase with it; the raid reopened, its one target is the core, whose fall is the kill.
            Tap("btnDlgClose", 0.1);
            Tap("buttonAttack", 0);
            Until(() => GameObject.Find("popupCommon(Clone)/btnConfirm") != null);
            Tap("popupCommon(Clone)/btnConfirm", 0.1);
            Tap("PopupRaid(Clone)/buttonClose");
            Tap("item_000", 0);
            Until(() => Label("uiRaidTargetPart/labelName") != "");
            Assert.Equal(Text(info.GetPartInfo(1, 0).nameID), Label("uiRaidTargetPart/labelName"));
            Assert.Null(GameObject.Find("labelFreeAttack"));  // only the first attack is free
            Tap("buttonAttack", 0);
            Until(() => GameObject.Find("popupCommon(Clone)/btnConfirm") != null);
            Assert.True(host.Read(s => s.Raids.Values.Last().Killed));
            Assert.Equal(Text(810134), Top<popupCommon>().txtMessage.text);
        }, (a, s) =>
        {
            // At level 5, so that the raid's EXP brings no level-up; the left arm and the body (listed last) already broken,
            // the right arm is the target. The party-less player hits for 90-110: the arm falls to the second hit, the core
            // to the first.
            a.SetProp(1000, -1);
            s.AddExp(a, 1600);
            Raid raid = s.NewRaid(a.User.AccountIDX, s.T.Raid.Keys.First());
            raid.PartHp["0_0"] = raid.PartHp["0_2"] = 0;
            raid.PartHp["0_1"] = 150;
            raid.PartHp["1_0"] = 90;
        });
    }

    [Fact]
    public void RaidRankingListsTheAttackersAndThePastRaids()
    {
        InLab(host =>
        {
            Tap("btnRaid", 1);
            Tap("item_000", 1);
            Tap("buttonRanking", 1);
            Assert.Equal("-", Label("txtTotalDamage"));  // no hit yet
            Assert.Equal("Ragnar [LV 20]", Label("item_00000/txtUserName"));
            Assert.Equal("1200", Label("item_00000/txtLastConnectTime"));
            Assert.Equal("FriendTwo [LV 12]", Label("item_00001/txtUserName"));
            Tap("popupRaidRanking(Clone)/buttonRanking", 1);
            Assert.Equal(Label("labelMonsterName"), Label("gridRaidRankList/2/labelName"));
            Tap("gridRaidRankList/2", 1);
            Assert.Equal("90000", Label("item_00000/txtLastConnectTime"));
        }, (a, s) =>
        {
            FriendOfRagnar(a, s);
            Raid old = s.NewRaid(Ragnar(s).User.AccountIDX, s.T.Raid.Keys.First());
            old.Killed = true;
            old.Damage[Ragnar(s).User.AccountIDX] = 90000;
        });
    }
}
