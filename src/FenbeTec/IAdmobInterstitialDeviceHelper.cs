/*
 * Contract for an interstitial ad helper: initialize it, check availability, show an interstitial
 * and hide a banner.
 */
using UnityEngine;

namespace FenbeTec{
	public interface IAdmobInterstitialDeviceHelper{
		void Initialize();
		bool IsAvailable();
		void ShowInterstitial();
		void HideBanner();
	}
}
