/*
 * Base for one ad network component that sits on the same GameObject as its optional video,
 * interstitial and banner supports. Initialize is called by AdsManager with the downloaded
 * settings. It finds those supports and checks that the settings' id and name match this
 * component's serialized values. It then copies priorities and codes into the supports and runs
 * the subclass setup, followed by each support's own setup.
 */
using System;
using UnityEngine;

namespace FenbeTec
{
	public abstract class BaseAdsPlatform : MonoBehaviour
	{
		/// <summary>
		/// These serialized values must match the downloaded settings exactly, or Initialize
		/// throws.
		/// </summary>
		[SerializeField] protected string platformName;
		[SerializeField] protected int id;
		/// <summary>
		/// Set from the settings just before InitializePlatform runs, so subclasses can read it
		/// there.
		/// </summary>
		protected string appCode;


		private VideoAdsSupport videoAdsSupport;
		private InterstitialSupport interstitialSupport;
		private BannerSupport bannerSupport;
		private PlatformInfo platformInfo;

		protected abstract void InitializePlatform();

		public string PlatformName { get { return platformName; } }
		public int Id { get { return id; } }
		/// <summary>
		/// These accessors throw when the support is missing, so callers test the matching Has
		/// property first; that property uses Unity's null check.
		/// </summary>
		public VideoAdsSupport VideoAdsSupport { get { ThrowExceptionIfMissingSupport(videoAdsSupport); return videoAdsSupport; } }
		public bool HasVideoAdsSupport { get { return videoAdsSupport; } }
		public InterstitialSupport InterstitialSupport { get { ThrowExceptionIfMissingSupport(interstitialSupport); return interstitialSupport; } }
		public bool HasInterstitialSupport { get { return interstitialSupport; } }
		public BannerSupport BannerSupport { get { ThrowExceptionIfMissingSupport(bannerSupport); return bannerSupport; } }
		public bool HasBannerSupport { get { return bannerSupport; } }
		public PlatformInfo PlatformInfo { get { return platformInfo; } }

		#region Public

		public void Initialize(PlatformInfo platformInfo)
		{
			this.platformInfo = platformInfo;
			// The checks throw before any support is changed, so a mismatch leaves priorities and
			// codes untouched. A component with no supports only logs a warning and carries on.
			CaptureSupports();
			WarnIfNoSupports();
			ThrowExceptionIfIdMissmatch();
			ThrowExceptionIfNameMissmatch();
			ConfigureSupports();
			appCode = platformInfo.AppCode;
			InitializePlatform();
			InitializeSupports();
		}

		#endregion

		#region Private

		private void CaptureSupports()
		{
			// Only components on this same GameObject are found; supports that destroyed
			// themselves in Awake for the current build platform are absent.
			videoAdsSupport = GetComponent<VideoAdsSupport>();
			interstitialSupport = GetComponent<InterstitialSupport>();
			bannerSupport = GetComponent<BannerSupport>();
		}

		private void ConfigureSupports()
		{
			if (videoAdsSupport)
			{
				// Video supports receive only a priority, while interstitials and banners also get
				// a code.
				videoAdsSupport.priority = platformInfo.VideoPriority;
			}
			if (interstitialSupport)
			{
				interstitialSupport.code = platformInfo.InterstitialCode;
				interstitialSupport.priority = platformInfo.InterstitialPriority;
			}
			if (bannerSupport)
			{
				bannerSupport.code = platformInfo.BannerCode;
				bannerSupport.priority = platformInfo.BannerPriority;
			}
		}

		private void InitializeSupports()
		{
			if (HasVideoAdsSupport)
			{
				videoAdsSupport.Initialize();
			}
			if (HasInterstitialSupport)
			{
				interstitialSupport.Initialize();
			}
			if (HasBannerSupport)
			{
				bannerSupport.Initialize();
			}
		}

		private void ThrowExceptionIfIdMissmatch()
		{
			if (platformInfo.IdAdsPlatform != id)
			{
				throw new Exception("AdsPlatform id mismatch. AdsPlatform id: " + id + "; PlatformInfo id: " + platformInfo.IdAdsPlatform + "");
			}
		}

		private void ThrowExceptionIfNameMissmatch()
		{
			if (platformInfo.Name != platformName)
			{
				throw new Exception("AdsPlatform name mismatch. AdsPlatform name: " + platformName + "; PlatformInfo name: " + platformInfo.Name + "");
			}
		}

		private void ThrowExceptionIfMissingSupport(BaseAdsSupport adsSupportToCheck)
		{
			if (!adsSupportToCheck)
			{
				throw new Exception("Trying to access missing AdsSupport.");
			}
		}

		private void WarnIfNoSupports()
		{
			if (!videoAdsSupport && !interstitialSupport && !bannerSupport)
			{
				Debug.LogWarning("No AdsSupport added for this AdsPlatform.");
			}
		}

		#endregion
	}
}
