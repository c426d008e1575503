/*
 * Wraps the Android AdMob client as an interstitial source that keeps one ad loading ahead. The
 * loaded flag follows the client's callbacks and is cleared when an ad is shown. A new load starts
 * after each close or failed load.
 */
using UnityEngine;

namespace FenbeTec
{
	public class AdmobAndroidInterstitialSupport : InterstitialSupport
	{
		private bool interstitialLoaded;

		public override event System.Action OnInterstitialClose;
		public override event System.Action OnInterstitialFail;

		public override void Initialize()
		{
			// Each handler is removed before it is added, so calling Initialize twice still leaves
			// one subscription for each event.
			AndroidAdMob.Client.OnInterstitialLoaded -= OnInterstitialLoaded;
			AndroidAdMob.Client.OnInterstitialLoaded += OnInterstitialLoaded;

			AndroidAdMob.Client.OnInterstitialFailedLoading -= OnInterstitialFailedLoading;
			AndroidAdMob.Client.OnInterstitialFailedLoading += OnInterstitialFailedLoading;

			AndroidAdMob.Client.OnInterstitialClosed -= OnInterstitialClosed;
			AndroidAdMob.Client.OnInterstitialClosed += OnInterstitialClosed;

			// The first load is requested here. Later loads start from the close and failure
			// handlers.
			AndroidAdMob.Client.LoadInterstitialAd();
		}

		public override bool IsAvailable()
		{
			return AndroidAdMob.Client.IsInited && interstitialLoaded;
		}

		public override void ShowInterstitial()
		{
			// Cleared before showing, so IsAvailable reports false until the next load finishes.
			interstitialLoaded = false;
			AndroidAdMob.Client.ShowInterstitialAd();
		}

		private void OnInterstitialLoaded()
		{
			interstitialLoaded = true;
		}

		private void OnInterstitialFailedLoading()
		{
			interstitialLoaded = false;
			AndroidAdMob.Client.LoadInterstitialAd();
			if (OnInterstitialFail != null)
			{
				OnInterstitialFail();
			}
		}

		private void OnInterstitialClosed()
		{
			AndroidAdMob.Client.LoadInterstitialAd();
			if (OnInterstitialClose != null)
			{
				OnInterstitialClose();
			}
		}
	}
}
