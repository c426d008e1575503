/*
 * Wraps one bottom-centered smart AdMob banner that stays hidden after loading until ShowBanner is
 * called.
 */
namespace FenbeTec
{
	using UnityEngine;
	using FenbeTec;

public class AdmobAndroidBannerSupport : BannerSupport{
	private GoogleMobileAdBanner androidBanner;
	public AdmobAndroidBannerSupport() : base()
	{}
	
	
	public override bool IsAvailable()
	{
		// Throws before Initialize, because the banner is only created there.
		return androidBanner.IsLoaded;
	}
	
	public override void Initialize()
	{
		androidBanner = AndroidAdMob.Client.CreateAdBanner(TextAnchor.LowerCenter,GADBannerSize.SMART_BANNER);
		androidBanner.ShowOnLoad = false;
		
	} 
	
	public override void ShowBanner()
	{
		androidBanner.Show();
	} 
	public override void HideBanner()
	{
		androidBanner.Hide();
		// Each hide replaces the banner with a new hidden one, so the next ShowBanner shows that
		// new banner.
		androidBanner = AndroidAdMob.Client.CreateAdBanner(TextAnchor.LowerCenter,GADBannerSize.SMART_BANNER);
		androidBanner.ShowOnLoad = false;
	}
}
}
