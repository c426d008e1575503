// Stand-in for the Audience Network (Facebook) interstitial: its calls sit behind
// UNITY_ANDROID/UNITY_IOS, so off those platforms only the type is used.
namespace AudienceNetwork
{
	public class InterstitialAd
	{
	}
}
