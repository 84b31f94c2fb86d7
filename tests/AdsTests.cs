/*
 * Drives the scene through ads, sign-in and social calls, and checks the coins, saved values,
 * pause state and printed output each one leaves. Gold-video rewards pay once, AppLovin events
 * pause and resume the game, an ad shown before the first frame holds the logo screen, and
 * Facebook and leaderboard calls succeed once their answers arrive on a later frame.
 */
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
    [Fact]
    public void GoldVideoPaysOnceOnlyWhenAnAdIsReady()
    {
        // Before any wait no ad has loaded, so the tap shows no video and pays nothing.
        Assert.DoesNotContain("video", Run("tap VideoGold"));
        Assert.Equal(0, Game._Coin.Get());
        Run("wait 0.1");
        ((System.Action<string, bool, string, int>)typeof(AdColony.Ads).GetField("OnRewardGranted", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null))("zone", false, "", 0);
        Assert.Equal(0, Game._Coin.Get());
        string printed = Run("tap VideoGold", "wait 0.1");
        Assert.Contains("Get free 500 Gold!", printed);
        Assert.Contains("text TextCoin: 500", printed);
        Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
        // After one paid video the button is gone, so a second tap finds no active object and the
        // coins stay at 500.
        Assert.False(GameObject.Find("VideoGold"));
        Assert.Contains("no active VideoGold", Run("tap VideoGold"));
        Assert.Equal(500, Game._Coin.Get());
    }

    [Fact]
    public void AppLovinRewardsGoldAndPausesAroundItsAds()
    {
        Run("wait 0.1");
        Assert.Contains("screen ShowVideo Ads Gold Applovin", Run("send AppLovin onAppLovinEventReceived REWARDAPPROVEDINFO"));
        Assert.Equal(500, Game._Coin.Get());
        Assert.False(GameObject.Find("VideoGold"));
        // A video beginning sets timeScale to 0 and pauses audio; hiding the ad restores timeScale
        // 1 and unpauses audio.
        Run("send AppLovin onAppLovinEventReceived VIDEOBEGAN");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(AudioListener.pause);
        Run("send AppLovin onAppLovinEventReceived HIDDENINTER");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void AppLovinAdUpBeforeTheFirstFrameHoldsTheLogoUntilItCloses()
    {
        Run("send AppLovin onAppLovinEventReceived DISPLAYEDINTER");
        // State stays 0 through 7 seconds while the ad is up; it reaches 3 only after the ad hides
        // and another 7 seconds pass.
        Assert.Equal(0, State);
        Run("wait 7");
        Assert.Equal(0, State);
        Run("send AppLovin onAppLovinEventReceived HIDDENINTER", "wait 7");
        Assert.Equal(3, State);
    }

    [Fact]
    public void FacebookInitializesLogsInAndOutAndInvites()
    {
        // Clears the initialized flag by reflection so that Start runs Facebook initialization
        // again.
        typeof(FB).GetProperty("IsInitialized").SetValue(null, false);
        Start();
        Run("wait 0.1");
        Assert.True(FB.IsInitialized);
        facebookAds.Instance.FBlogin();
        Assert.Contains("FB is logged in", Run("wait 0.1"));
        facebookAds.Instance.LogOut();
        Assert.False(FB.IsLoggedIn);
        facebookAds.Instance.Invite();
        Assert.Contains("Success on Invite", Run("wait 0.1"));
    }

    [Fact]
    public void ScoresPostedWhileSignedInReachTheLeaderboards()
    {
        Run("wait 0.1");
        SaveGame.current.SaveAll();
        Start();
        // SaveAll followed by Start acts as a relaunch, and 7 seconds lets sign-in finish. The 900
        // posted right after does not appear on the board, while the 1200 and the count 7 posted
        // later both do.
        Run("wait 7");
        GooglePlay.PostScore(900);
        Run("wait 0.1");
        string printed = Run("tap Leaderboard", "wait 0.1");
        Assert.Contains("You've successfully logged in", printed);
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: \n", printed.Replace("\r", ""));
        GooglePlay.PostScore(1200);
        GooglePlay.PostCount(7);
        Run("wait 0.1");
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: 1200, 7", Run("tap Leaderboard1"));
    }
}
