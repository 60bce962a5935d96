/*
 * Checks that the logo scene shows its logo and makes a tracking call, and that the title scene
 * follows after about three and a half seconds.
 */
using UnityEngine;
using Xunit;

public class LogoTests
{
    [Fact]
    public void LogoShowsThenTitleLoadsAfterThreeSeconds()
    {
        Player.Load("Logo");
        Player.Wait(1);
        Assert.Equal("scene Logo\nCompanyLogoMain\nlaunch\n", Player.Run("show"));
        Assert.Contains(Partytrack.Calls, c => c.Contains("sample"));
        Player.Run("wait 2.5");
        Assert.StartsWith("scene Title\n", Player.Run("show"));
        Assert.Empty(EngineHost.Errors);
    }
}
