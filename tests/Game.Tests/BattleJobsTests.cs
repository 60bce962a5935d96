using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;
using static LabPlay;

// Jobs 24-28: a tower floor's battle, from the helper and formation through the turns to the result; the material tower;
// the event tower and its ranking.
public class BattleJobsTests
{
    // The party the server holds: two monsters of the given level in the main slots.
    static Action<Account, State> Party(int level) => (a, s) =>
    {
        foreach (int classID in new[] { 10003, 10001 })
        {
            Monster m = s.NewMonster(classID, level);
            m.Position = (byte)(a.Monsters.Count + 1);
            a.Monsters.Add(m.MonsterIDX, m);
        }
    };

    static popupBattleMonster Battle => PWManager.Instance.pwm.popupBattleMonster.GetComponent<popupBattleMonster>();

    // Tower, a floor (1 unless named), the built-in helper (the last row), then the formation's battle button.
    static void StartFloor(int number = 1)
    {
        ChooseHelperOnFloor(number);
        Tap("btnPopupBattle", 0.5);
    }

    static void ChooseHelperOnFloor(int number = 1)
    {
        Tap("btnLabToTower");
        floorBtn floor = PWManager.Instance.pwm.TowerMainScript().towerFloorGrid.GetComponent<towerFloorGrid>().floorBtns.First(f => f.towerInfo?.Floor == number);
        Tap(floor.gameObject, 1);
        Tap(Top<PopupMonsterSelect>().GetComponentsInChildren<ListBattleFriendList>().Last().gameObject);
    }

    // Waits for the turn to open and taps the battle button while the token is in the hit window.
    static void TapInWindow()
    {
        var button = GameObject.Find("largeBtnForBattle");
        Transform token = GameObject.Find("spriteAttackSelectToken").transform;
        for (int i = 0; i < 600 && !(button.GetComponent<BoxCollider>().enabled && Mathf.Abs(token.localPosition.x - 256f) < 40f); i++) Player.Wait(0.01);
        Tap("largeBtnForBattle", 0);
    }

    [Fact]
    public void FloorTapPicksAHelperConfirmsTheFormationAndJoinsTheBattle()
    {
        InLab(host =>
        {
            ChooseHelperOnFloor();
            Assert.Equal("Tower of Beginnings", Label("txtTowerName"));
            Assert.Equal("Tiana [LV 1]", Label("listBattleFriendList/txtUserName"));
            Assert.Single(Top<PopupMonsterSelect>().GetComponentsInChildren<ListBattleFriendList>(true), r => r.transform.parent.name == "gridBattleFriendList" && r.GetFriend().ClassID == 29999);
            Assert.Equal("Moss Slime", Label("enemyMonsterInfo/txtMonName"));
            Assert.Null(GameObject.Find("lblRecoveryTime"));  // no slot recovering, in the formation
            Assert.Null(GameObject.Find("TowerMonRecovery2"));  // nor the tower's empty third
            Tap("btnPopupBattle", 0.5);
            Assert.Equal(9, Server(host).Bp);
            Assert.Equal(1, Server(host).LastFloor);
            Assert.True(Battle.gameObject.activeSelf);
            Assert.Equal("Moss Slime", Label("popupBattleMonster/txtMonName"));
            Assert.Equal("750/750", Label("txtEnemyHP"));
        }, (a, s) => { Party(1)(a, s); s.MakeFriends(a, s.Find(Rules.TianaAccount)); });  // her own row lists her, not the friends
    }

    [Fact]
    public void ATapInTheHitWindowLetsThePartyStrikeFirstForACombo()
    {
        InLab(host =>
        {
            StartFloor(16);  // an enemy that outlasts two strikes
            TapInWindow();
            Player.Wait(0.5);
            Assert.Equal("[FFFF00]1 Combo![-]", Label("txtComboJudge"));
            Assert.False(GameObject.Find("largeBtnForBattle").GetComponent<BoxCollider>().enabled);
            for (int i = 0; i < 60 && Label("txtEnemyHP") == "3000/3000"; i++) Player.Wait(0.1);  // the strikes' animations
            Assert.NotEqual("3000/3000", Label("txtEnemyHP"));
            TapInWindow();
            TapInWindow();
            Player.Wait(0.5);
            Assert.Equal("+15% Damage", Label("txtComboDamagePercent"));  // 3 x 5%, as Mono printed the float
        }, (a, s) => { Party(1)(a, s); a.SetProp(1000, 16); });
    }

