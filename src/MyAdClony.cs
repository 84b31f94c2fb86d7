using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Wraps AdColony rewarded interstitials. At most one ad is held in Ad, and a new one is requested
/// after each ad closes.
/// </summary>
public class MyAdClony : MonoBehaviour
{
    public static MyAdClony _intance;
    // flag when the ad services have been configured
    bool IsAdInitialized = false;
    // flag when an Ad is preloaded in memory and is available to play
    public bool IsAdAvailable = false;
    // The actual Ad itself
    AdColony.InterstitialAd Ad;
    //state
    int state;
    void Awake()
    {
        // Each Awake overwrites _intance, so the last one loaded wins.
        _intance = this;
    }

	// Use this for initialization
	void Start ()
	{
        ConfigureAds();

        // listen for AdColony configuration events
        AdColony.Ads.OnConfigurationCompleted += (List<AdColony.Zone> zones_) =>
        {
            Debug.Log("AdColony.Ads.OnConfigurationCompleted called");
            // With no zones, IsAdInitialized stays false and no ad is ever requested.
            if (zones_ == null || zones_.Count == 0)
            {
                // uh-oh, no zones!
            }
            else
            {
                IsAdInitialized = true;
                RequestAd();
            }
        };

        // ---
        // listen for windowed Ad events

        // this event is fired if an Ad was successfully preloaded in memory and is available to play
        AdColony.Ads.OnRequestInterstitial += (AdColony.InterstitialAd ad_) =>
        {
            Debug.Log("AdColony.Ads.OnRequestInterstitial called");
            // PlayAd shows this stored ad.
            Ad = ad_;
            IsAdAvailable = true;
        };

        // this event is fired if an Ad request has failed
        AdColony.Ads.OnRequestInterstitialFailedWithZone += (string zoneId) =>
        {
            Debug.Log("AdColony.Ads.OnRequestInterstitialFailedWithZone called, zone: " + zoneId);
            IsAdAvailable = false;
        };

        // this event is fired when an Ad opens in your app making your app inactive
        AdColony.Ads.OnOpened += (AdColony.InterstitialAd ad_) =>
        {
            Debug.Log("AdColony.Ads.OnOpened called");
            IsAdAvailable = false;
        };

        // this event is fired when an Ad closes and your app is active again
        AdColony.Ads.OnClosed += (AdColony.InterstitialAd ad_) =>
        {
            Debug.Log("AdColony.Ads.OnClosed called, expired: " + ad_.Expired);
            IsAdAvailable = false;
            // Asks for the next ad right away so one is ready for the next PlayAd.
            RequestAd();
        };

        // this event is fired when an Ad expires
        AdColony.Ads.OnExpiring += (AdColony.InterstitialAd ad_) =>
        {
            Debug.Log("AdColony.Ads.OnExpiring called");
            // The expired ad is dropped, and no new request is made from here.
            Ad = null;
            IsAdAvailable = false;
        };

        // this event is fired when an Ad opportunity for a specific in-app-purchase item becomes available
        AdColony.Ads.OnIAPOpportunity += (AdColony.InterstitialAd ad_, string iapProductId_, AdColony.AdsIAPEngagementType engagement_) =>
        {
            Debug.Log("AdColony.Ads.OnIAPOpportunity called");
        };

        // ---

        // this event is fired if AdColony's servers send down a custom message
        AdColony.Ads.OnCustomMessageReceived += (string type, string message) =>
        {
            Debug.Log(string.Format("AdColony.Ads.OnCustomMessageReceived called\n\ttype: {0}\n\tmessage: {1}", type, message));
        };

        // this event is fired when a reward has been granted by a rewarded Ad
        AdColony.Ads.OnRewardGranted += (string zoneId_, bool success_, string name_, int amount_) =>
        {
            VideoFinnish(zoneId_, success_, name_, amount_);
        };


    }
    //Video finnish
    void VideoFinnish(string zoneId, bool success, string name, int amount)
    {
        // Rewards are granted only on success. state picks the receiver: 0 goes to VideoGold,
        // anything else to AdsVideo.
        if (!success) return;
        if (state == 0)
        {
            VideoGold.instace.BonusVideo();
        }
        else
        {
            AdsVideo.instace.BonusVideo();
        }
    }
    /**
     * play Ad Video 
     */
    public void PlayAd(int _state)
    {
        // state is stored even when no ad is loaded. A later reward is routed by the last value
        // passed in.
        state = _state;
        if (Ad != null)
        {
            AdColony.Ads.ShowAd(Ad);
        }
    }

	// Update is called once per frame
	void Update ()
	{
	
	}
    /** 
     * request ad
     */
    public void RequestAd()
    {
        // create an ad options container to configure your ad requests
        AdColony.AdOptions options = new AdColony.AdOptions();
        // do not pre-popup that the ad is coming
        options.ShowPrePopup = false;
        // do not post-popup that the ad just completed
        options.ShowPostPopup = false;

        // request a video-based, rewarded Ad
        AdColony.Ads.RequestInterstitialAd(DataGame.CurrencyZoneID, options);
    }

    /**
     * in order to configurate ads functione should be called from the Start function
     */
    void ConfigureAds()
    {
        // OPTIONAL: additional parameters to send to AdColony's server
        AdColony.AppOptions appOptions = new AdColony.AppOptions();
        appOptions.UserId = "foo"; // submit a ad user id for reward postbacks
        appOptions.AdOrientation = AdColony.AdOrientationType.AdColonyOrientationAll; // support both portrait and landscape Ads

        // array of zone ids from your app's ad URL config
        string[] zoneIds = { DataGame.InterstitialZoneID, DataGame.CurrencyZoneID };

        AdColony.Ads.Configure(DataGame.AppID, appOptions, zoneIds);
    }
    
}
