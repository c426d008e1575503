// Stand-in for the admob plug-in (iOS AdMob): an interstitial loads at once and a shown one closes
// at once through interstitialEventHandler; a shown banner logs and reports loaded.
using UnityEngine;

namespace admob
{
	public delegate void AdmobEventHandler(string eventName, string msg);

	public static class AdmobEvent
	{
		public const string onAdLoaded = "onAdLoaded";
		public const string onAdFailedToLoad = "onAdFailedToLoad";
		public const string onAdClosed = "onAdClosed";
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public static class AdPosition
	{
		public const int BOTTOM_CENTER = 8;
	}

	public class Admob
	{
		static readonly Admob instance = new Admob();
		bool interstitialReady;

		public event AdmobEventHandler interstitialEventHandler;
		public event AdmobEventHandler bannerEventHandler;

		public static Admob Instance() { return instance; }

		public void initAdmob(string bannerId, string interstitialId) { Debug.Log("Admob init " + bannerId + " " + interstitialId); }

		public void loadInterstitial()
		{
			interstitialReady = true;
			// Unlike the plug-in, which loads over the network and reports later, this stub raises
			// onAdLoaded before loadInterstitial returns.
			if (interstitialEventHandler != null) interstitialEventHandler(AdmobEvent.onAdLoaded, "");
		}

		public bool isInterstitialReady() { return interstitialReady; }

		public void showInterstitial()
		{
			if (!interstitialReady)
			{
				Debug.Log("Admob interstitial not ready");
				return;
			}
			interstitialReady = false;
			// No ad appears; onAdClosed follows at once, not when a player dismisses it.
			if (interstitialEventHandler != null) interstitialEventHandler(AdmobEvent.onAdClosed, "");
		}

		public void showBannerRelative(AdSize size, int position, int marginY)
		{
			Debug.Log("Admob banner shown");
			if (bannerEventHandler != null) bannerEventHandler(AdmobEvent.onAdLoaded, "");
		}

		public void removeBanner() { Debug.Log("Admob banner removed"); }
	}
}
