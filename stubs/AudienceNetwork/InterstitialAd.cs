// Stand-in for the Audience Network (Facebook) interstitial: loads at once and a shown ad closes
// at once through its own callbacks.
using UnityEngine;

namespace AudienceNetwork
{
	public class InterstitialAd
	{
		public readonly string placementId;

		public event FBInterstitialAdBridgeCallback InterstitialAdDidLoad;
		public event FBInterstitialAdBridgeCallback InterstitialAdDidClose;
		public event FBInterstitialAdBridgeErrorCallback InterstitialAdDidFailWithError;

		public InterstitialAd(string placementId) { this.placementId = placementId; }

		public void Register(GameObject owner) { }

		public void LoadAd() { if (InterstitialAdDidLoad != null) InterstitialAdDidLoad(); }

		public void Show() { if (InterstitialAdDidClose != null) InterstitialAdDidClose(); }
	}
}
