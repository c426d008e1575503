/*
 * Each frame, enables this object's Button only while the assigned ad support is available.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdsPlatformAvailabilityWatcher : MonoBehaviour
{
	public  FenbeTec.BaseAdsSupport adsSupport;

	void Update()
	{
		if(adsSupport != null)
		{
			GetComponent<Button>().interactable = adsSupport.IsAvailable();
		}
	}
}
