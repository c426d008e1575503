using UnityEngine;
using FenbeTec;

namespace FenbeTec {
  public class MobFoxBannerSupport : BannerSupport {

    public MobFox mobFox;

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
      }
    #endif
    }
    
    public override void ShowBanner() {
      mobFox.ShowMobFoxBanner();
    }
    
    public override void HideBanner() {
    }
  }
}
