using UnityEngine;
using UnityEngine.UI;
using FenbeTec;

public class VideoAdsButtonPanel : MonoBehaviour {

	public Button buttonPrefab;

	public void BuildPanel(){

		// Get the video ads supports from the ads manager
		var adsSupport = Singleton<AdsManager>.Instance.VideoAdsSupports;

		for (var i = 0; i < adsSupport.Count; i++) {
			// Instantiate the button
			var videoAdButton = Instantiate (buttonPrefab.gameObject).GetComponent<Button> ();
			videoAdButton.GetComponent<RectTransform> ().SetParent (this.transform);

			// Local copy per iteration so the click handler keeps this support after the loop
			// moves on.
			var currentVideoAdsSupport = adsSupport[i];

			// On clicked call func on platform
			videoAdButton.onClick.AddListener(() =>{
				currentVideoAdsSupport.ShowVideoAd();
				});

			// Get platform name
			var platformName = currentVideoAdsSupport.GetComponent<BaseAdsPlatform>().PlatformName;
			// Setup text
			videoAdButton.transform.GetComponentInChildren<Text>().text = "Show Video - " + platformName;
			videoAdButton.GetComponent<AdsPlatformAvailabilityWatcher>().adsSupport = currentVideoAdsSupport;
		}
	}
}
