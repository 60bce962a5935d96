/*
 * Drives the running client through the menu, quest, achievement, option and tutorial screens with
 * LabPlay's InLab, Tap, Label and Top helpers. Each test then checks the client's singletons and
 * the server account it reaches through the host. InLab takes a play body and, in most tests, a
 * setup lambda that seeds the account (a) and the server state (s) for the run. Most menu tests
 * start with Menu, which clears queued popups and opens the inventory panel that holds the menu
 * buttons. A Tap's optional seconds give a screen or a server reply time to land before the next
 * step.
 */
using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;
using static LabPlay;

// Jobs 49-60: quests, achievements, tutorial and onboarding, the main menu and the screens it opens.
public class MenuJobsTests
{
    /// <summary>
    /// Pops queued popups one at a time, newest first, by tapping the first btnConfirm, btnOK or
    /// btnDlgClose inside it. It repeats until the sequence list is empty. A popup with none of
    /// these buttons makes First throw, which fails the test. It then opens the inventory, whose
    /// PopupInventory labels and buttons the menu tests use.
    /// </summary>
    static void Menu()
    {
        while (PWManager.Instance.pwm.popupSequenceList.Count > 0) Tap(PWManager.Instance.pwm.popupSequenceList.Last().GetComponentsInChildren<Transform>().First(t => t.name == "btnConfirm" || t.name == "btnOK" || t.name == "btnDlgClose").name);
        Tap("btnInventory");
    }

    [Fact]
    public void HelpListsTheTopicsAndOpensOne()
    {
        InLab(host =>
        {
            Menu();
            Tap("btnHelp");
            // The help grid is expected to hold 14 category children; tapping item_01 opens a
            // PopupHelpContents whose title and body must equal the two text table entries.
            Assert.Equal(14, GameObject.Find("gridHelpCategory").transform.childCount);
            Tap("item_01");
            Assert.Equal(Text(810208), Top<PopupHelpContents>().transform.Find("labelTitle").GetComponent<UILabel>().text);
            Assert.Equal(Text(810222), Label("labelHelp"));
        });
    }

    [Fact]
    public void TianaRoomShowsTianaAndTheDressRoomChangesHerCostume()
    {
        InLab(host =>
        {
            Menu();
            Tap("btnTiana");
            Assert.NotNull(Top<PopupTianaRoom>().GetComponentInChildren<PanelTianaBody>());
            // The setup leaves costume 151000 on the account, so the body texture's name ends with
            // it before the dress room is used.
            Assert.EndsWith("_151000", GameObject.Find("textureBody").GetComponent<UITexture>().mainTexture.name);  // the login's costume
            Tap("btnDress");
            Tap("151005");
            // The pick is written both to the server user and to MT2's selected costume, and the
            // Tiana room stays on top afterwards.
            Assert.Equal(151005, Server(host).TianaCostume);
            Assert.Equal(151005, MT2.Instance.selectedCostume);
            Assert.NotNull(Top<PopupTianaRoom>());
            ToLab();  // the next start dresses her in it
            Menu();
            Tap("btnTiana");
            // The show command answers with the scene name and each found object's texture, one
            // per line.
            Assert.Equal("scene FieldLabTower\ntextureBody texture=tiana_process_151005\n", Player.Run("show textureBody"));
        }, (a, s) => { s.Give(a, 151005, 1); a.User.TianaCostume = 151000; });
    }

    [Fact]
    public void MenuOpensTheProfileAndTogglesTheExpText()
    {
        InLab(host =>
        {
            Menu();
            Assert.Equal("Mina", Label("PopupInventory(Clone)/panelPlayerStatus/lblNickName"));
            Tap("btnPlayerStatus");
            // The exp text is the text entry formatted with the user's 30 exp and the exp of level
            // 1 from the level table.
            Assert.Equal(string.Format(Text(810145), 30, LevelTableManager.Instance.levelInfoDict[1].exp), Label("txtExpString"));
            Tap("btnUserInfo");
            Assert.Equal("Mina", Label("labelPlayerName"));
            Assert.Equal(string.Format(Text(TEXT_UI.POPUP_CUSTOMER_PROFILE_TOKEN), 7), Label("labelToken"));
            Tap("btnDlgClose");
            Assert.NotNull(Top<PopupInventory>());
        }, (a, s) => { a.User.NickName = "Mina"; a.User.Exp = 30; a.User.Token = 7; });
    }

