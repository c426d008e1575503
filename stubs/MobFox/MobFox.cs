// Stand-in for the MobFox plug-in: a banner only logs; a shown interstitial closes at once, its
// close callback (InterstitialAdDidClose) sent by name to this object.
using UnityEngine;

public class MobFox : MonoBehaviour
{
	public string MobFoxBannerInventoryHash;
	public string MobFoxInterstitialInventoryHash;

	public void ShowMobFoxBanner() { Debug.Log("MobFox banner " + MobFoxBannerInventoryHash); }

	public void ShowMobFoxInterstitial()
	{
		Debug.Log("MobFox interstitial " + MobFoxInterstitialInventoryHash);
		SendMessage("InterstitialAdDidClose");
	}
}
