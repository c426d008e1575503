// Stand-in for the StartApp Android wrapper: an ad loads at once (onReceiveAd) and a shown ad is
// displayed and hidden at once through the display listener; banners only log.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum AdMode { FULLPAGE }
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { BOTTOM }

		public interface AdEventListener
		{
			void onReceiveAd();
			void onFailedToReceiveAd();
		}

		public interface AdDisplayListener
		{
			void adHidden();
			void adDisplayed();
			void adClicked();
		}

		public static void init(string appId, bool returnAds) { Debug.Log("StartApp init " + appId); }

		public static void addBanner(BannerType type, BannerPosition position) { Debug.Log("StartApp banner " + type + " " + position); }

		public static void removeBanner() { Debug.Log("StartApp banner removed"); }

		public static void loadAd(AdMode mode, AdEventListener listener) { listener.onReceiveAd(); }

		public static void showAd(AdDisplayListener listener)
		{
			listener.adDisplayed();
			listener.adHidden();
		}
	}
}
