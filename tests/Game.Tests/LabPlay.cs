using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

// Plays a player into the FieldLabTower scene as a player reaches it (patch, title, Kakao login, loading) against
// the server stand-in on free ports, and the taps and looks the screen jobs' tests use there.
public static class LabPlay
{
    static readonly string Data = Path.Combine(Path.GetTempPath(), "lab-tests-data");
    // The key the local player's login is found by (stubs/Sdk/LocalPlayer.txt): its Kakao id, or in the USA service its
    // Facebook access token.
    static string LoginKey(string service) => service == "Kakao" ? "100001" : "local-access-token";

    // The server's options with the world the stand-in ships (stubs/GameServer/World.json) and no state file.
    public static Options ShippedWorld => new Options { World = Path.Combine(AppContext.BaseDirectory, "World.json") };

    // Starts the servers (with options, else an empty world and no file), lets prepare set up the player's account
    // (made before the login under the key the local player logs in with, unless the world holds it), plays to the lab
    // (in the Kakao service, unless another is named), runs the test and stops the servers.
    public static void InLab(Action<ServerHost> test, Action<Account, State> prepare = null, Options options = null, string service = "Kakao")
    {
        var host = new ServerHost(options ?? new Options());
        host.Start();
        MT2.ServerInfo saved = MT2.Instance.serverInfo;
        MT2.Instance.serverInfo = new MT2.ServerInfo { ServerBaseAddress = "127.0.0.1", ServerBasePort = (ushort)host.GatewayPort,
            PatchLoadingBaseURL = host.PatchUrl, AssetBundleBaseDirectory = host.Options.AssetDir };
        MT2.Instance.uiLastTower = 1000;  // as a new run of the game starts: the last tower shown is kept in memory only
        try
        {
            // A player who has finished the tutorial (property 9991 = -1), unless prepare says otherwise; a Kakao player's
            // account id is their Kakao user id, as their sign-up made it.
            host.Change(s => { Account a = s.Accounts.Values.FirstOrDefault(x => x.LoginKey == LoginKey(service)) ?? s.NewAccount(LoginKey(service), service == "Kakao" ? LoginKey(service) : null); a.SetProp(9991, -1); prepare?.Invoke(a, s); });
            Directory.CreateDirectory(Data);
            foreach (string file in new[] { "UserEnv.txt", "NewMark.txt", "KakaoTokenCache.txt" }) File.Delete(Path.Combine(Data, file));
            ToLab(service);
            test(host);
            Assert.Empty(EngineHost.Errors);
        }
        finally { host.Stop(); MT2.Instance.serverInfo = saved; }
    }

    // Starts the game from the patch scene with the data folder as it is (a later start keeps what the last one saved)
    // and plays to the lab.
    public static void ToLab(string service = "Kakao")
    {
        Player.Load("Patch", Data);
        var clock = Stopwatch.StartNew();
        while (Application.loadedLevelName != "FieldLabTower" || Label("lblMonsterCount") == "")
        {
            Assert.True(clock.Elapsed.TotalSeconds < 60, "the lab did not open");
            foreach (string button in new[] { "ButtonServer" + service, "btnAgreementOK", "btnInformationOK", service == "Kakao" ? "buttonKakaoStart" : "buttonFacebookStart" })
                if (GameObject.Find(button) != null) Player.Run("tap " + button);
            Player.Wait(0.1);
        }
        Player.Wait(0.5);
    }

    public static string Label(string name) => GameObject.Find(name)?.GetComponent<UILabel>().text ?? "";
    public static string Text(int id) => TextTableManager.Instance.getText(id);
    public static T Top<T>() where T : Component => PWManager.Instance.pwm.popupSequenceList.Last().GetComponent<T>();
    public static User Server(ServerHost host) => host.Account(UserManager.Instance.accountID).User;
    public static fieldLabTower Lab => PWManager.Instance.pwm.LabMainScript();

    public static void Tap(string name, double wait = 0.5)
    {
        Assert.Equal("", Player.Run("tap " + name));
        Player.Wait(wait);
    }

    // A tap (held that long: a long press) on one of several objects of one name (list rows), as a player makes it:
    // NAME#N, its place among the active objects of that name in the order show lists them.
    public static void Tap(GameObject one, double wait = 0.5, int holdSeconds = 0)
    {
        int n = EngineHost.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>()).Where(t => t.name == one.name).ToList().IndexOf(one.transform) + 1;
        Tap(one.name + "#" + n + (holdSeconds > 0 ? " " + holdSeconds : ""), wait);
    }
}
