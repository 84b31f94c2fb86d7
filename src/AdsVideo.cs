/*
 * A tap asks MyAdClony to play ad 1. BonusVideo adds DataGame.FBBonusShare diamonds, saves, shows
 * the amount for 4 seconds, plays sound 6 half a second later and refreshes the diamond text.
 */
using UnityEngine;

public class AdsVideo : MonoBehaviour
{
    public static AdsVideo instace;

    void Awake()
    {
        instace = this;
    }

    // tap : play video diamond
    void OnMouseDown()
    {
        MyAdClony._intance.PlayAd(1);
    }

    /**
     * video finished : free diamond
     */
    public void BonusVideo()
    {
        Game._Diamond.Add(DataGame.FBBonusShare);
        SaveGame.current.SaveAll();
        TextDialog.instance._ShowMeesergerText("Got free :" + DataGame.FBBonusShare, Game.instance.GetCameraPosition(0f), TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 4f);
        Sound.Instance.PlaySoundFXDelayTime(6, 0.5f);
        Game.instance.UpdateTextDiamond();
    }
}
