using UnityEngine;
using UnityEngine.UI;
using FenbeTec;

public class InterstitialsButtonPanel : MonoBehaviour {

	public Button buttonPrefab;

	public void BuildPanel(){

		// Get the interstitial supports from the ads manager
		var adsSupport = Singleton<AdsManager>.Instance.InterstitialSupports;

		for (var i = 0; i < adsSupport.Count; i++) {
			// Instantiate the button
			var interstitialsAdButton = Instantiate (buttonPrefab.gameObject).GetComponent<Button> ();
			interstitialsAdButton.GetComponent<RectTransform> ().SetParent (this.transform);

			// Copied to a local so each click handler captures its own support; capturing i
			// instead would read adsSupport[Count] once the loop ends.
			var currentInterstitialSupport = adsSupport[i];

			// On clicked call func on platform
			interstitialsAdButton.onClick.AddListener(() =>{
				currentInterstitialSupport.ShowInterstitial();
				});

			// Get platform name
			var platformName = currentInterstitialSupport.GetComponent<BaseAdsPlatform>().PlatformName;
			// Setup text
			interstitialsAdButton.transform.GetComponentInChildren<Text>().text = "Show Interstitial - " + platformName;
			// The button prefab must carry an AdsPlatformAvailabilityWatcher, or this line throws.
			interstitialsAdButton.GetComponent<AdsPlatformAvailabilityWatcher>().adsSupport = currentInterstitialSupport;
		}
	}
}
