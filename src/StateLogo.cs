/*
 * Times the logo screen: after two seconds it requests an interstitial ad once, and at six seconds
 * it shows that ad and asks MainGame, through MyEvent, to move to the loading-logo state. Both ad
 * calls are skipped when SaveGame reports a first play.
 */
using UnityEngine;

public class StateLogo : MonoBehaviour
{
    public static StateLogo instance;
    //time state logo will switch to state loading logo
    private float _time;
    //state : state logo
    public int _state = MainGame._STATE_LOGO;

    private float _MaxTime = 6.0f;

    /// <summary>
    /// Cleared after the first request so the ad loads only once.
    /// </summary>
    bool CallRequestAds = true;

    void Awake()
    {
        instance = this;
        //assign initstate
        MyEvent.GetInstance().InitState += new MyEvent.EventHandler2(InitState);
    }

    void InitState(int state)
    {
    }

   void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
       
        _time += Time.deltaTime;
        if (CallRequestAds)
        {
            if (_time >= 2f)
            {
                if (!SaveGame.current.IsFirstPlayGame()) 
                {
                    facebookAds.Instance.LoadInterstitial();
                }
                CallRequestAds = false;
            }
        }

        if (_time >=_MaxTime)
        {
            // Resetting restarts the six-second count while this component keeps updating; the
            // two-second ad load is not repeated because CallRequestAds stays false.
            _time = 0;

            if (!SaveGame.current.IsFirstPlayGame()) 
            {
                facebookAds.Instance.ShowInterstitial();
            }
            MyEvent.GetInstance().OnChangeState(MainGame._STATE_LOADINGLOGO);
        }
    }

}
