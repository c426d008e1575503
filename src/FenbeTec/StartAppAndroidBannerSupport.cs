/*
 * Shows and removes a StartApp automatic banner at the bottom of the screen. It keeps no load
 * state and counts as available on any mobile platform.
 */
using UnityEngine;

namespace FenbeTec
{
	public class StartAppAndroidBannerSupport : BannerSupport
	{
		public override void Initialize()
		{
		}

		public override bool IsAvailable()
		{
			return Application.isMobilePlatform;
		}

		public override void ShowBanner()
		{
			StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.BOTTOM);
		}

		public override void HideBanner()
		{
			StartApp.StartAppWrapper.removeBanner();
		}
	}
}
