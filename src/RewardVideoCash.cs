/*
 * Shows a rewarded video from a button. When it completes, this closes the cash screen through the
 * level controller and grants 70 cash; a skip or failure only closes the screen.
 */
using UnityEngine;

public class RewardVideoCash : MonoBehaviour {

    public void ShowVideo()
    {
        Singleton<FenbeTec.AdsManager>.Instance.OnAdShowComplete += OnVideoWatched;
        Singleton<FenbeTec.AdsManager>.Instance.OnAdShowSkip += OnVideoNotWatched;
        Singleton<FenbeTec.AdsManager>.Instance.OnAdShowFail += OnVideoNotWatched;
        Singleton<FenbeTec.AdsManager>.Instance.ShowRewardedVideoAd();
    }

    /// <summary>
    /// Unsubscribes before paying so a later video does not pay twice; the Cash setter saves and
    /// notifies, and then player data is saved.
    /// </summary>
    public void OnVideoWatched()
    {
        Singleton<FenbeTec.AdsManager>.Instance.OnAdShowComplete -= OnVideoWatched;
        Singleton<FenbeTec.AdsManager>.Instance.OnAdShowSkip -= OnVideoNotWatched;
        Singleton<FenbeTec.AdsManager>.Instance.OnAdShowFail -= OnVideoNotWatched;
        LevelsController.levelController.ExitCash();
        ResourcesManager.Cash += 70;
        Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
    }
    public void OnVideoNotWatched()
    {
        Singleton<FenbeTec.AdsManager>.Instance.OnAdShowComplete -= OnVideoWatched;
        Singleton<FenbeTec.AdsManager>.Instance.OnAdShowSkip -= OnVideoNotWatched;
        Singleton<FenbeTec.AdsManager>.Instance.OnAdShowFail -= OnVideoNotWatched;
        LevelsController.levelController.ExitCash();
    }
}
