/*
 * Passes game state numbers between components through two int events and one parameterless event,
 * each raised by an On method that does nothing when no handler is attached. GetInstance finds the
 * scene's MyEvent on first use and caches it in a static field, returning null while none exists.
 */
using UnityEngine;

public class MyEvent : MonoBehaviour
{
    // delagate 
    public delegate void EventHandler(int state);
    public event EventHandler ChangeState;
    //Event change state
    //call change state
    public void OnChangeState(int state)
    {
        if (ChangeState != null)
        {
            ChangeState(state);
        }
    }

    // delagate InitState
   public delegate void EventHandler2(int state);
   public event EventHandler2 InitState;
    //Call init state
    public void OnInitState(int state)
    {
        if(InitState != null)
        {
            InitState(state);
        }
    }
    static MyEvent instance = null;
    // delagate Load
    public delegate void EvenHandleLoad();
    public event EvenHandleLoad _Load;

    public void OnLoad()
    {
        if(_Load != null)
        {
            _Load();
        }
    }

    void Awake() 
    {
      
    }

    /**
     * get instance
    */
    public static MyEvent GetInstance()
    {
        if(instance == null)
        {
            instance = FindObjectOfType<MyEvent>();
        }
        return instance;
    }
}
