using UnityEngine;

/// <summary>
/// First state. Loads game data and moves to the main menu, either when InitState fires with this
/// state or when BGLoadingLogo is tapped.
/// </summary>
public class StateLoadingLogo : MonoBehaviour
{
    public static StateLoadingLogo instance;
    // state : state loading logo
    public int _state = MainGame._STATE_LOADINGLOGO;

    //Select object gameObject
    private GameObject selected;
    //check touch GameObject minmap
    Collider2D[] hit = new Collider2D[1];
    
     /// <summary>
     /// Subscribes in Awake. InitState is raised for every state, and the guard below filters it.
     /// </summary>
     void Awake()
     {
         instance = this;
         //init state
         _state = MainGame._STATE_LOADINGLOGO;;
         // assign InitState
         MyEvent.GetInstance().InitState += new MyEvent.EventHandler2(InitState);
     }
     void Start()
     {
         Debug.Log("Start LoadingLogo");
     }

     // Update is called once per frame
     void Update()
     {
         // check touch
         CheckTouchDown();
     }

     /**
      * Init state
      */
     public void InitState(int state)
     {
         // Reacts only when the initialised state is this one.
         if (_state == state)
         {
             //load Data game
             MyEvent.GetInstance().OnLoad();
             //call function  convert state to state main menu
             MyEvent.GetInstance().OnChangeState(MainGame._STATE_MAINMENU);
         }
     }    //---------------------------------------------------------------------------------------------------
    //function kich su kien khi click
    public void CheckTouchDown()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 vec = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // With no hit, the selection stays null and the check returns early.
            selected = (Physics2D.OverlapPointNonAlloc(vec, hit) >= 1) ? hit[0].gameObject : selected;
             checkGameObject(selected);
             if (selected)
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
         // A tap does the same as init, with OnLoad always called before the state change.
         if (selected.transform.name.CompareTo("BGLoadingLogo") == 0)
         {
             //load Data game
             MyEvent.GetInstance().OnLoad();
             //call function  convert state to state main menu
             MyEvent.GetInstance().OnChangeState(MainGame._STATE_MAINMENU);
         }
    }
}
