/*
 * Picks and shows ads from several ad platforms attached as children of this object, using
 * per-game settings it downloads first. Initialize starts a download coroutine, and its callback
 * sets up each child platform with its matching settings. It then collects the video, interstitial
 * and banner supports into lists ordered by ascending priority, subscribes to their result events
 * and builds timers from the downloaded wait times. Each show call uses the first available
 * support in the matching list, and the support's result events clear the showing flags and are
 * passed on as this manager's own events. Ads-free mode blocks video, interstitial and banner
 * display, but not rewarded video.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace FenbeTec
{
	public class AdsManager : Singleton<AdsManager>
	{
		public string adsInfoUrl = "http://ads.example/AdsAdmin/ws/getAppData.php";

		/// <summary>
		/// Each event starts with an empty handler, so it can be raised without a null check even
		/// when nobody has subscribed. OnInitialize carries true only after a full successful
		/// setup.
		/// </summary>
		public event Action<bool> OnInitialize = delegate { };
		public event Action OnAdShowComplete = delegate { };
		public event Action OnAdShowSkip = delegate { };
		public event Action OnAdShowFail = delegate { };

		/// <summary>
		/// Public and serialized, so it can also be set in the inspector; EnableAdsFree also hides
		/// the current banner.
		/// </summary>
		public bool isAdsFreeEnabled;

		/// <summary>
		/// Filled in InitializeAfterDataDownloaded. Until then these lists and the timers are null,
		/// which is why the availability checks test isInitialized first.
		/// </summary>
		private List<BaseAdsPlatform> adsPlatforms;
		private List<VideoAdsSupport> sortedVideoAdsSupports;
		private List<InterstitialSupport> sortedInterstitialSupports;
		private List<BannerSupport> sortedBannerSupports;
		/// <summary>
		/// Remember which support is showing; currentBannerSupport is what HideBanner and the next
		/// ShowAvailableBanner act on.
		/// </summary>
		private VideoAdsSupport currentVideoAdsSupport;
		private InterstitialSupport currentInterstitialSupport;
		private BannerSupport currentBannerSupport;
		private GameAdvertisementInfo gameAdvertisementInfo;
		private AdsTimer videoAdsTimer;
		private AdsTimer interstitialTimer;
		/// <summary>
		/// Set when a show starts and cleared by any complete, skip or fail event from a support.
		/// While one is set, a second show of that kind is refused.
		/// </summary>
		private bool isShowingVideo;
		private bool isShowingInterstitial;
		/// <summary>
		/// Set only at the end of a successful setup, so it stays false if the download fails or
		/// platform setup throws.
		/// </summary>
		private bool isInitialized;


		public List<VideoAdsSupport> VideoAdsSupports { get { return sortedVideoAdsSupports; } }
		public List<InterstitialSupport> InterstitialSupports { get { return sortedInterstitialSupports; } }
		public List<BannerSupport> BannerSupports { get { return sortedBannerSupports; } }
		public bool IsAdsFreeEnabled { get { return isAdsFreeEnabled; } }

		#region Public

		public void Initialize()
		{
			// Only a finished setup counts here; a repeat call reports failure through
			// OnInitialize instead of rebuilding.
			if (isInitialized)
			{
				Debug.LogWarning("AdsManager already initialized.");
				OnInitialize(false);
				return;
			}
			// The result arrives later through OnDataDownloaded, and nothing here is usable until
			// OnInitialize(true) fires.
			StartCoroutine(PriledexAdsUtils.DownloadAdsInfo(adsInfoUrl, OnDataDownloaded));
		}

		public void EnableAdsFree()
		{
			isAdsFreeEnabled = true;
			HideBanner();
		}

		public void DisableAdsFree()
		{
			// Turning ads-free off does not bring a banner back; callers must call
			// ShowAvailableBanner again.
			isAdsFreeEnabled = false;
		}

		public void ShowAvailableVideoAd()
		{
			// The flag is claimed and the video timer started before the ad plays, and
			// IsVideoAdAvailable stays false until that timer reports finished.
			if (IsVideoAdAvailable()) {
				currentVideoAdsSupport = FindFirstAvailableVideoAdsSupport();
				isShowingVideo = true;
				videoAdsTimer.Start();
				currentVideoAdsSupport.ShowVideoAd();
			}
			else {
				OnAdShowFail();
			}
		}

		public bool IsVideoAdAvailable()
		{
			// Order matters: isInitialized is tested first so the timer and the support list, both
			// null before setup, are never touched. The found support becomes a bool through
			// Unity's object conversion, which is false for null.
			return isInitialized && !isShowingVideo && videoAdsTimer.IsFinished() && FindFirstAvailableVideoAdsSupport() && !isAdsFreeEnabled;
		}

		public void ShowRewardedVideoAd()
		{
			// Unlike plain video, rewarded video ignores ads-free mode and starts no timer, but it
			// shares the isShowingVideo flag with plain video.
			if (IsRewardedVideoAdAvailable()) {
				currentVideoAdsSupport = FindFirstAvailableRewardedVideoAdsSupport();
				isShowingVideo = true;
				currentVideoAdsSupport.ShowRewardedVideoAd();
			}
			else {
				OnAdShowFail();
			}
		}

		public bool IsRewardedVideoAdAvailable()
		{
			return isInitialized && !isShowingVideo && FindFirstAvailableRewardedVideoAdsSupport();
		}

		public void ShowAvailableInterstitial()
		{
			if (IsInterstitialAvailable())
			{
				currentInterstitialSupport = FindFirstAvailableInterstitialSupport();
				isShowingInterstitial = true;
				// Same sequence as video: claim the flag, start the interstitial timer, then show.
				// A closed interstitial is reported as OnAdShowComplete.
				interstitialTimer.Start();
				currentInterstitialSupport.ShowInterstitial();
			}
			else
			{
				OnAdShowFail();
			}
		}

		public bool IsInterstitialAvailable()
		{
			return isInitialized && !isShowingInterstitial && interstitialTimer.IsFinished() && FindFirstAvailableInterstitialSupport() && !isAdsFreeEnabled;
		}

		public void ShowAvailableBanner()
		{
			// Unlike the other show methods, a refusal here is silent and raises no failure event.
			if (isAdsFreeEnabled || !isInitialized)
			{
				return;
			}

			// The old banner is hidden before choosing, and the chosen support may be the same
			// one, which is then shown again. If none is available, the field becomes null and
			// nothing is shown.
			if (currentBannerSupport)
			{
				currentBannerSupport.HideBanner();
			}

			currentBannerSupport = FindFirstAvailableBannerSupport();
			if (currentBannerSupport)
			{
				currentBannerSupport.ShowBanner();
			}
		}

		public void HideBanner()
		{
			// The reference is kept, so a later ShowAvailableBanner hides this support again
			// before picking.
			if (currentBannerSupport && isInitialized)
			{
				currentBannerSupport.HideBanner();
			}
		}

		#endregion

		#region Private

		private void OnDataDownloaded(bool success, GameAdvertisementInfo gameAdvertisementInfo)
		{
			// On failure the manager stays uninitialized, so Initialize may be called again.
			if (success)
			{
				this.gameAdvertisementInfo = gameAdvertisementInfo;
				InitializeAfterDataDownloaded();
			}
			else
			{
				OnInitialize(false);
			}
		}

		private void InitializeAfterDataDownloaded()
		{
			// GetComponentsInChildren without arguments skips inactive objects, so only active
			// child platforms take part. The steps must run in this order: platforms set their
			// support priorities during InitializePlatforms, which the sort relies on, and the
			// timers must exist before isInitialized lets availability checks reach them.
			adsPlatforms = new List<BaseAdsPlatform>(GetComponentsInChildren<BaseAdsPlatform>());
			InitializePlatforms();
			BuildSortedSupports();
			RegisterSupportEvents();
			CreateTimers();
			isInitialized = true;
			OnInitialize(true);
		}

		private void CreateTimers()
		{
			// Interstitial and video each get their own wait time from the downloaded data;
			// rewarded video has no timer.
			interstitialTimer = new AdsTimer(gameAdvertisementInfo.WaitTimeInterstitial);
			videoAdsTimer = new AdsTimer(gameAdvertisementInfo.WaitTimeVideos);
		}

		private void InitializePlatforms()
		{
			// Settings with no matching child platform only log a warning, but a child platform
			// with no settings throws. That aborts setup before isInitialized is set and without
			// raising OnInitialize.
			WarnMissingAdsPlatforms();
			foreach (BaseAdsPlatform adsPlatform in adsPlatforms)
			{
				PlatformInfo platformInfo = FindPlatformInfoByName(adsPlatform.PlatformName);
				if (platformInfo != null)
				{
					adsPlatform.Initialize(platformInfo);
				}
				else
				{
					throw new Exception("No platformInfo provided for AdsPlatform " + adsPlatform.PlatformName);
				}
			}
		}

		private void BuildSortedSupports()
		{
			sortedVideoAdsSupports = new List<VideoAdsSupport>();
			sortedInterstitialSupports = new List<InterstitialSupport>();
			sortedBannerSupports = new List<BannerSupport>();

			foreach (BaseAdsPlatform adsPlatform in adsPlatforms)
			{
				if (adsPlatform.HasVideoAdsSupport)
				{
					sortedVideoAdsSupports.Add(adsPlatform.VideoAdsSupport);
				}

				if (adsPlatform.HasInterstitialSupport)
				{
					sortedInterstitialSupports.Add(adsPlatform.InterstitialSupport);
				}

				if (adsPlatform.HasBannerSupport)
				{
					sortedBannerSupports.Add(adsPlatform.BannerSupport);
				}

				// The lists are sorted with ComparePriority after each platform is added, which
				// gives the same final order as one sort at the end: lower priority numbers first.
				sortedVideoAdsSupports.Sort(ComparePriority);
				sortedInterstitialSupports.Sort(ComparePriority);
				sortedBannerSupports.Sort(ComparePriority);
			}
		}

		private void RegisterSupportEvents()
		{
			// Removing each handler before adding it keeps it subscribed only once, even if this
			// runs again for the same supports.
			foreach (VideoAdsSupport videoAdsSupport in sortedVideoAdsSupports)
			{
				videoAdsSupport.OnVideoAdComplete -= OnAdShowCompleted;
				videoAdsSupport.OnVideoAdSkip -= OnAdShowSkiped;
				videoAdsSupport.OnVideoAdFail -= OnAdShowFailed;
				videoAdsSupport.OnVideoAdComplete += OnAdShowCompleted;
				videoAdsSupport.OnVideoAdSkip += OnAdShowSkiped;
				videoAdsSupport.OnVideoAdFail += OnAdShowFailed;
			}

			foreach (InterstitialSupport interstitialSupport in sortedInterstitialSupports)
			{
				interstitialSupport.OnInterstitialClose -= OnAdShowCompleted;
				interstitialSupport.OnInterstitialFail -= OnAdShowFailed;
				interstitialSupport.OnInterstitialClose += OnAdShowCompleted;
				interstitialSupport.OnInterstitialFail += OnAdShowFailed;
			}
		}

		private void OnAdShowCompleted()
		{
			// Both flags are cleared whichever kind of ad raised the event.
			isShowingVideo = false;
			isShowingInterstitial = false;
			OnAdShowComplete();
		}

		private void OnAdShowSkiped()
		{
			isShowingVideo = false;
			isShowingInterstitial = false;
			OnAdShowSkip();
		}

		private void OnAdShowFailed()
		{
			isShowingVideo = false;
			isShowingInterstitial = false;
			OnAdShowFail();
		}

		private int ComparePriority(BaseAdsSupport adsSupport1, BaseAdsSupport adsSupport2)
		{
			// Ascending order: priorities 3 and 1 sort as 1 then 3, so the support with priority 1
			// is tried first.
			return adsSupport1.priority.CompareTo(adsSupport2.priority);
		}

		/// <summary>
		/// Returns the highest-priority support that reports itself available, or null if none
		/// does. The rewarded, interstitial and banner finders follow the same pattern, and the
		/// rewarded one asks IsRewardedAvailable instead.
		/// </summary>
		private VideoAdsSupport FindFirstAvailableVideoAdsSupport()
		{
			for (int i = 0; i < sortedVideoAdsSupports.Count; i++)
			{
				VideoAdsSupport adSupport = sortedVideoAdsSupports[i];
				if (adSupport.IsAvailable())
				{
					return adSupport;
				}
			}
			return null;
		}

		private VideoAdsSupport FindFirstAvailableRewardedVideoAdsSupport()
		{
			for (int i = 0; i < sortedVideoAdsSupports.Count; i++)
			{
				VideoAdsSupport adSupport = sortedVideoAdsSupports[i];
				if (adSupport.IsRewardedAvailable())
				{
					return adSupport;
				}
			}
			return null;
		}

		private InterstitialSupport FindFirstAvailableInterstitialSupport()
		{
			for (int i = 0; i < sortedInterstitialSupports.Count; i++)
			{
				InterstitialSupport adSupport = sortedInterstitialSupports[i];
				if (adSupport.IsAvailable())
				{
					return adSupport;
				}
			}
			return null;
		}

		private BannerSupport FindFirstAvailableBannerSupport()
		{
			for (int i = 0; i < sortedBannerSupports.Count; i++)
			{
				BannerSupport adSupport = sortedBannerSupports[i];
				if (adSupport.IsAvailable())
				{
					return adSupport;
				}
			}
			return null;
		}

		private BaseAdsPlatform FindPlatformByName(string platformName)
		{
			// Returns null when no child platform has this name.
			return adsPlatforms.Find(adsPlatform => adsPlatform.PlatformName == platformName);
		}

		private PlatformInfo FindPlatformInfoByName(string platformInfoName)
		{
			return gameAdvertisementInfo.adsplatforms.Find(platformInfo => platformInfo.Name.Equals(platformInfoName));
		}

		private void WarnMissingAdsPlatforms()
		{
			foreach (PlatformInfo platformInfo in gameAdvertisementInfo.adsplatforms)
			{
				BaseAdsPlatform adsPlatform = FindPlatformByName(platformInfo.Name);
				if (!adsPlatform)
				{
					Debug.LogWarning("No AdsPlatform found for PlatformInfo " + platformInfo.Name);
				}
			}
		}

		#endregion
	}
}
