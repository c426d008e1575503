/*
 * Drives StartApp full-page interstitials on Android through two listeners. AdEventListener
 * records whether an ad has loaded, and AdDisplayListener turns the ad being hidden into this
 * class's close event. Initialize must run first, because it creates both listeners and, on mobile
 * only, requests the first load. Each show request then starts the next load, whether or not an ad
 * was ready.
 */
using System;
using UnityEngine;
using StartApp;

namespace FenbeTec
{
    public class StartAppAndroidInterstitialSupport : InterstitialSupport
    {
        private AdEventListener adListener;
        private AdDisplayListener adDisplayListener;
        
        public override event Action OnInterstitialClose;
        public override event Action OnInterstitialFail;

        public override void Initialize()
        {
            adListener = new AdEventListener();
            adDisplayListener = new AdDisplayListener();
            adDisplayListener.OnInterstitialClose += OnInterstitialClosed;
            // Off mobile no load is requested, so the loaded flag stays false and IsAvailable
            // reports false.
            if (Application.isMobilePlatform)
            {
                Debug.Log("Startapp interstitial loadAd");
                StartAppWrapper.loadAd(StartAppWrapper.AdMode.FULLPAGE, adListener);
            }
        }

        private void OnInterstitialClosed()
        {
            if (OnInterstitialClose != null)
            {
                OnInterstitialClose();
            }
        }

        public override bool IsAvailable()
        {
            return adListener.isInterstitialLoaded;
        }

        public override void ShowInterstitial()
        {
            // With an ad loaded, it is shown, the flag is cleared and a new load begins. Otherwise
            // the fail event is raised and a load is requested, so a later call can succeed.
            if (adListener.isInterstitialLoaded)
            {
                StartAppWrapper.showAd(adDisplayListener);
                adListener.isInterstitialLoaded = false;
                StartAppWrapper.loadAd(StartAppWrapper.AdMode.FULLPAGE, adListener);
            }
            else
            {
                if (OnInterstitialFail != null) OnInterstitialFail();
                StartAppWrapper.loadAd(StartAppWrapper.AdMode.FULLPAGE, adListener);
            }
        }

        /// <summary>
        /// Load callbacks from the SDK set or clear the flag that IsAvailable and ShowInterstitial
        /// read.
        /// </summary>
        private class AdEventListener : StartAppWrapper.AdEventListener
        {
            public bool isInterstitialLoaded;

            public AdEventListener() { }

            public void onFailedToReceiveAd()
            {
                Debug.Log("AdEventListener onFailedToReceiveAd");
                isInterstitialLoaded = false;
            }

            public void onReceiveAd()
            {
                Debug.Log("AdEventListener onReceiveAd");
                isInterstitialLoaded = true;
            }
        }

        /// <summary>
        /// Only adHidden does more than log: it raises OnInterstitialClose, which the outer class
        /// forwards.
        /// </summary>
        public class AdDisplayListener : StartAppWrapper.AdDisplayListener
        {
            public event Action OnInterstitialClose;

            public AdDisplayListener() { }

            public void adClicked()
            {
                Debug.Log("AdDisplayListener adClicked");
            }

            public void adDisplayed()
            {
                Debug.Log("AdDisplayListener adDisplayed");
            }

            public void adHidden()
            {
                Debug.Log("AdDisplayListener adHidden");
                if (OnInterstitialClose != null)
                {
                    Debug.Log("AdDisplayListener OnInterstitialClose");
                    OnInterstitialClose();
                }
            }
        }
    }
}
