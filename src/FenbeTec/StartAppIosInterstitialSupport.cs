/*
 * Keeps a loaded flag for StartApp iOS interstitials. The load callbacks set or clear it, and
 * showing clears it and requests the next load. The show-failure and close callbacks raise this
 * class's fail and close events.
 */
using System;
using UnityEngine;

namespace FenbeTec
{
	public class StartAppIosInterstitialSupport : InterstitialSupport
	{
		StartAppWrapperiOS.STAInterstitialProperties instertitialProperties;

		private bool isInterstitialLoaded;

		public override event Action OnInterstitialClose;
		public override event Action OnInterstitialFail;

		public override void Initialize()
		{
			if (Application.isEditor)
			{
				return;
			}
		}

		public override bool IsAvailable()
		{
			return isInterstitialLoaded;
		}

		/// <summary>
		/// When no ad is loaded, the fail event is raised and a load is still requested, so a later
		/// call may find one ready.
		/// </summary>
		public override void ShowInterstitial()
		{
			if (isInterstitialLoaded)
			{
                StartAppWrapperiOS.showAd();
                isInterstitialLoaded = false;
                StartAppWrapperiOS.loadAd(instertitialProperties);
            }
			else
			{
				if (OnInterstitialFail != null) OnInterstitialFail();
                StartAppWrapperiOS.loadAd(instertitialProperties);
            }
		}

		private void didLoadAd()
		{
			Debug.Log("didLoadAd");
			isInterstitialLoaded = true;
		}

		private void failedLoadAd(string Error)
		{
			Debug.Log("failedLoadAd");
			isInterstitialLoaded = false;
		}

		private void didShowAd()
		{
			Debug.Log("didShowAd");
		}

		private void failedShowAd(string Error)
		{
			if (OnInterstitialFail != null) OnInterstitialFail();
		}

		private void didCloseAd()
		{
			if (OnInterstitialClose != null) OnInterstitialClose();
            
        }

		private void didClickAd()
		{
			Debug.Log("didClickAd");
		}
	}
}
