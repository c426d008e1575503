/*
 * Banner support over the StartApp iOS wrapper: showing adds a bottom-positioned banner, hiding
 * asks the wrapper to hide it, and Initialize does nothing.
 */
using UnityEngine;
using FenbeTec;

namespace FenbeTec {
  public class StartAppIosBannerSupport : BannerSupport {
    public StartAppIosBannerSupport() {}
    public override void Initialize() {}

    public override bool IsAvailable() {
      return Application.isMobilePlatform;
    }

    public override void ShowBanner() {
      StartAppWrapperiOS.addBanner(StartAppWrapperiOS.BannerPosition.BOTTOM);
    }

    public override void HideBanner() {
      StartAppWrapperiOS.hideBanner();
    }
  }
}
