/*
 * Test scene controller for the AdsManager singleton. Public click handlers pass straight to the
 * manager's show, hide, initialize and ads-free calls, and the three result events are only
 * logged. Update mirrors ad availability on three LED images. Initialization finishes in
 * OnInitialized, which builds the four button panels found in the scene; BuildButtons does the
 * same build without initializing.
 */
using UnityEngine;
using UnityEngine.UI;
using FenbeTec;

public class AdsManagerTest : MonoBehaviour
{
    public Image showVideoLed;
    public Image showRewardedVideoLed;
    public Image showInterstitialLed;

    /// <summary>
    /// Hooks the three ad result events to the log handlers below; they are added once, when the
    /// component starts.
    /// </summary>
    void Start()
    {
        Singleton<AdsManager>.Instance.OnAdShowComplete += OnAdShowCompleted;
        Singleton<AdsManager>.Instance.OnAdShowFail += OnAdShowFailed;
        Singleton<AdsManager>.Instance.OnAdShowSkip += OnAdShowSkiped;
    }

    /// <summary>
    /// Polls every frame. Each LED is enabled while its ad kind is not available and turns off once
    /// the manager reports it ready, so a loaded interstitial hides showInterstitialLed.
    /// </summary>
    void Update()
    {
        showVideoLed.enabled = !Singleton<AdsManager>.Instance.IsVideoAdAvailable();
        showRewardedVideoLed.enabled = !Singleton<AdsManager>.Instance.IsRewardedVideoAdAvailable();
        showInterstitialLed.enabled = !Singleton<AdsManager>.Instance.IsInterstitialAvailable();
    }

    private void OnAdShowSkiped()
    {
        Debug.Log("Ad skiped");
    }

    private void OnAdShowFailed()
    {
        Debug.Log("Ad failed");
    }

    private void OnAdShowCompleted()
    {
        Debug.Log("Ad completed");
    }

    public void OnInitializeClick()
    {
        // Removed before it is added, so repeated clicks rebuild the panels once.
        Singleton<AdsManager>.Instance.OnInitialize -= OnInitialized;
        Singleton<AdsManager>.Instance.OnInitialize += OnInitialized;
        Singleton<AdsManager>.Instance.Initialize();
    }

    /// <summary>
    /// Builds the panels whatever the value of success, so a failed initialization still produces
    /// buttons. Each FindObjectOfType call uses the first panel of that type found in the scene.
    /// </summary>
    private void OnInitialized(bool success)
    {
        Debug.Log("AdsManagerTest.OnInitialized " + success);
        FindObjectOfType<VideoAdsButtonPanel>().BuildPanel();
        FindObjectOfType<InterstitialsButtonPanel>().BuildPanel();
        FindObjectOfType<BannersButtonPanel>().BuildPanel();
        FindObjectOfType<RewardedVideoAdsButtonPanel>().BuildPanel();
    }

    public void BuildButtons()
    {
        Debug.Log("Building Buttons");
        FindObjectOfType<VideoAdsButtonPanel>().BuildPanel();
        FindObjectOfType<InterstitialsButtonPanel>().BuildPanel();
        FindObjectOfType<BannersButtonPanel>().BuildPanel();
        FindObjectOfType<RewardedVideoAdsButtonPanel>().BuildPanel();
    }

    public void OnShowVideoClick()
    {
        Singleton<AdsManager>.Instance.ShowAvailableVideoAd();
    }

    public void OnShowRewardedVideoClick()
    {
        Singleton<AdsManager>.Instance.ShowRewardedVideoAd();
    }

    public void OnShowInterstitialClick()
    {
        Singleton<AdsManager>.Instance.ShowAvailableInterstitial();
    }

    public void OnShowBannerClick()
    {
        Singleton<AdsManager>.Instance.ShowAvailableBanner();
    }

    public void OnHideBannerClick()
    {
        Singleton<AdsManager>.Instance.HideBanner();
    }
    
    public void OnEnableAdsFreeClick()
    {
        Singleton<AdsManager>.Instance.EnableAdsFree();
    }

    public void OnDisableAdsFreeClick()
    {
        Singleton<AdsManager>.Instance.DisableAdsFree();
    }
}
