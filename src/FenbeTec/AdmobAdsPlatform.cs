/*
 * Initializes AdMob with the banner and interstitial support codes, going through the Android
 * client.
 */
namespace FenbeTec
{
	using UnityEngine;
	using FenbeTec;
	using admob;

public class AdmobAdsPlatform : BaseAdsPlatform
{	
	public AdmobAdsPlatform() : base()
	{}
	
	protected override void InitializePlatform()
	{
			InitializeAndroid();
	}

	private void InitializeAndroid()
	{
		// Reads both support objects, so BannerSupport and InterstitialSupport must be set before
		// initialization.
		AndroidAdMob.Client.Init(this.BannerSupport.code, this.InterstitialSupport.code);
	}

	private void InitializeIOS()
	{
		Admob.Instance().initAdmob (this.BannerSupport.code, this.InterstitialSupport.code);
	}

}
}
