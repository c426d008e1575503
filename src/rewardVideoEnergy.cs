/*
 * Shows a rewarded video in exchange for energy. ShowVideo hooks the three ad outcome events, and
 * each handler unhooks all three so repeated calls don't stack handlers. Both outcomes close the
 * energy screen, but only a completed view adds one energy and saves.
 */
using UnityEngine;
using FenbeTec;


public class rewardVideoEnergy : MonoBehaviour {

	public void ShowVideo()
	{
		AdsManager.Instance.OnAdShowComplete += OnVideoWatched;
		AdsManager.Instance.OnAdShowSkip += OnVideoNotWatched;
		AdsManager.Instance.OnAdShowFail += OnVideoNotWatched;
		AdsManager.Instance.ShowRewardedVideoAd();
	}

	public void OnVideoWatched()
	{
		AdsManager.Instance.OnAdShowComplete -= OnVideoWatched;
		AdsManager.Instance.OnAdShowSkip -= OnVideoNotWatched;
		AdsManager.Instance.OnAdShowFail -= OnVideoNotWatched;
		LevelsController.levelController.ExitEnergy ();
		ResourcesManager.Energy++;
		PlayerDataManager.Instance.BuildAndSavePlayerData ();
	}

	public void OnVideoNotWatched()
	{
		AdsManager.Instance.OnAdShowComplete -= OnVideoWatched;
		AdsManager.Instance.OnAdShowSkip -= OnVideoNotWatched;
		AdsManager.Instance.OnAdShowFail -= OnVideoNotWatched;
		LevelsController.levelController.ExitEnergy ();
	}
}
