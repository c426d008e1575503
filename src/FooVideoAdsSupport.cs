/*
 * Video support that logs each call and always reports itself available; showing raises the
 * complete event at once. The rewarded path reuses the normal one, so rewarded checks also log and
 * a rewarded show raises the same complete event.
 */
using UnityEngine;
using FenbeTec;

public class FooVideoAdsSupport : VideoAdsSupport 
{
    public override event System.Action OnVideoAdComplete;
    public override event System.Action OnVideoAdFail;
    public override event System.Action OnVideoAdSkip;

    public override void Initialize()
    {
        Debug.Log("FooVideoAdsSupport.Initialize");
    }

    public override bool IsAvailable()
    {
        Debug.Log("FooVideoAdsSupport.IsAvailable");
        return true;
    }

    public override bool IsRewardedAvailable()
    {
        return IsAvailable();
    }

    public override void ShowRewardedVideoAd()
    {
        ShowVideoAd();
    }

    public override void ShowVideoAd()
    {
        Debug.Log("FooVideoAdsSupport.ShowVideo");
        if (OnVideoAdComplete!=null)
        {
            OnVideoAdComplete();
        }
    }

}