    [Fact]
    public void OptionsReadAndSetThePushBlockAndReadTheTypedPasswords()
    {
        InLab(host =>
        {
            Menu();
            Tap("btnOption");
            // The setup stores PushBlocked = 1, and the options screen reads that as push being
            // off.
            Assert.False(UserManager.Instance.isPushNotificationOn);
            Tap("btnPushNotiOn");
            // Turning push on writes 0; turning raid pushes off then writes 2, so the stored value
            // is not a plain on/off flag.
            Assert.Equal(0, host.Account(UserManager.Instance.accountID).PushBlocked);
            Tap("btnPushRaidOff");
            Assert.Equal(2, host.Account(UserManager.Instance.accountID).PushBlocked);
            Tap("btnPassword_tstore");
            // Each string is split by the type command into a field name and the text to type into
            // it.
            foreach (string typed in new[] { "lblOldPasswordInput old", "lblNewPasswordInput new", "lblNew2PasswordInput newer" }) Player.Run("type " + typed);
            Tap("btnDlgOk");
            Assert.Equal(Text(810411), Label("txtMessage"));
        }, (a, s) => a.PushBlocked = 1);
    }

    [Fact]
    public void AchievementsShowTheCategoriesAndTheirSteps()
    {
        InLab(host =>
        {
            Menu();
            Tap("btnAchievement");
            // The label shows the 40 AP set in the setup; with prop 41004 at 5, the entry named
            // 41004 starts with its title and the step counter (1/2).
            Assert.Equal("40", Label("labelAP"));
            Tap("item_08");
            Assert.StartsWith(Text(890004) + " (1/2)", Label("41004"));
        }, (a, s) => { a.SetProp(41004, 5); a.User.AP = 40; });
    }

    [Fact]
    public void LevelUpReportsTheAchievementWithAToast()
    {
        InLab(host =>
        {
            Menu();
            Tap("btnDlgClose", 1.5);
            Tap("btnQuest");
            Tap("btnQuestNormal");
            // Quest list entries are named by a two-digit prefix and the quest id: in these tests
            // 00_ is a ready quest, 01_ an accepted one and 02_ one still to accept.
            Tap("00_31001", 1.5);
            Tap("btnComplete", 3);
            // With Exp 100 in the setup, completing the quest gives the level-up in the test's
            // name. It moves prop 41004 from 4 to 5, leaves the user with 10 AP and shows the
            // toast.
            Assert.Equal(5, host.Account(UserManager.Instance.accountID).Prop(41004));
            Assert.Equal(10, Server(host).AP);
            Assert.Equal("Achievement complete: " + Text(890004), Label("PanelNotificationPopup(Clone)/lblText"));

        }, (a, s) => { a.SetProp(31001, 1); a.SetProp(41004, 4); a.User.Exp = 100; });
    }

    [Fact]
    public void TowerQuestIsAcceptedFromTheListAndThenAbandoned()
    {
        InLab(host =>
        {
            Menu();
            Tap("btnDlgClose", 1.5);
            Tap("btnQuest");
            Tap("btnQuestNormal");
            Tap("02_31001", 1.5);
            Assert.Equal("Clear Tower of Beginnings floor 1, 1 times 0/1", Label("labelQuestTextObject"));
            Tap("btnAccept", 1.5);
            // Accepting stores prop 0 (0 of 1 done). Answering No to abandon keeps it, while Yes
            // removes the key and the list entry.
            Assert.Equal(0, host.Account(UserManager.Instance.accountID).Prop(31001));
            Tap("01_31001", 1.5);
            Tap("btnAbandon");
            Tap("btnNo");                 // declined: the quest stays and abandon can be pressed again
            Assert.Equal(0, host.Account(UserManager.Instance.accountID).Prop(31001));
            Tap("btnAbandon");
            Tap("btnYes", 1.5);
            Assert.False(host.Account(UserManager.Instance.accountID).Props.ContainsKey(31001));
            Assert.Null(GameObject.Find("01_31001"));
        });
    }

    [Fact]
    public void DailyQuestsAreRenewedForTokens()
    {
        // Assigned in the setup lambda and read in the play body, so the setup must run before the
        // body.
        int daily = 0;
        InLab(host =>
        {
            Menu();
            Tap("btnDlgClose", 1.5);
            Tap("btnQuest");
            Tap("btnQuestDaily", 1);
            Assert.NotNull(GameObject.Find("gridQuestList").transform.Find("01_" + daily));
            Tap("btnInitialize");
            // The renewal price of 10 is formatted into the confirm text; Yes takes 15 tokens down
            // to 5 and deletes the quest's prop.
            Assert.Equal(string.Format(Text(810084), 10), Top<popupCommon>().txtMessage.text);
            Tap("btnYes", 1);
            Assert.Equal(5, Server(host).Token);
            Assert.False(host.Account(UserManager.Instance.accountID).Props.ContainsKey(daily));
        }, (a, s) =>
        {
            // Takes the id in column 0 of the first quest row whose Category cell is 2, then marks
            // it in progress and gives 15 tokens.
            daily = s.T.Quest.Rows.Select(r => Table.N(r, 0)).First(id => s.T.QuestCell(id, "Category") == 2);
            a.SetProp(daily, 0);
            a.User.Token = 15;
        });
    }

