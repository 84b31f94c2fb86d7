/*
 * Switches the game between screens by tracking a numeric state and showing the matching screen
 * object. Awake stores the singleton and subscribes ChangeState to MyEvent's ChangeState event, so
 * any component calling MyEvent.OnChangeState reaches it. Start shows only the logo. On each
 * handled state, ChangeState hides screens, activates the matching one at the origin, then raises
 * MyEvent's InitState so listeners such as StateLogo can react.
 */
using UnityEngine;

public class MainGame : MonoBehaviour
{

    /// <summary>
    /// Define State
    /// </summary>
    public static int _STATE_LOGO = 0;
    /// <summary>
    /// Each value is one more than the one above, so the states run from 0 to 14 (MAINMENU is 2,
    /// GAMEPLAY is 6, MYADS is 14); static initializers run in textual order, so each line must
    /// stay below the one it reads.
    /// </summary>
    public static int _STATE_LOADINGLOGO = _STATE_LOGO + 1;
    public static int _STATE_MAINMENU = _STATE_LOADINGLOGO + 1;
    public static int _STATE_SELECTLEVEL = _STATE_MAINMENU + 1;
    public static int _STATE_LOADING_GAMEPLAY = _STATE_SELECTLEVEL + 1;
    public static int _STATE_BEFORE_GAMEPLAY = _STATE_LOADING_GAMEPLAY + 1;
    public static int _STATE_GAMEPLAY = _STATE_BEFORE_GAMEPLAY + 1;
    public static int _STATE_PAUSEGAME = _STATE_GAMEPLAY + 1;
    public static int _STATE_UPDATE_ITEM = _STATE_PAUSEGAME + 1;
    public static int _STATE_IAP_COIN = _STATE_UPDATE_ITEM + 1;
    public static int _STATE_IAP_CASH = _STATE_IAP_COIN + 1;
    public static int _STATE_IAP_COIN2 = _STATE_IAP_CASH + 1;
    public static int _STATE_WIN_LOSE = _STATE_IAP_COIN2 + 1;
    public static int _STATE_RATING = _STATE_WIN_LOSE + 1;
    public static int _STATE_MYADS = _STATE_RATING + 1;

    //instance
    public static MainGame instance;

    //game object ststeLoading ...
    public GameObject Logo;
    /// <summary>
    /// All six screen roots must be assigned, because SetDisableAll touches each of them even when
    /// only one is shown.
    /// </summary>
    public GameObject LoadingLogo;
    public GameObject MainMenu;
    public GameObject SelectLevel;
    public GameObject LoadingGamePlay;
    public GameObject PauseGame;

    // current state 
    public int _state;


    /// <summary>
    /// Awake runs before any Start, so the handler is attached before other scripts begin
    /// requesting state changes; a MyEvent must exist in the scene.
    /// </summary>
    void Awake()
    {
        instance = this;
        // assign ChangeState
        MyEvent.GetInstance().ChangeState += new MyEvent.EventHandler(ChangeState);
    }

    void Start()
    {

        // The starting state is set directly, so no InitState event is raised for the logo.
        _state = _STATE_LOGO;
        Logo.SetActive(true);
        Logo.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
   
    }

    void Update()
    {
    }

   
    /**
     * fucntion ChangeState : change game state
     */
    public void ChangeState(int state)
    {
        // The state is stored even for values with no branch below, such as UPDATE_ITEM; those
        // change _state but no screen and raise no InitState.
        _state = state;

            // State Loading Logo
            if (_state == _STATE_LOADINGLOGO)
            {
                // Only the logo is hidden here, not every screen as in the other branches.
                Logo.SetActive(false);
                LoadingLogo.SetActive(true);
                LoadingLogo.transform.position = new Vector3(0, 0, 0) ;
                // Raised after the screen switch, so listeners see the new layout.
                MyEvent.GetInstance().OnInitState(_state);
            }
            else
                //state main menu
                if (_state == _STATE_MAINMENU)
                {
                    SetDisableAll();
                    MainMenu.SetActive(true);
                    MainMenu.transform.position = new Vector3(0.0f, 0.0f, 0.0f);

                    MyEvent.GetInstance().OnInitState(_state);
                }
                else
                    //state select level
                    if (_state == _STATE_SELECTLEVEL)
                    {
                        SetDisableAll();
                        SelectLevel.SetActive(true);
                        SelectLevel.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
                        MyEvent.GetInstance().OnInitState(_state);
                    }
                    else
                        //state gameplay
                        if (_state == _STATE_GAMEPLAY)
                        {
                            // Gameplay and pause only hide every screen, including PauseGame;
                            // showing anything is left to InitState listeners.
                            SetDisableAll();
                            MyEvent.GetInstance().OnInitState(_state);//state playgame
                        }
                        else
                            //state pause game
                            if (_state == _STATE_PAUSEGAME)
                            {
                                SetDisableAll();
                                MyEvent.GetInstance().OnInitState(_state);
                            }
    }

    /// <summary>
    /// Deactivates all six screen roots regardless of the current state.
    /// </summary>
    public void SetDisableAll()
    {
        Logo.SetActive(false);
        LoadingLogo.SetActive(false);
        MainMenu.SetActive(false);
        SelectLevel.SetActive(false);
        LoadingGamePlay.SetActive(false);
        PauseGame.SetActive(false);
    }
}
