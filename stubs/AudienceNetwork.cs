// Stand-in for Facebook's Audience Network interstitial (AudienceNetwork.InterstitialAd): no ad server is
// reached. A load answers loaded on a later frame; a show of a loaded ad logs its impression.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public class InterstitialAd
    {
        readonly string _placementId;
        bool _loaded;

        public Action InterstitialAdDidLoad;
        public Action<string> InterstitialAdDidFailWithError;
        public Action InterstitialAdWillLogImpression;
        public Action InterstitialAdDidClick;

        public InterstitialAd(string placementId) { _placementId = placementId; }

        public void Register(GameObject gameObject) { }

        public bool LoadAd()
        {
            Engine.Later(() => { _loaded = true; InterstitialAdDidLoad?.Invoke(); });
            return true;
        }

        public bool Show()
        {
            if (!_loaded) return false;
            _loaded = false;
            Debug.Log("interstitial " + _placementId);
            InterstitialAdWillLogImpression?.Invoke();
            return true;
        }

        public void Dispose() { _loaded = false; }
    }
}
