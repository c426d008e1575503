/*
 * Adds show and hide operations for banner ads to the ad support base.
 */
namespace FenbeTec
{
	public abstract class BannerSupport : BaseAdsSupport
	{
		public abstract void ShowBanner();
		public abstract void HideBanner();
	}
}
