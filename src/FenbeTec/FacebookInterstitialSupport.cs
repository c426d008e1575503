using UnityEngine;
using FenbeTec;

namespace FenbeTec {
  public class FacebookInterstitialSupport : InterstitialSupport {
    public override event System.Action OnInterstitialClose;
    public override event System.Action OnInterstitialFail;
    
    private AudienceNetwork.InterstitialAd interstitialAd;
    private bool isInterstitialLoaded;
    
    public override bool IsAvailable()  { return isInterstitialLoaded; }
    
    public override void Initialize() {
    #if UNITY_ANDROID || UNITY_IOS
      if (Application.isMobilePlatform) {
        interstitialAd = new AudienceNetwork.InterstitialAd(code);
        interstitialAd.Register(gameObject);
        // Set delegates to get notified on changes or when the user interacts with the ad.
        interstitialAd.InterstitialAdDidClose += InterstitialAdDidClose;
        interstitialAd.InterstitialAdDidLoad += InterstitialAdDidLoad;
        interstitialAd.InterstitialAdDidFailWithError += InterstitialAdDidFailWithError;
        // Initiate a request to load an ad.
        interstitialAd.LoadAd();
      }
    #endif
    }
    
    public override void ShowInterstitial() {
    #if UNITY_ANDROID || UNITY_IOS
      if (isInterstitialLoaded) {
        interstitialAd.Show();
        isInterstitialLoaded = false;
        interstitialAd.LoadAd();
      } else {
        if (OnInterstitialFail != null) OnInterstitialFail();
        if (interstitialAd != null) interstitialAd.LoadAd();
      }
    #endif
    }
    
    private void InterstitialAdDidFailWithError(string error)  {
      print("Facbook InterstitialAdDidFailWithError: " + error);
      isInterstitialLoaded = false;
    }
    
    private void InterstitialAdDidLoad()  {
      isInterstitialLoaded = true;
    }
    
    private void InterstitialAdDidClose()  {
      if (OnInterstitialClose != null) OnInterstitialClose();
    }
  }
}
