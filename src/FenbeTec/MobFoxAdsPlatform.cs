/*
 * Setup hands the banner and interstitial support codes to the assigned MobFox component as its
 * inventory hashes.
 */
using UnityEngine;
using FenbeTec;

namespace FenbeTec {
  public class MobFoxAdsPlatform : BaseAdsPlatform {
    public MobFox mobFox;

    protected override void InitializePlatform()  {
      mobFox.MobFoxBannerInventoryHash = BannerSupport.code;
      mobFox.MobFoxInterstitialInventoryHash = InterstitialSupport.code;;
    }
  }
}
