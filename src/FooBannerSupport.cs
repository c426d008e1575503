/*
 * Banner support that only logs each call and always reports itself available, so its panel
 * buttons are always clickable.
 */
using UnityEngine;
using FenbeTec;

public class FooBannerSupport : BannerSupport 
{
    public override void HideBanner()
    {
        Debug.Log("FooBannerSupport.HideBanner");
    }

    public override void Initialize()
    {
        Debug.Log("FooBannerSupport.Initialize");

    }

    public override bool IsAvailable()
    {
        Debug.Log("FooBannerSupport.IsAvailable");
        return true;
    }

    public override void ShowBanner()
    {
        Debug.Log("FooBannerSupport.ShowBanner");
    }

  
}
