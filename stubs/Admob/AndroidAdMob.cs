// Stand-in for the Android AdMob client: an interstitial loads at once and a shown one closes at
// once through the client's events; banners are loaded at once and only log.
using System;
using UnityEngine;

public enum GADBannerSize { SMART_BANNER }

public class GoogleMobileAdBanner
{
	public bool IsLoaded { get { return true; } }
	public bool ShowOnLoad = true;

	public void Show() { Debug.Log("AdMob banner shown"); }
	public void Hide() { Debug.Log("AdMob banner hidden"); }
}

public static class AndroidAdMob
{
	public static class Client
	{
		static bool interstitialLoaded;

		public static event Action OnInterstitialLoaded;
		public static event Action OnInterstitialFailedLoading;
		public static event Action OnInterstitialClosed;

		public static bool IsInited { get; private set; }

		public static void Init(string bannerId, string interstitialId) { IsInited = true; }

		public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) { return new GoogleMobileAdBanner(); }

		public static void LoadInterstitialAd()
		{
			interstitialLoaded = true;
			if (OnInterstitialLoaded != null) OnInterstitialLoaded();
		}

		public static void ShowInterstitialAd()
		{
			if (!interstitialLoaded)
			{
				Debug.Log("AdMob interstitial not loaded");
				return;
			}
			interstitialLoaded = false;
			if (OnInterstitialClosed != null) OnInterstitialClosed();
		}
	}
}
