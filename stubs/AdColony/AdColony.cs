// Stand-in for the AdColony SDK: configured zones have a video available, and a shown video ends
// at once through OnVideoFinishedWithInfo.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdColonyAd
{
	public bool shown;
}

public static class AdColony
{
	static readonly HashSet<string> zones = new HashSet<string>();

	public static event Action<AdColonyAd> OnVideoFinishedWithInfo;

	public static void Configure(string appVersion, string appId, string[] zoneIds)
	{
		Debug.Log("AdColony configured " + appId);
		zones.UnionWith(zoneIds);
	}

	public static bool IsVideoAvailable(string zoneId) { return zoneId != null && zones.Contains(zoneId); }

	public static bool ShowVideoAd(string zoneId)
	{
		bool shown = IsVideoAvailable(zoneId);
		if (OnVideoFinishedWithInfo != null) OnVideoFinishedWithInfo(new AdColonyAd { shown = shown });
		return shown;
	}
}