    [Fact]
    public void ReadyTowerQuestCompletesWithItsReward()
    {
        InLab(host =>
        {
            Menu();
            Tap("btnDlgClose", 1.5);
            Tap("btnQuest");
            Tap("btnQuestNormal");
            Tap("00_31001", 1.5);
            // With prop 1 the quest reads 1/1. Completing it sets the server prop to -1, marks the
            // client step Completed and offers 31002 under 02_.
            Assert.Equal("Clear Tower of Beginnings floor 1, 1 times 1/1", Label("labelQuestTextObject"));
            Tap("btnComplete", 2);
            Assert.NotNull(GameObject.Find("02_31002"));
            Assert.Equal(-1, host.Account(UserManager.Instance.accountID).Prop(31001));
            Assert.Equal(QuestManager.QuestStep.Completed, UserManager.Instance.quests[31001].step);
        }, (a, s) => a.SetProp(31001, 1));
    }

    [Fact]
    public void NewPlayerChoosesACampAndGetsTheStarterMonsterAndCostume()
    {
        InLab(host =>
        {
            // With prop 9991 at 0 the tutorial opens on the welcome line, and nine comment taps
            // reach the camp choice.
            Assert.Equal("Welcome to the Monster Lab, Summoner! I am Tiana, your guide.", Label("labelComment"));
            for (int k = 0; k < 9; k++) Tap("popupTutorialComment", 0.3);
            Assert.NotNull(Top<popupSelectionAlignment>());
            Tap("btnDarkTiana");
            Tap("btnSelectAlignment", 1);
            User user = Server(host);
            // The dark choice yields camp 3, costume 151010 and prop 10. At least one client
            // monster must also exist on the server account.
            Assert.Equal(3, user.Camp);
            Assert.Equal(151010, user.TianaCostume);
            Assert.Equal(10, host.Account(user.AccountIDX).Prop(9991));
            Assert.Contains(UserManager.Instance.monInfo.Values, m => host.Account(user.AccountIDX).Monsters.ContainsKey(m.MonsterIDX));
            Assert.Equal("A fine choice! Your partner has joined the lab.", Label("labelComment"));
        }, (a, s) => a.SetProp(9991, 0));
    }

    [Fact]
    public void SummonerIsNamedAndTheTutorialEnds()
    {
        InLab(host =>
        {
            // Prop 67 resumes the tutorial close to the naming step; six comment taps and half a
            // second bring up the name popup.
            for (int k = 0; k < 6; k++) Tap("popupTutorialComment", 0.3);
            Player.Wait(0.5);
            Assert.NotNull(Top<popupSummonerName>());
            Player.Run("type txtSummonerNick Ro wan");  // a space: the field is emptied, with a warning
            Assert.Equal(Text(810400), Top<popupCommon>().txtMessage.text);
            Tap("popupCommon(Clone)/btnConfirm");
            Player.Run("type txtSummonerNick TheAdmin");  // a word of the shipped ban list
            Tap("btnConfirm", 1);
            Assert.Equal("This name cannot be used. Choose another one.", Top<popupCommon>().txtMessage.text);
            Tap("popupCommon(Clone)/btnConfirm");
            Player.Run("type txtSummonerNick Rowan");
            Tap("btnConfirm", 1);
            // Only the third name is saved; the tutorial then ends with prop 9991 at -1 and
            // tutorial mode off.
            Assert.Equal("Rowan", Server(host).NickName);
            Assert.Equal("Nice to meet you, Summoner!", Label("labelComment"));
            for (int k = 0; k < 6; k++) Tap("popupTutorialComment", 0.3);
            Assert.Equal(-1, host.Account(UserManager.Instance.accountID).Prop(9991));
            Assert.False(TutorialManager.Instance.getIsTutorialMode());
        }, (a, s) => a.SetProp(9991, 67));
    }

