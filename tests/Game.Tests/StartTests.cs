/*
 * Drives the game client through its start-up scenes against a local ServerHost, using Player to
 * load scenes, tap and type by object name, and step frames. The constructor starts a fresh
 * server, points MT2's server info at its gateway and patch URL, and Dispose stops it and restores
 * that info. Each test loads a start scene (Patch or Title), goes through the title's service,
 * terms and start buttons, then polls with Until for a scene change or some text on screen. The
 * tests then check server-side account state or client managers, and in some tests that EngineHost
 * logged no errors.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

// The start of the game against the server stand-in: patch, title and login, loading, reconnect, title art.
public class StartTests : IDisposable
{
    readonly ServerHost server = new ServerHost(new Options());
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own empty data directory
    /// under the temp folder.
    /// </summary>
    readonly string data = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Field initializers run before the constructor body, so this holds the server info from
    /// before PointTo replaces it. Dispose puts it back.
    /// </summary>
    readonly MT2.ServerInfo saved = MT2.Instance.serverInfo;

    public StartTests()
    {
        server.Start();
        KakaoNativeExtension.Instance.updateTokenCache(null, null);
        // The client connects to the gateway port, while patch files and asset bundles come from
        // the same host's URL and asset directory.
        PointTo(server, server.GatewayPort);
    }

    public void Dispose()
    {
        server.Stop();
        MT2.Instance.serverInfo = saved;
        // serviceType is reset to Kakao whichever service the test chose on the title.
        MT2.Instance.serviceType = MT2.ServiceType.Kakao;
    }

    static void PointTo(ServerHost host, int gatewayPort)
    {
        // The cast to ushort holds any TCP port, which runs from 0 to 65535.
        MT2.Instance.serverInfo = new MT2.ServerInfo { ServerBaseAddress = "127.0.0.1", ServerBasePort = (ushort)gatewayPort,
            PatchLoadingBaseURL = host.PatchUrl, AssetBundleBaseDirectory = host.Options.AssetDir };
    }

    /// <summary>
    /// Polls the condition, running one Player frame and sleeping one frame's time between checks,
    /// for up to the given number of seconds (10 by default). The last call to done() means a
    /// condition that turns true right at the deadline still passes.
    /// </summary>
    static bool Until(Func<bool> done, double seconds = 10)
    {
        var clock = Stopwatch.StartNew();
        while (!done() && clock.Elapsed.TotalSeconds < seconds)
        {
            Player.Frame();
            Thread.Sleep(Player.FrameMilliseconds);
        }
        return done();
    }

    static bool InScene(string name, double seconds = 10) => Until(() => Application.loadedLevelName == name, seconds);

    // Title: a service, its terms, then a start button.
    static void Choose(string service, string start)
    {
        Player.Wait(0.2);
        // These tests treat an empty reply from Player.Run as a tap that found its target. The
        // terms taps below go unchecked.
        Assert.Equal("", Player.Run("tap ButtonServer" + service));
        Player.Wait(0.2);
        Player.Run("tap btnAgreementOK");
        Player.Run("tap btnInformationOK");
        Player.Wait(0.2);
        Assert.Equal("", Player.Run("tap " + start));
    }

    [Fact]
    public void PatchDownloadsTheBundlesOnceAndStopsInMaintenance()
    {
        Player.Load("Patch", data);
        Assert.True(InScene("Title"));
        string bundle = Path.Combine(data, server.Options.AssetDir, "quest_table.unity3d");
        // The bundle's write time after the first patch run is the baseline. An equal time after
        // the second run shows the file was not written again.
        DateTime written = File.GetLastWriteTimeUtc(bundle);

        Player.Load("Patch", data);
        Assert.True(InScene("Title"));
        Assert.Equal(written, File.GetLastWriteTimeUtc(bundle));
        Assert.Empty(EngineHost.Errors);

        // The maintenance value is a message, a start tick count and an end tick count. The window
        // runs from one hour ago to one hour ahead, so now falls inside it and the patch scene
        // stays put showing the message.
        server.Maintenance = "Back at noon," + DateTime.Now.AddHours(-1).Ticks + "," + DateTime.Now.AddHours(1).Ticks;
        Player.Load("Patch", data);
        Player.Wait(1);
        Assert.Equal("Patch", Application.loadedLevelName);
        Assert.Contains("lblSpeech \"Back at noon\"", Player.Run("show"));
    }

    [Fact]
    public void KakaoLoginMakesANewPlayerAndOpensTheLoadingScene()
    {
        Player.Load("Title", data);
        Choose("Kakao", "buttonKakaoStart");
        Assert.True(InScene("LoadingFieldlabTowerFromTitle"));
        long id = UserManager.Instance.accountID;
        Assert.Equal(100001, id);  // a Kakao sign-up's account id is its Kakao user id, as the Kakao friend lists match it
        // The server-side account is looked up by the id the client received, so both sides must
        // agree on it.
        Assert.Equal("100001", server.Account(id).KakaoUserId);
        Assert.Equal(id, UserManager.Instance.userInfo.AccountIDX);
    }

    [Fact]
    public void TitleShowsTheTermsInTheTextsOfThePatchedTable()
    {
        Player.Load("Patch", data);
        Assert.True(InScene("Title"));
        Player.Wait(0.2);
        Player.Run("tap ButtonServerKakao");
        Player.Wait(0.2);
        Assert.Contains("lblAgreement \"Terms of Service\"", Player.Run("show"));
    }

    // Title: TStore and a login with an ID and a password.
    void LogIn(string id, string password)
    {
        Player.Load("Title", data);
        Choose("TStore", "buttonUserStart");
        Player.Run("type inputLoginID " + id);
        Player.Run("type inputLoginPassword " + password);
        Player.Run("tap btnLoginOK");
    }

    [Fact]
    public void IdPasswordLoginAndAWrongPassword()
    {
        LogIn("tester", "secret");
        Assert.True(InScene("LoadingFieldlabTowerFromTitle"));
        Assert.Equal("tester", server.Account(UserManager.Instance.accountID).LoginKey);

        LogIn("tester", "wrong");
        // The failed login is awaited as the PopupLogin object appearing, not as a scene change.
        Assert.True(Until(() => Player.Run("show").Contains("PopupLogin")));
        Assert.Contains("lblSpeech \"-810410-\"", Player.Run("show"));
        Assert.Equal("Title", Application.loadedLevelName);
    }

    [Fact]
    public void TStoreTokenPurchaseIsRefusedUnpaid()
    {
        LogIn("buyer", "secret");
        Assert.True(InScene("FieldLabTower"));
        // The inventory tap is retried each frame until it succeeds, because the button is not
        // tappable as soon as the scene loads.
        Assert.True(Until(() => Player.Run("tap btnInventory") == ""));
        foreach (string button in new[] { "btnShop", "btnItemToken", "ListItemShopToken(Clone)", "btnConfirm", "ListItemShopToken(Clone)#2" })
        {
            // The half-second wait before each tap lets the previous popup open before its buttons
            // are looked up.
            Player.Wait(0.5);
            Assert.Equal("", Player.Run("tap " + button));
        }
        // The expected message is read from the text table at run time, so the test follows the
        // patched table's text for 810646.
        Assert.True(Until(() => Player.Run("show popupCommon(Clone)").Contains("txtMessage \"" + TextTableManager.Instance.getText(810646) + "\"")));
        // The account's Token stays 0 on the server, so the refused purchase credited nothing.
        Assert.Equal(0, server.Account(UserManager.Instance.accountID).User.Token);
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void UnreachableServerAndANewerVersion()
    {
        // Binding to port 0 gets a free port from the OS. Stopping the listener leaves nothing on
        // that port, so the client's connection is refused.
        var port = new TcpListener(IPAddress.Loopback, 0);
        port.Start();
        int closed = ((IPEndPoint)port.LocalEndpoint).Port;
        port.Stop();
        PointTo(server, closed);
        Player.Load("Title", data);
        Choose("Kakao", "buttonStart");
        Assert.True(Until(() => Player.Run("show").Contains("\"CANT CONNECT SERVER\"")));

        // A second host reporting version 9.0.0 is started on its own ports, and the client is
        // pointed at it in place of the test's server.
        var newer = new ServerHost(new Options { Version = "9.0.0" });
        newer.Start();
        PointTo(newer, newer.GatewayPort);
        Player.Load("Title", data);
        Choose("Kakao", "buttonStart");
        // Success is the label showing the table's text 810708.
        Assert.True(Until(() => Player.Run("show").Contains("lblSpeech \"" + TextTableManager.Instance.getText(810708) + "\"")));
        Player.Wait(1);
        Assert.DoesNotContain(AndroidJavaObject.Calls, c => c.StartsWith("setPopupUpdateBanner("));  // no YD ad view here
        Assert.Equal("Title", Application.loadedLevelName);
        newer.Stop();  // the link drops on the title: the title starts again, with its terms
        Assert.True(Until(() => GameObject.Find("btnAgreementOK") != null));
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void LoadingReadsTheTablesAndAsksForTheStartData()
    {
        Player.Load("Patch", data);
        Assert.True(InScene("Title"));
        Choose("Kakao", "buttonStart");
        Assert.True(InScene("LoadingFieldlabTowerFromTitle"));
        // Loading the tables and the start data gets a 20-second limit instead of the default 10.
        Assert.True(InScene("FieldLabTower", 20));
        Assert.True(EventManager.Instance.eventTableDict.Count > 0);
        // Exactly six quests are expected in the loaded quest table, and quest 31001 must start as
        // Available.
        Assert.Equal(6, QuestManager.Instance.questInfoDict.Count);
        Assert.Equal(QuestManager.QuestStep.Available, UserManager.Instance.quests[31001].step);
        Assert.True(MonsterInfoManager.Instance.monsterInfoDict.Count > 0);
        // getText must return something other than the id in dashes, so id 810002 resolved.
        Assert.NotEqual("-810002-", TextTableManager.Instance.getText(810002));
    }

    [Fact]
    public void ReloginRefreshesThePlayerAndTitleIsReachedAgain()
    {
        Player.Load("Title", data);
        Choose("Kakao", "buttonStart");
        Assert.True(InScene("LoadingFieldlabTowerFromTitle"));
        long id = UserManager.Instance.accountID;
        // The token is changed only on the server. Seeing 77 on the client below shows the
        // reconnect fetched the player again.
        server.Change(s => s.Find(id).User.Token = 77);

        NetworkManager.Instance.isReconnect = true;
        NetworkManager.Instance.Connect();
        // Both parts must hold: the new token, and isReconnect cleared once the reconnect
        // finished.
        Assert.True(Until(() => UserManager.Instance.userInfo.Token == 77 && !NetworkManager.Instance.isReconnect));

        Assert.True(InScene("FieldLabTower"));
        server.Stop();  // the link drops in the field: the code fades out and goes back to Title
        Assert.True(InScene("Title"));
    }

    [Fact]
    public void ASecondLoginFromOptionsReachesTheLab()
    {
        Player.Load("Patch", data);
        Assert.True(InScene("Title"));
        Choose("Kakao", "buttonStart");
        Assert.True(InScene("FieldLabTower", 20));
        foreach (string button in new[] { "btnInventory", "btnOption", "btnToTitleScene" })
        {
            Player.Wait(0.5);
            Assert.Equal("", Player.Run("tap " + button));
        }
        Assert.True(InScene("Title"));
        Assert.Null(GameObject.Find("fieldLabTower"));  // the lab's scene is gone with it
        Assert.True(Until(() => GameObject.Find("btnAgreementOK") != null));  // a guest is asked the terms again
        Player.Wait(0.2);
        Player.Run("tap btnAgreementOK");
        Player.Run("tap btnInformationOK");
        // buttonStart is awaited because it appears only after both terms popups are closed.
        Assert.True(Until(() => GameObject.Find("buttonStart") != null));
        Assert.Equal("", Player.Run("tap buttonStart"));
        Assert.True(InScene("LoadingFieldlabTowerFromTitle"));
        Assert.True(InScene("FieldLabTower", 20));
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void FacebookLoginShowsThePlayersIdInTheOptions()
    {
        Player.Load("Title", data);
        Choose("USA", "buttonFacebookStart");
        Assert.True(InScene("FieldLabTower", 20));
        foreach (string button in new[] { "btnInventory", "btnOption" })
        {
            Player.Wait(0.5);
            Assert.Equal("", Player.Run("tap " + button));
        }
        // The expected number is the same 100001 used as the Kakao test user's id.
        Assert.Contains("txtKakaoMembersipNumber \"100001\"", Player.Run("show"));  // the local player's Facebook id
    }

    [Fact]
    public void TheFirstLoginsEventPopupShowsTheEventTower()
    {
        // The second lambda sets the account's level to 5 before the lab starts. The first lambda
        // then goes to the tower and checks the event tower's name against text 836001.
        LabPlay.InLab(host =>
        {
            LabPlay.Tap("btnLabToTower");
            LabPlay.Tap("btnEventTower");
            Assert.Equal(LabPlay.Text(836001), LabPlay.Label("labelName"));
        }, (a, s) => a.User.Lv = 5);
    }

    [Fact]
    public void TitleArtFallsBackToResources()
    {
        Player.Load("Title", data);
        Player.Wait(0.3);
        // The title art textures are checked by name as loaded into the UITexture components after
        // a short wait.
        Assert.Equal("img_bg2", GameObject.Find("imgBG").GetComponent<UITexture>().mainTexture.name);
        Assert.Equal("img_title", GameObject.Find("imgTitle").GetComponent<UITexture>().mainTexture.name);
    }
}
