/*
 * Plays AdColony video ads in the zone set by AdColonyAdsPlatform and turns AdColony's finish
 * callback into complete or fail events; Initialize must run to subscribe that callback.
 */
namespace FenbeTec
{
	using UnityEngine;

public class AdColonyVideoSupport : VideoAdsSupport 
{	
	public AdColonyVideoSupport() : base()
	{}
	
	public override event System.Action OnVideoAdComplete;
	public override event System.Action OnVideoAdFail;
	public override event System.Action OnVideoAdSkip;
	
	public override void Initialize()
	{
		AdColony.OnVideoFinishedWithInfo += OnVideoFinishedWithInfo;
	}
	
	public override bool IsAvailable()
	{
		// Reads the static zone id, so AdColonyAdsPlatform.InitializePlatform must run first or
		// the id is null.
		return AdColony.IsVideoAvailable(AdColonyAdsPlatform.colonyZoneCode);		
	}
	
	public override bool IsRewardedAvailable()
	{
		return IsAvailable();
	}
	
	public override void ShowRewardedVideoAd()
	{
		ShowVideoAd();		
	}
	
	public override void ShowVideoAd()
	{
		AdColony.ShowVideoAd(AdColonyAdsPlatform.colonyZoneCode);
	}
	
	/// <summary>
	/// shown true raises complete and anything else raises fail; this handler never raises skip.
	/// </summary>
	private void OnVideoFinishedWithInfo(AdColonyAd ad_shown)
	{
		if (ad_shown.shown){
			OnVideoAdComplete();
		}else{
			OnVideoAdFail();
		}
	}
	
}
}
