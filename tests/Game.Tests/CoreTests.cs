/*
 * Drives the title scene through Player to check two pieces of game-wide state: the popup queue
 * that PopupWindowManager keeps, and the server settings and user environment held by MT2. The
 * popup test queues two popups and runs the sequence, so the one added last shows on top. The MT2
 * test saves the environment, blanks the in-memory values, and loads them back.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The popup queue of the game scene, and MT2's settings asset and saved user environment.
public class CoreTests
{
    [Fact]
    public void PopupQueueShowsStacksAndCloses()
    {
        Player.Load("Title");
        Player.Prefabs["Prefab/popupCommon"] = typeof(popupCommon);
        // The new component is what PWManager hands out, which the Assert.Same below checks.
        PopupWindowManager pwm = new GameObject("PopupWindowManager").AddComponent<PopupWindowManager>();
        Assert.Same(pwm, PWManager.Instance.pwm);

        pwm.AddPopupCommonConfirm("first");
        pwm.AddPopupCommon(false, "second", null);
        GameObject top = pwm.executePopupSequence();
        Assert.Equal("second", top.GetComponent<popupCommon>().txtMessage.text);
        Assert.Same(pwm.PanelDlgRoot.transform, top.transform.parent);
        // Depths are exact: the top popup is at -200, with the black blank one unit nearer, while
        // the other queued popup stays at scale 0 until it is shown.
        Assert.Equal(-200f, top.transform.localPosition.z);
        Assert.Equal(-199f, pwm.spriteBlankBlack.transform.localPosition.z);
        Assert.Equal(0f, pwm.popupSequenceList[0].transform.localScale.x);

        // After 0.3 seconds the opening animation has reached full scale. After the No tap, 0.4
        // seconds lets the close finish and destroy the object, which Unity's == null then
        // reports.
        Player.Wait(0.3);
        Assert.Equal(1f, top.transform.localScale.x);
        Assert.Equal("", Player.Run("tap btnNo"));
        Player.Wait(0.4);
        Assert.True(top == null);
        Assert.Single(pwm.popupSequenceList);

        GameObject next = pwm.executePopupSequence();
        Assert.Equal("first", next.GetComponent<popupCommon>().txtMessage.text);
        Assert.Equal(-100f, next.transform.localPosition.z);
    }

    [Fact]
    public void MT2ReadsItsSettingsAndKeepsTheUserEnv()
    {
        Player.Load("Title", Path.Combine(Path.GetTempPath(), "core-tests-data"));
        MT2.ServerInfo info = MT2.Instance.serverInfo;
        Assert.Equal("127.0.0.1", info.ServerBaseAddress);
        Assert.Equal(19000, (int)info.ServerBasePort);
        Assert.Equal("http://127.0.0.1:18080/bundles.txt", string.Format(info.PatchLoadingBaseURL, info.AssetBundleBaseDirectory + ".txt"));

        UserManager.Instance.userEmail = "player@test";
        MT2.Instance.potionPosition = 1;
        MT2.Instance.SaveUserEnv();
        UserManager.Instance.userEmail = string.Empty;
        MT2.Instance.potionPosition = 0;
        MT2.Instance.LoadUserEnv();
        Assert.Equal("player@test", UserManager.Instance.userEmail);
        Assert.Equal(1, MT2.Instance.potionPosition);
        // The potion position is set back so the shared singleton does not carry the value into
        // other tests.
        MT2.Instance.potionPosition = 0;
    }
}
