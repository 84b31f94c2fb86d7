/*
 * A tap asks MyAdClony to play ad 0. BonusVideo adds 500 coins, saves, shows the gain for 4
 * seconds, plays sound 6, refreshes the coin text and, unlike the diamond video, hides its button.
 */
using UnityEngine;

public class VideoGold : MonoBehaviour
{
    public static VideoGold instace;

    void Awake()
    {
        instace = this;
    }

    // tap : play video gold
    void OnMouseDown()
    {
        MyAdClony._intance.PlayAd(0);
    }

    /**
     * video finished : 500 gold
     */
    public void BonusVideo()
    {
        Game._Coin.Add(500);
        SaveGame.current.SaveAll();
        TextDialog.instance._ShowMeesergerText("Get free 500 Gold!", Game.instance.GetCameraPosition(0f), TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 4f);
        Sound.Instance.PlaySoundFXDelayTime(6, 0.5f);
        Game.instance.UpdateTextCoin();
        gameObject.SetActive(false);
    }
}
