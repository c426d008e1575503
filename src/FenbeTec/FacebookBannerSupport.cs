using UnityEngine;
using FenbeTec;

namespace FenbeTec {
  public class FacebookBannerSupport : BannerSupport {
    #if UNITY_ANDROID || UNITY_IOS
    private AudienceNetwork.AdView adView;
    #endif
    
    public override bool IsAvailable()  {
    #if UNITY_ANDROID || UNITY_IOS
      return Application.isMobilePlatform;
    #else
      return false;
    #endif
    }
    
    public override void Initialize() {
    #if UNITY_ANDROID || UNITY_IOS
      if (Application.isMobilePlatform)  {
        adView = new AudienceNetwork.AdView(code, AudienceNetwork.AdSize.BANNER_HEIGHT_50);
        adView.Register(gameObject);
      }
    #endif
    }
    
    public override void ShowBanner() {
    #if UNITY_ANDROID || UNITY_IOS
      adView.LoadAd();
    #endif
    }
    
    public override void HideBanner() {
    #if UNITY_ANDROID || UNITY_IOS
      adView.Dispose();
      // A disposed view cannot load again, so a fresh one is made for the next show.
      Initialize();
    #endif
    }
  }
}
