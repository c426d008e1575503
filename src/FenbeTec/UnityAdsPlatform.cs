/*
 * Initializes Unity Ads with the platform's app code.
 */
using UnityEngine;
using UnityEngine.Advertisements;

namespace FenbeTec
{
	public class UnityAdsPlatform : BaseAdsPlatform
	{
		protected override void InitializePlatform()
		{
			Advertisement.Initialize(appCode);
		}
	}
}