    [Fact]
    public void AWinSendsTheResultOpensTheNextFloorAndShowsTheExp()
    {
        InLab(host =>
        {
            StartFloor();
            TapInWindow();
            Player.Wait(4);
            Assert.Equal(2, UserManager.Instance.propDict[1000].Value);
            Assert.Equal(2, host.Account(UserManager.Instance.accountID).Prop(1000));
            Assert.Equal(19, Server(host).Exp);  // 13, +50 % by the running server event
            Assert.Equal(1, host.Account(UserManager.Instance.accountID).Count(10001));  // its 30 % coin drop, x 3.5
            Assert.NotNull(PWManager.Instance.pwm.popupSequenceList[0].GetComponent<popupObtainExp>());
        }, (a, s) =>
        {
            Party(40)(a, s);
            s.ServerEvents.Add(new ServerEventData { serverEventType = 1, percentIncrease = 50, endTime = DateTime.MaxValue.Ticks });
            s.ServerEvents.Add(new ServerEventData { serverEventType = 4, percentIncrease = 250, endTime = DateTime.MaxValue.Ticks });
        });
    }

    [Fact]
    public void AWinOnTheLastFloorClearsTheTowerAndQueuesItsClear()
    {
        InLab(host =>
        {
            Tap("btnLabToTower");
            Tap("TowerRoof(Clone)", 1);
            Tap(Top<PopupMonsterSelect>().GetComponentsInChildren<ListBattleFriendList>().First().gameObject);
            Tap("btnPopupBattle");
            for (int i = 0; i < 100 && !Battle.gameObject.activeSelf; i++) Player.Wait(0.1);  // the boss's cutscene first
            TapInWindow();
            for (int i = 0; i < 200 && !PWManager.Instance.pwm.popupSequenceList.Exists(p => p.GetComponent<popupTowerClear>() != null); i++) Player.Wait(0.1);
            Assert.Equal(-1, host.Account(UserManager.Instance.accountID).Prop(1000));
            Assert.Contains(PWManager.Instance.pwm.popupSequenceList, p => p.GetComponent<popupTowerClear>() != null);
        }, (a, s) => { Party(40)(a, s); foreach (Monster m in a.Monsters.Values) m.Atk = 9000; a.SetProp(1000, 20); });
    }

    [Fact]
    public void TheShippedEventTowerOpensFromItsBannerAndItsFloorJoinsABattle()
    {
        InLab(host =>
        {
            Tap("btnConfirm");  // the fever time of level 5 and up
            Tap("BannerList(Clone)", 1);
            Assert.Equal(6001, PWManager.Instance.pwm.TowerMainScript().currentTowerID);
            Assert.Equal("3", Label("lblFloor"));
            Assert.Equal("4 / 5 (80.00%)", Label("lblRank"));  // 4th of the 5 on the ranking: ptg comes in hundredths of a percent
            Tap("btnRanking", 1);
            Assert.Equal("1", Label("txtRanking"));
            Tap("buttonClose");
            Tap("btnBattle", 1);
            Top<PopupMonsterSelect>().GetComponentsInChildren<ListBattleFriendList>().Last().gameObject.SendMessage("OnClick");
            Player.Wait(0.5);
            Tap("btnPopupBattle", 0.5);
            Assert.Equal(6001, Server(host).LastTower);
            Assert.True(Battle.gameObject.activeSelf);
        }, (a, s) =>
        {
            Party(20)(a, s);
            a.User.Lv = 5;
            a.SetProp(6001, 3);  // floors 1 and 2 cleared
            s.Notice = ""; s.OnTimeEvent = null; s.OneTimeItem = null;  // no start popups but the fever time
        }, ShippedWorld);
    }

    [Fact]
    public void MaterialTowerOpensFromLevelTenAndItsEnterShowsItsFloors()
    {
        InLab(host =>
        {
            Tap("btnConfirm");  // the fever time of level 5 and up
            Tap("btnLabToTower");
            Tap("btnMaterialTower", 1);
            Assert.Equal("Crystal Mine", Label("popupItemtower(Clone)/labelName"));
            Tap("btnEnter", 1);
            Assert.Equal(5001, PWManager.Instance.pwm.TowerMainScript().currentTowerID);
            Assert.Equal("Crystal Mine", Label("labelTowerName"));
            Assert.Equal("Training Crystal", PWManager.Instance.pwm.TowerMainScript().towerFloorGrid.GetComponent<towerFloorGrid>().floorBtns
                .First(f => f.towerInfo?.Floor == 1).transform.Find("lblMonName").GetComponent<UILabel>().text);
            Tap("btnTowerSelect");
            Tap("1000");  // back to the first tower: the last tower shown is kept for the next play in this process
            Assert.Equal(1000, MT2.Instance.uiLastTower);
        }, (a, s) => a.User.Lv = 10);
    }
}
