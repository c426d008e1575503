// Stand-in for the Audience Network (Facebook) SDK: an ad loads at once (did-load), a shown
// interstitial closes at once (did-close); banners only log, and a disposed banner shows no more.
using UnityEngine;

namespace AudienceNetwork
{
	public class InterstitialAd
	{
		public event FBInterstitialAdBridgeCallback InterstitialAdDidLoad;
		public event FBInterstitialAdBridgeCallback InterstitialAdDidClose;
		public event FBInterstitialAdBridgeErrorCallback InterstitialAdDidFailWithError;

		readonly string placementId;

		public InterstitialAd(string placementId) { this.placementId = placementId; }

		public void Register(GameObject gameObject) { }

		public void LoadAd()
		{
			if (InterstitialAdDidLoad != null) InterstitialAdDidLoad();
		}

		public void Show()
		{
			Debug.Log("Facebook interstitial " + placementId);
			if (InterstitialAdDidClose != null) InterstitialAdDidClose();
		}
	}

	public class AdView
	{
		readonly string placementId;
		readonly AdSize size;
		bool disposed;

		public AdView(string placementId, AdSize size)
		{
			this.placementId = placementId;
			this.size = size;
		}

		public void Register(GameObject gameObject) { }

		public void LoadAd()
		{
			if (!disposed) Debug.Log("Facebook banner " + placementId + " " + size);
		}

		public void Dispose()
		{
			disposed = true;
			Debug.Log("Facebook banner removed");
		}
	}
}
