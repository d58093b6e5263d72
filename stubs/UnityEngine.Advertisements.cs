// Stand-in for the rewarded video ad service, which is not rebuilt here: one ad object for the whole
// run, loaded by ad unit id, that when shown raises the events RewardedVideo_Admob handles. It
// prints each event that it raises through Debug.Log.
using System;

namespace UnityEngine.Advertisements
{
    public class RewardedVideoAd
    {
        public static RewardedVideoAd Instance = new RewardedVideoAd();

        public event EventHandler OnAdLoaded;
        public event EventHandler OnAdOpening;
        public event EventHandler OnAdStarted;
        public event EventHandler OnAdRewarded;
        public event EventHandler OnAdClosed;
        public event EventHandler OnAdLeavingApplication;

        public bool isLoaded;

        public void Load(string adUnitId)
        {
            isLoaded = true;
            Raise("OnAdLoaded " + adUnitId, OnAdLoaded);
        }

        /// <summary>Runs a loaded ad through to its end; does nothing when no ad is loaded.</summary>
        public void Show()
        {
            if (!isLoaded)
            {
                return;
            }
            isLoaded = false;
            Raise("OnAdOpening", OnAdOpening);
            Raise("OnAdStarted", OnAdStarted);
            Raise("OnAdRewarded", OnAdRewarded);
            Raise("OnAdClosed", OnAdClosed);
        }

        void Raise(string name, EventHandler handler)
        {
            Debug.Log("RewardedVideoAd " + name);
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
