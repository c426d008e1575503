/*
 * Interstitial support that logs each call and always reports itself available. On show it raises
 * the close event at once, so callers see an immediate close with no ad displayed.
 */
using UnityEngine;
using FenbeTec;

public class FooInterstitialSupport : InterstitialSupport 
{
    public override event System.Action OnInterstitialClose;
    public override event System.Action OnInterstitialFail;

    public override void Initialize()
    {
        Debug.Log("FooInterstitialSupport.Initialize");
    }

    public override bool IsAvailable()
    {
        Debug.Log("FooInterstitialSupport.IsAvailable");
        return true;
    }

    public override void ShowInterstitial()
    {
        Debug.Log("FooInterstitialSupport.ShowInterstitial");
        if (OnInterstitialClose != null)
        {
            OnInterstitialClose();
        }
    }

 

}
