using UnityEngine;
using UnityEngine.UI;
using FenbeTec;

public class RewardedVideoAdsButtonPanel : MonoBehaviour {

	public Button buttonPrefab;

	public void BuildPanel(){

		// Get the video ads supports from the ads manager
		var adsSupport = Singleton<AdsManager>.Instance.VideoAdsSupports;

		for (var i = 0; i < adsSupport.Count; i++) {
			// Instantiate the button
			var rewardedAdButton = Instantiate (buttonPrefab.gameObject).GetComponent<Button> ();
			rewardedAdButton.GetComponent<RectTransform> ().SetParent (this.transform);

			// Each listener captures this per-iteration local, so every button keeps its own
			// support rather than sharing the loop index.
			var currentVideoAdsSupport = adsSupport[i];

			// On clicked call func on platform
			rewardedAdButton.onClick.AddListener(() =>{
				currentVideoAdsSupport.ShowRewardedVideoAd();
				});

			// Get platform name
			var platformName = currentVideoAdsSupport.GetComponent<BaseAdsPlatform>().PlatformName;
			// Setup text
			rewardedAdButton.transform.GetComponentInChildren<Text>().text = "Show Rewarded Video - " + platformName;
			// The prefab must carry an AdsPlatformRewardedAvailabilityWatcher, or this line
			// throws.
			rewardedAdButton.GetComponent<AdsPlatformRewardedAvailabilityWatcher>().adsSupport = currentVideoAdsSupport;
		}
	}
}
