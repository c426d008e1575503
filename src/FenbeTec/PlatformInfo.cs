using UnityEngine;

namespace FenbeTec
{
	/// <summary>
	/// Unity serialization fills these fields by name, so renaming one leaves it empty.
	/// </summary>
	[System.Serializable]
	public class PlatformInfo
	{
		[SerializeField] string idAdsPlatform, name;

		[SerializeField] string android_banner_priority, android_interstitial_priority, android_video_priority;
		[SerializeField] string android_banner_code, android_interstitial_code, android_native_code, android_app_code;
		[SerializeField] string banner_img_url_android, banner_target_url_android;
		[SerializeField] string interstitial_img_url_android ,interstitial_target_url_android;

		[SerializeField] string ios_banner_priority, ios_interstitial_priority, ios_video_priority;
		[SerializeField] string ios_banner_code, ios_interstitial_code, ios_native_code, ios_app_code;
		[SerializeField] string banner_img_url_ios, banner_target_url_ios;
		[SerializeField] string interstitial_img_url_ios ,interstitial_target_url_ios;

		/// <summary>
		/// int.Parse runs on each read; a missing or non-numeric id throws instead of defaulting.
		/// </summary>
		public int IdAdsPlatform { get { return int.Parse(idAdsPlatform); } }
		public string Name { get { return name; } }

		/// <summary>
		/// Every getter returns the running platform's value: the ios_ fields on iOS, else the
		/// Android ones.
		/// </summary>
#if UNITY_IOS
		internal static readonly bool ios = true;
#else
		internal static readonly bool ios = false;
#endif
		public string AppCode { get { return ios ? ios_app_code : android_app_code; } }

		/// <summary>
		/// Priorities parse like the id, so non-numeric text throws on read.
		/// </summary>
		public int VideoPriority { get { return int.Parse(ios ? ios_video_priority : android_video_priority); } }
		public int InterstitialPriority { get { return int.Parse(ios ? ios_interstitial_priority : android_interstitial_priority); } }
		public int BannerPriority { get { return int.Parse(ios ? ios_banner_priority : android_banner_priority); } }

		public string InterstitialCode { get { return ios ? ios_interstitial_code : android_interstitial_code; } }
		public string BannerCode { get { return ios ? ios_banner_code : android_banner_code; } }

		public string BannerImageUrl { get { return ios ? banner_img_url_ios : banner_img_url_android; } }
		public string BannerTargetUrl {get { return ios ? banner_target_url_ios : banner_target_url_android; } }

		public string InterstitialImageUrl { get { return ios ? interstitial_img_url_ios : interstitial_img_url_android; } }
		public string InterstitialTargetUrl { get { return ios ? interstitial_target_url_ios : interstitial_target_url_android; } }
	}
}
