/*
 * Stores Game's counters and the highest level in PlayerPrefs. SaveAll writes Coin, Diamond, E,
 * LevelSkill0–3 and LevelMax; Load, hooked to MyEvent's _Load in Awake, reads them back, with 0
 * for any key never saved. IsFirstPlayGame stays true until the first SaveAll writes Coin.
 */
using UnityEngine;

public class SaveGame : MonoBehaviour
{
    public static SaveGame current;

    void Awake()
    {
        current = this;
        // assign load
        MyEvent.GetInstance()._Load += new MyEvent.EvenHandleLoad(Load);
    }

    /**
     * nothing saved yet
     */
    public bool IsFirstPlayGame()
    {
        return !PlayerPrefs.HasKey("Coin");
    }

    public void SaveAll()
    {
        PlayerPrefs.SetInt("Coin", Game._Coin.Get());
        PlayerPrefs.SetInt("Diamond", Game._Diamond.Get());
        PlayerPrefs.SetInt("E", Game._E.Get());
        for (int i = 0; i < Game._levelSkill.Length; i++)
        {
            PlayerPrefs.SetInt("LevelSkill" + i, Game._levelSkill[i].Get());
        }
        PlayerPrefs.SetInt("LevelMax", DataGame.LevelMaxCurrent.Get());
    }

    void Load()
    {
        Debug.Log("Load Data game");
        // Load needs the _Int components that Game.Awake creates, since it calls Set on them.
        Game._Coin.Set(PlayerPrefs.GetInt("Coin"));
        Game._Diamond.Set(PlayerPrefs.GetInt("Diamond"));
        Game._E.Set(PlayerPrefs.GetInt("E"));
        for (int i = 0; i < Game._levelSkill.Length; i++)
        {
            Game._levelSkill[i].Set(PlayerPrefs.GetInt("LevelSkill" + i));
        }
        DataGame.LevelMaxCurrent.Set(PlayerPrefs.GetInt("LevelMax"));
    }
}
