/*
 * Drives the start-up scene with timed waits and checks the printed text and State, for a first
 * play and again after a save, to see when loading, sign-in, the interstitial and level selection
 * happen.
 */
using UnityEngine;
using Xunit;

public class StartUpTests : SceneTest
{
    [Fact]
    public void FirstPlayLoadsAndSignsInOnTheWayToLevelSelection()
    {
        // With the next wait, this places the switch from logo to level selection between 5.9 and
        // 6.9 seconds.
        Run("wait 5.9");
        Assert.Equal(MainGame._STATE_LOGO, State);
        string printed = Run("wait 1");
        Assert.Contains("Load Data game", printed);
        Assert.Contains("You've successfully logged in", printed);
        Assert.DoesNotContain("Interstitial", printed);
        Assert.Equal(MainGame._STATE_SELECTLEVEL, State);
    }

    [Fact]
    public void ReturningPlayerGetsTheSavedValuesTheInterstitialAndTheAnalyticsScreen()
    {
        Run("wait 0.1");
        Game._Coin.Set(120);
        Game._Diamond.Set(45);
        Game._E.Set(7);
        Game._levelSkill[2].Set(2);
        DataGame.LevelMaxCurrent.Set(3);
        SaveGame.current.SaveAll();
        Start();
        // Waits add up: the interstitial loads after 2.0 seconds and by 2.1.
        Assert.DoesNotContain("Interstitial ad loaded", Run("wait 1.9"));
        Assert.Contains("Interstitial ad loaded", Run("wait 0.2"));
        // No impression by 5.9 seconds (2.1 + 3.8), then one by 6.1.
        Assert.DoesNotContain("impression", Run("wait 3.8"));
        string printed = Run("wait 0.2");
        Assert.Contains("Interstitial ad logged impression", printed);
        Assert.Contains("screen Return Lan 2 :  60", printed);
        Assert.DoesNotContain("You've successfully logged in", printed);
        // Values set before SaveAll must come back unchanged after Start.
        Assert.Equal(new[] { 120, 45, 7, 2, 3 }, new[] { Game._Coin.Get(), Game._Diamond.Get(), Game._E.Get(), Game._levelSkill[2].Get(), DataGame.LevelMaxCurrent.Get() });
    }
}
