/*
 * Base contract for interstitial providers: show one, then report close or failure.
 */
namespace FenbeTec
{
	using UnityEngine;


public abstract class InterstitialSupport : BaseAdsSupport
{
	public abstract event System.Action OnInterstitialClose;
	public abstract event System.Action OnInterstitialFail;
	
	public abstract void ShowInterstitial();
}
}
