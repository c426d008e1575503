using UnityEngine;
using FenbeTec;

namespace FenbeTec {
  public class MobFoxInterstitialSupport : InterstitialSupport {
    public override event System.Action OnInterstitialClose;
    public override event System.Action OnInterstitialFail;

    public MobFox mobFox;

    private AudienceNetwork.InterstitialAd interstitialAd;
    private bool isInterstitialLoaded;
    
    public override bool IsAvailable()  { return Application.isMobilePlatform; }
    
    public override void Initialize() {
    #if UNITY_ANDROID || UNITY_IOS
      if (Application.isMobilePlatform) {
      }
    #endif
    }
    
    public override void ShowInterstitial() {
      mobFox.ShowMobFoxInterstitial();
    }
    
    private void InterstitialAdDidFailWithError(string error)  {
      isInterstitialLoaded = false;
    }
    
    private void InterstitialAdDidLoad()  {
      isInterstitialLoaded = true;
    }
    
    private void InterstitialAdDidClose()  {
      OnInterstitialClose();
    }
  }
}
