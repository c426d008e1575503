// Stand-in for the MobFox plug-in: showing a banner or an interstitial only logs.
using UnityEngine;

public class MobFox : MonoBehaviour
{
	public string MobFoxBannerInventoryHash;
	public string MobFoxInterstitialInventoryHash;

	public void ShowMobFoxBanner() { Debug.Log("MobFox banner " + MobFoxBannerInventoryHash); }

	public void ShowMobFoxInterstitial() { Debug.Log("MobFox interstitial " + MobFoxInterstitialInventoryHash); }
}
