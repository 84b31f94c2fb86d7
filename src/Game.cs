/*
 * Holds the game's shared numbers. Awake adds an _Int component to its own object for coin,
 * diamond, energy and each of the four skill levels and stores them in statics, so those statics
 * are null until Game wakes. The UpdateText methods copy a counter into its text mesh and commit
 * it, and the speed methods set Time.timeScale to 1 or to _speedGame. SetWinLose restores normal
 * speed and, on a win, raises DataGame.LevelMaxCurrent by one while it is below
 * DataGame._MAXLEVEL, then saves.
 */
using UnityEngine;
using GooglePlayGames;

public class Game : MonoBehaviour
{
    public static Game instance;
    // coin, diamond, energy
    public static _Int _Coin, _Diamond, _E;
    // level of the four elements' skills
    public static _Int[] _levelSkill = new _Int[4];
    // hero being placed : -1 none
    public static int _statePlayerTemp = -1;
    // 0 to 4, one step a frame
    public static int _framecount = 0;
    // speed of the game
    public float _speedGame = 1f;

    public tk2dTextMesh TextCoin;
    public tk2dTextMesh TextDiamond;
    public tk2dTextMesh TextE;

    void Awake()
    {
        instance = this;
        _InitInt(ref _Coin);
        _InitInt(ref _Diamond);
        _InitInt(ref _E);
        for (int i = 0; i < _levelSkill.Length; i++)
        {
            _InitInt(ref _levelSkill[i]);
        }
        PlayGamesPlatform.Activate();
    }

    /// <summary>
    /// Each call replaces the reference with a new component on this object, holding value (0 by
    /// default).
    /// </summary>
    void _InitInt(ref _Int obj, int value = 0)
    {
        obj = gameObject.AddComponent<_Int>();
        obj.Set(value);
    }

    // Update is called once per frame
    void Update()
    {
        // The count cycles 0, 1, 2, 3, 4, 0: from 4, (4 + 1) % 5 gives 0.
        _framecount = (_framecount + 1) % 5;
    }

    public void UpdateTextCoin()
    {
        TextCoin.text = _Coin.Get().ToString();
        TextCoin.Commit();
    }

    public void UpdateTextDiamond()
    {
        TextDiamond.text = _Diamond.Get().ToString();
        TextDiamond.Commit();
    }

    public void UpdateTextE()
    {
        TextE.text = _E.Get().ToString();
        TextE.Commit();
    }

    public Vector3 GetCameraPosition(float y)
    {
        return new Vector3(Camera.main.transform.position.x, y, 0);
    }

    /**
     * normal speed while a dialog is up
     */
    public void SetTemplateNormalSpeedGame()
    {
        Time.timeScale = 1f;
    }

    public void SetCurrentSpeedGame()
    {
        Time.timeScale = _speedGame;
    }

    public void ChangeStateToGamePlayFromSubState()
    {
        MainGame.instance._state = MainGame._STATE_GAMEPLAY;
        SetCurrentSpeedGame();
    }

    /**
     * back at select level or before : actors clear
     */
    public bool StateReset()
    {
        // This is true for every state numbered at or below _STATE_SELECTLEVEL, so it depends on
        // the order of MainGame's state numbers.
        return MainGame.instance._state <= MainGame._STATE_SELECTLEVEL;
    }

    public void SetWinLose(bool win)
    {
        SetTemplateNormalSpeedGame();
        if (win)
        {
            // At the maximum the level stays put but is still saved; a loss only restores normal
            // speed.
            if (DataGame.LevelMaxCurrent.Get() < DataGame._MAXLEVEL)
            {
                DataGame.LevelMaxCurrent.Add(1);
            }
            SaveGame.current.SaveAll();
        }
    }
}
