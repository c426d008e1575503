/*
 * Fills this panel with a show button and a hide button for every banner support the AdsManager
 * holds. Each button is labelled with its platform name, and it can be clicked only while that
 * support is available.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using FenbeTec;

public class BannersButtonPanel : MonoBehaviour
{
    public Button buttonPrefab;

    public void BuildPanel()
    {
        List<BannerSupport> supports = Singleton<AdsManager>.Instance.BannerSupports;
        
		// Each pass declares its own currentBannerSupport, so every lambda below keeps the support
		// from its own pass. With two supports, four buttons are added, two per platform.
		for (int i = 0; i < supports.Count; i++) 
		{
            BannerSupport currentBannerSupport = supports[i];

            Button showButton = Instantiate(buttonPrefab.gameObject).GetComponent<Button>();
            showButton.GetComponent<RectTransform>().SetParent(transform);

            showButton.onClick.AddListener(() =>
            {
                currentBannerSupport.ShowBanner();
            });

            var platformName = currentBannerSupport.GetComponent<BaseAdsPlatform>().PlatformName;
            showButton.transform.GetComponentInChildren<Text>().text = "Show Banner - " + platformName;

            Button hideButton = Instantiate(buttonPrefab.gameObject).GetComponent<Button>();
            hideButton.GetComponent<RectTransform>().SetParent(transform);

            hideButton.onClick.AddListener(() =>
            {
                currentBannerSupport.HideBanner();
            });

            hideButton.transform.GetComponentInChildren<Text>().text = "Hide Banner - " + platformName;

			// The button prefab must carry an AdsPlatformAvailabilityWatcher, and both buttons are
			// enabled only while this banner support is available.
			showButton.GetComponent<AdsPlatformAvailabilityWatcher>().adsSupport = currentBannerSupport;
			hideButton.GetComponent<AdsPlatformAvailabilityWatcher>().adsSupport = currentBannerSupport;
        }
    }
}