    [Fact]
    public void NewPlayerIsGuidedThroughTheWholeTutorial()
    {
        // Comments taps through n tutorial lines at 0.3 s each, and Taps presses each button with
        // a 1 s wait. Until repeats a step while the named object is missing, stopping after 150
        // tries even if it never appears.
        void Comments(int n) { for (int k = 0; k < n; k++) Tap("popupTutorialComment", 0.3); }
        void Taps(params string[] buttons) { foreach (string b in buttons) Tap(b, 1); }
        void Until(string name, Action step) { for (int i = 0; i < 150 && GameObject.Find(name) == null; i++) step(); }
        InLab(host =>
        {
            Comments(9);
            Taps("btnDarkTiana", "btnSelectAlignment");
            Comments(5);
            Taps("btnLabToTowerForQuest", "btnQuest", "btnTowerQuest");
            Comments(3);
            Taps("btnGetCoinConfirm");
            Comments(4);
            Taps("btnTowerToLabForQuest", "btnLabToField");
            Comments(3);
            // Each gem button is tapped twice in the field step.
            Taps("btnEarthGem", "btnEarthGem", "btnAirGem", "btnAirGem", "btnSoulGem", "btnSoulGem");
            Until("popupTutorialComment", () => Player.Wait(0.1));
            Comments(4);
            Taps("btnFieldToLab");
            Comments(3);
            Taps("btnSummon", "btnMinimanWatcherCoin", "btnMonsterSummon");
            Until("btnSummonConfirm", () => Player.Wait(0.1));
            Taps("btnSummonConfirm");
            Assert.Equal("The Miniman Watcher is awake!", Label("labelComment"));
            Comments(10);
            Taps("btnMonsterSelect", "btnSelectStartMonster", "btnSelectMinimanWatcher", "btnSelectMonsterConfirm");
            Assert.Equal("Your team is ready!", Label("labelComment"));
            Comments(4);
            Taps("btnLabToTower");
            Until("popupTutorialComment", () => Player.Wait(0.1));
            Comments(6);
            Taps("btnSelectFirstFloor", "btnFriendTianaSelect");
            // The friend offered in the tower is Tiana at level 1, with the leader skill of skill
            // 90360.
            Assert.Equal("Tiana [LV 1]", Label("listBattleFriendList/txtUserName"));
            Assert.Contains(Text(SkillTableManager.Instance[90360].DescriptionID), Label("listBattleFriendList/txtLeaderSkill"));  // the client's own Tiana
            Taps("btnMonsterSelectConfirm");
            // The battle is pushed on by tapping largeBtnForBattle every 0.3 s until the coin
            // confirm button appears.
            Until("btnBattleGetCoinConfirm", () => { Player.Run("tap largeBtnForBattle"); Player.Wait(0.3); });
            Taps("btnBattleGetCoinConfirm", "btnExpConfirm", "btnFriendInviteYes", "btnFriendInviteConfirm");
            Comments(9);
            Taps("btnTowerToLab");
            Comments(2);
            // Server and client must agree on 50 tokens before the five-token step.
            Assert.Equal(50, Server(host).Token);
            Assert.Equal(50, UserManager.Instance.userInfo.Token);
            Taps("btnGetTokenFive");
            Comments(5);
            Taps("btnGacha", "btnCashGacha");
            Until("btnGetGachaCoinConfirm", () => Player.Wait(0.1));
            Taps("btnGetGachaCoinConfirm");
            Assert.Equal("A new monster joined you!", Label("labelComment"));
            Comments(6);
            Player.Run("type txtSummonerNick Rowan");
            Taps("btnConfirm");
            Comments(6);
            Assert.False(TutorialManager.Instance.getIsTutorialMode());
            Assert.Null(GameObject.Find("popupTutorialComment"));
            // The full run ends with prop -1, the chosen name, the Tiana account named Tiana and
            // that account on the player's friend list.
            Account me = host.Account(UserManager.Instance.accountID);
            Assert.Equal(-1, me.Prop(9991));
            Assert.Equal("Rowan", me.User.NickName);
            Assert.Equal("Tiana", host.Account(Rules.TianaAccount).User.NickName);
            Assert.True(me.Friends.ContainsKey(Rules.TianaAccount));
        }, (a, s) => a.SetProp(9991, 0));
    }

    [Fact]
    public void TutorialResumesAtItsSavedStepAndGuidesToTheTowerQuests()
    {
        InLab(host =>
        {
            // Prop 10 with camp 3 resumes at the line that follows the camp choice in the
            // new-player run. Going to the tower removes LabPanel, and the blackboard's quest
            // button moves the prop to 15.
            Assert.Equal("A fine choice! Your partner has joined the lab.", Label("labelComment"));
            for (int k = 0; k < 5; k++) Tap("popupTutorialComment", 0.3);
            Tap("btnLabToTowerForQuest", 1);
            Assert.Null(GameObject.Find("LabPanel"));
            Tap("TutorialBlackBoard/btnQuest", 1);
            Assert.Equal(15, host.Account(UserManager.Instance.accountID).Prop(9991));
            Assert.NotNull(Top<PopupQuest>());
            Assert.NotNull(GameObject.Find("TutorialBlackBoard/btnTowerQuest"));
        }, (a, s) => { a.SetProp(9991, 10); a.User.Camp = 3; });
    }
}
