/*
 * Each frame, enables this object's Button only while the assigned video support has a rewarded ad
 * ready.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdsPlatformRewardedAvailabilityWatcher : MonoBehaviour
{
	public  FenbeTec.VideoAdsSupport adsSupport;
	
	void Update()
	{
		if(adsSupport != null)
		{
			GetComponent<Button>().interactable = adsSupport.IsRewardedAvailable();
		}
	}
}
