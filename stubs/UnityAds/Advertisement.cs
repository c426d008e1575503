// Stand-in for Unity Ads: placements are ready once initialized, and a shown ad finishes at once
// through the ShowOptions result callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId)
		{
			Debug.Log("Unity Ads initialized " + gameId);
			initialized = true;
		}

		public static bool IsReady(string placementId) { return initialized; }

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = initialized ? ShowResult.Finished : ShowResult.Failed;
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
	}
}
