/*
 * Tracks from the plugin's banner events whether the iOS AdMob banner has loaded. It shows a
 * standard banner at the bottom centre, or removes it, on request.
 */
using admob;
using UnityEngine;

namespace FenbeTec
{
	public class AdmobIosBannerSupport : BannerSupport
	{
		private bool bannerLoaded;

		public override bool IsAvailable()
		{
			return bannerLoaded;
		}

		public override void Initialize()
		{
			Admob.Instance().bannerEventHandler += BannerEventHandler;
		}

		public override void ShowBanner()
		{
			Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_CENTER, 0);
		}

		public override void HideBanner()
		{
			Admob.Instance().removeBanner();
		}

		/// <summary>
		/// Only the loaded and failed-to-load events change the flag; any other event leaves it as
		/// it is.
		/// </summary>
		private void BannerEventHandler(string eventName, string msg)
		{
			if (eventName == AdmobEvent.onAdFailedToLoad)
			{
				bannerLoaded = false;
			}
			else if (eventName == AdmobEvent.onAdLoaded)
			{
				bannerLoaded = true;
			}
		}
	}
}
