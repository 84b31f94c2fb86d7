/*
 * Turns ad event strings into game effects. A reward-approved event grants 500 gold, logs a screen
 * view, plays a sound, refreshes the coin text and hides VideoObjectGold. Display or video-start
 * events freeze game time and audio, and hide or video-stop events restore them.
 */
using UnityEngine;

public class AppLovinAdEventListener : MonoBehaviour
{
	public GameObject VideoObjectGold;
	
	void onAppLovinEventReceived(string ev)
	{
        Debug.Log(ev);
        // This is a substring match rather than an exact one, so an event that carries extra text
        // around this marker still pays out.
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            AllGame.current.googleAnalytics.LogScreen("ShowVideo Ads Gold Applovin");

            Game._Coin.Add(500);
            TextDialog.instance._ShowMeesergerText("Get free 500 Gold!", Game.instance.GetCameraPosition(0f),TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 4f);
            
            Sound.Instance.PlaySoundFXDelayTime(6, 0.5f);
            Game.instance.UpdateTextCoin();
            VideoObjectGold.SetActive(false);
        }
        if (string.Equals(ev, "DISPLAYEDINTER")|| string.Equals(ev, "VIDEOBEGAN"))
        {
            Time.timeScale = 0;
            AudioListener.pause = true;
        }
        if (string.Equals(ev, "HIDDENINTER")|| string.Equals(ev, "VIDEOSTOPPED"))
        {
            // Speed comes back through Game rather than by setting timeScale to 1, so the speed
            // that was active before the ad is restored.
            Game.instance.SetCurrentSpeedGame();
            AudioListener.pause = false;
        }
    }
}
