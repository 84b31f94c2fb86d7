using UnityEngine;

/// <summary>
/// Main menu state. On init it does not wait for input and moves straight on to level select.
/// </summary>
public class StateMainMenu : MonoBehaviour
{
    public static StateMainMenu instance;
    //state : state main menu
    public int _state = MainGame._STATE_MAINMENU;
    //Select object gameobject
    private GameObject selected;
    //check touch GameObject minmap
    Collider2D[] hit = new Collider2D[1];
   

    void Awake()
    {
        instance = this;
        //init state 
        _state = MainGame._STATE_MAINMENU;
        // Every state class subscribes to the same InitState event and filters it by _state.
        MyEvent.GetInstance().InitState += new MyEvent.EventHandler2(InitState);
    }
    /**
     * Init State status
     */
    void InitState(int state)
    {
        if (_state == state)
        {
            // First Play Game
            if (SaveGame.current.IsFirstPlayGame())
            {
                GooglePlay.LoginGooglePlay();
            }
            else
            {
                AllGame.current.googleAnalytics.LogScreen("Return Lan 2 :  " + DataGame.MyVersion);
            }
           
            // Runs in both branches, so the menu hands off to level select on every init, the same
            // as the Play button.
            MyEvent.GetInstance().OnChangeState(MainGame._STATE_SELECTLEVEL);
        }
    }

    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
        CheckTouchDown();
    }

    //---------------------------------------------------------------------------------------------------
    //funtion is called when user clicks
    public void CheckTouchDown()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 vec = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // With no hit, the selection stays null and checkGameObject returns early.
            selected = (Physics2D.OverlapPointNonAlloc(vec, hit) >= 1) ? hit[0].gameObject : selected;
            checkGameObject(selected);
            if(selected)
                selected = null;
        }
    }

    /**
     * check gameObject 
     */
    public void checkGameObject(GameObject selected)
    {
        if (!selected)
        {
            return;
        }
        //selected play template
        if (selected.transform.name.CompareTo("Play") == 0)
        {
            //convert state to state select level
            MyEvent.GetInstance().OnChangeState(MainGame._STATE_SELECTLEVEL);
        }
       
    }
}
