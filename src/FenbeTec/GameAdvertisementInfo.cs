using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

namespace FenbeTec
{
	[System.Serializable]
	public class GameAdvertisementInfo
	{		
		public int ok;
		public int idgames;

		public string wait_time_interstitial_android;
		public string wait_time_interstitial_ios;

		public string wait_time_videos_android;
		public string wait_time_videos_ios;

		public string interstitial_android_rate;
		public string interstitial_ios_rate;

		public string videos_android_rate;
		public string videos_ios_rate;

		/// <summary>
		/// Parsed on every read from the running platform's field, with a dot as the decimal mark;
		/// null or non-numeric text throws.
		/// </summary>
		public float WaitTimeInterstitial{get{return float.Parse (PlatformInfo.ios ? wait_time_interstitial_ios : wait_time_interstitial_android, CultureInfo.InvariantCulture);}}
		public float WaitTimeVideos{get{return float.Parse (PlatformInfo.ios ? wait_time_videos_ios : wait_time_videos_android, CultureInfo.InvariantCulture);}}

		public int num_adsplatforms;
		public List<PlatformInfo> adsplatforms = new List<PlatformInfo> ();
	}
}
