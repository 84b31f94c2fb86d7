/*
 * Wraps the Facebook SDK and Audience Network for the game. Awake starts or reactivates the SDK,
 * and the SDK's hide callback pauses and resumes game time. LoadInterstitial prepares one
 * interstitial that ShowInterstitial can display once per load. Share posts a link and, on
 * success, grants a diamond bonus and records the share in PlayerPrefs, while login, invite and
 * logout only log their outcome.
 */
using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

using AudienceNetwork;
public class facebookAds : MonoBehaviour
{
    /// <summary>
    /// Points at whichever instance ran Awake last.
    /// </summary>
    public static facebookAds Instance;
    /// <summary>
    /// PlayerPrefs key for the share flag, where 0 or a missing key means no share has been
    /// recorded.
    /// </summary>
    public string dbFBShare = "dbFBShare"; 
    private InterstitialAd interstitialAd;

    public bool isLoaded;
    public Text statusLabel;
    public int FBSharestatus;
    void Awake()
    {
        Instance = this;
        // InitCallback runs once the SDK finishes starting. If the SDK is already running, the
        // activation event is sent at once.
        if (!FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            Debug.Log("FFFFFFFFFFFFFFFFFFFF1111111");
            FB.Init(InitCallback, OnHideUnity);

        }
        else
        {
            // Already initialized, signal an app activation App Event
            FB.ActivateApp();
        }
    }
    void Start()
    {

    }

    #region
    
    /// <summary>
    /// Each call builds a new ad for the DataGame placement id and sets its handlers. Only a
    /// successful load sets isLoaded.
    /// </summary>
    public void LoadInterstitial()
    {
        // A placement_id is required when loading an ad
        interstitialAd = new InterstitialAd(DataGame.FacebookInterAndorid);

        // Set delegates to get notified on changes or when the user interacts with the ad.
        interstitialAd.Register(gameObject);
        interstitialAd.InterstitialAdDidLoad = delegate () {
            Debug.Log("Interstitial ad loaded.");
            isLoaded = true;
        };
        interstitialAd.InterstitialAdDidFailWithError = delegate (string error) {
            Debug.Log("Interstitial ad failed to load with error: " + error);
        };
        interstitialAd.InterstitialAdWillLogImpression = delegate () {
            Debug.Log("Interstitial ad logged impression.");
        };
        interstitialAd.InterstitialAdDidClick = delegate () {
            Debug.Log("Interstitial ad clicked.");
        };
        
        interstitialAd.LoadAd();
    }
    public void ShowInterstitial()
    {
        // isLoaded is cleared after showing, so each loaded ad appears at most once and
        // LoadInterstitial must run again before the next show.
        if (isLoaded)
        {
            interstitialAd.Show();
            isLoaded = false;
        }
    }

    /// <summary>
    /// Releases the ad when this object is destroyed, if one was ever created.
    /// </summary>
    void OnDestroy()
    {
        if (interstitialAd != null)
        {
            interstitialAd.Dispose();
        }

        Debug.Log("InterstitialAdTest was destroyed!");
    }
    #endregion
    #region LoginFB
    private void InitCallback()
    {
        if (FB.IsInitialized)
        {
            // Signal an app activation App Event
            FB.ActivateApp();
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }
    /// <summary>
    /// The SDK calls this when it covers or uncovers the game. timeScale 0 freezes time-based
    /// updates, and 1 restores normal speed.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            // Pause the game - we will need to hide
            Time.timeScale = 0;
        }
        else
        {
            // Resume the game - we're getting focus again
            Time.timeScale = 1;
        }
    }

    public void FBlogin()
    {
        // Requests only the public_profile read permission.
        var perms = new List<string>() { "public_profile" };
        FB.LogInWithReadPermissions(perms, AuthCallBack);
    }
    /// <summary>
    /// An error stops here. Otherwise the current login state is passed to DealWithFBMenus whether
    /// or not login succeeded.
    /// </summary>
    void AuthCallBack(IResult result)
    {
        if (result.Error != null)
        {
            Debug.Log(result.Error);
        }
        else
        {
            if (FB.IsLoggedIn)
            {
                Debug.Log("FB is logged in");

            }
            else
            {
                Debug.Log("FB is not logged in");
            }
            DealWithFBMenus(FB.IsLoggedIn);
        }
    }
    void DealWithFBMenus(bool isLoggedIn)
    {

    }
    public void DisplayUsername(IResult result)
    {
        if (result.Error == null)
        {
            Debug.Log("Hi there, " + result.ResultDictionary["first_name"]);
        }
        else
        {
            Debug.Log(result.Error);
        }
    }
    #endregion
    public void Share()
    {
        shareScore();
    }

    void shareScore()
    {
        // Shares DataGame.FBShareLink with an empty title and description and
        // DataGame.FBShareImage as the picture. The Uri constructor throws if either string is
        // malformed.
        FB.ShareLink(
            new Uri(DataGame.FBShareLink),
            string.Empty,
                     string.Empty,
                        new Uri(DataGame.FBShareImage),
            callback: ShareCallback);
    }
    /// <summary>
    /// The checks run in order: cancel, then error, then any non-empty raw result counts as
    /// success. An empty result with no error does nothing. On success the bonus is granted every
    /// time, not only on the first share.
    /// </summary>
    void ShareCallback(IResult result)
    {
        if (result.Cancelled)
        {
            Debug.Log("Share Cancelled");
        }
        else if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error on share!");
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            SaveShare();
            Game._Diamond.Add(DataGame.FBBonusShare);
            SaveGame.current.SaveAll();
            MyAds.instance.UpdatePositionFbAndUnityVideo();
            TextDialog.instance._ShowMeesergerText("Got free :" + DataGame.FBBonusShare, Game.instance.GetCameraPosition(0f), TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 4f);
            Sound.Instance.PlaySoundFXDelayTime(6, 0.5f);
            Game.instance.UpdateTextDiamond();
            AllGame.current.googleAnalytics.LogScreen("--- ShareFacebook");
        }
    }

    public void Invite()
    {
        FB.Mobile.AppInvite(
           new Uri(DataGame.FBInviteLink),
           new Uri("https://images.example/invite.png"),
           callback: InviteCallback);
    }
    public void LogOut()
    {
        FB.LogOut();
    }
    void InviteCallback(IResult result)
    {
        if (result.Cancelled)
        {
            Debug.Log("Invite Cancelled");
        }
        else if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error on invite!");
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("Success on Invite");
        }
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so this is true until SaveShare has run on
    /// this device.
    /// </summary>
    public bool isFirstShare()
    {
        if (PlayerPrefs.GetInt(dbFBShare) == 0)
        {
            return true;
        }
        return false;
    }

    public void SaveShare()
    {
        FBSharestatus = 1;
        PlayerPrefs.SetInt(dbFBShare, FBSharestatus);
    }

}
