using UnityEngine;

public class StartAppAds : MonoBehaviour
{
    public static StartAppAds instance;
	// Use this for initialization
	void Awake () {

        instance = this;
	}
    void Start()
    {
       
    }
	// Update is called once per frame
	void Update () {
	
	}
    //---------------------------
    public void ShowSplash()
    {

    }
    public void ShowAd()
    {

    }
    public void InitVideoAd()
    {
      
    }
    public void ShowVideoAd()
    {

    }
}
