// Stand-in for the AdColony SDK: no ad server is reached. Configure answers its zones, a request answers
// an ad for a configured zone, a show plays the ad (opened, reward granted, closed), each on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AdColony
{
    public enum AdOrientationType { AdColonyOrientationPortrait, AdColonyOrientationLandscape, AdColonyOrientationAll }

    public enum AdsIAPEngagementType { AdColonyIAPEngagementEndCard, AdColonyIAPEngagementAutomatic }

    public class AppOptions
    {
        public string UserId;
        public AdOrientationType AdOrientation;
    }

    public class AdOptions
    {
        public bool ShowPrePopup, ShowPostPopup;
    }

    public class Zone
    {
        public string Identifier;
    }

    public class InterstitialAd
    {
        public string ZoneId;
        public bool Expired;
    }

    public static class Ads
    {
        static List<Zone> _zones = new List<Zone>();

        public static event Action<List<Zone>> OnConfigurationCompleted;
        public static event Action<InterstitialAd> OnRequestInterstitial;
        public static event Action<string> OnRequestInterstitialFailedWithZone;
        public static event Action<InterstitialAd> OnOpened;
        public static event Action<InterstitialAd> OnClosed;
        public static event Action<InterstitialAd> OnExpiring;
        public static event Action<InterstitialAd, string, AdsIAPEngagementType> OnIAPOpportunity;
        public static event Action<string, string> OnCustomMessageReceived;
        public static event Action<string, bool, string, int> OnRewardGranted;

        /// <summary>
        /// appId and appOptions are ignored here; AdColony uses them to register the app.
        /// </summary>
        public static void Configure(string appId, AppOptions appOptions, params string[] zoneIds)
        {
            Engine.Later(() =>
            {
                _zones = zoneIds.Select(z => new Zone { Identifier = z }).ToList();
                OnConfigurationCompleted?.Invoke(_zones);
            });
        }

        public static void RequestInterstitialAd(string zoneId, AdOptions adOptions)
        {
            Engine.Later(() =>
            {
                if (_zones.Any(z => z.Identifier == zoneId)) OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId });
                else OnRequestInterstitialFailedWithZone?.Invoke(zoneId);
            });
        }

        public static void ShowAd(InterstitialAd ad)
        {
            Engine.Later(() =>
            {
                OnOpened?.Invoke(ad);
                Debug.Log("video " + ad.ZoneId);
                // Here the reward always reports success, the name "reward" and amount 1, and it
                // fires with opened and closed in the same frame, whereas AdColony reports the
                // zone's own reward once the video has played.
                OnRewardGranted?.Invoke(ad.ZoneId, true, "reward", 1);
                ad.Expired = true;
                OnClosed?.Invoke(ad);
            });
        }
    }
}
