using System;
using System.Collections;
using UnityEngine;
using FenbeTec;

/// <summary>
/// Downloads the ad server's data for this game.
/// </summary>
public static class PriledexAdsUtils
{
    /// <summary>
    /// A coroutine; a failed download, or an answer that is not the server's JSON with ok 1,
    /// reports false.
    /// </summary>
    public static IEnumerator DownloadAdsInfo(string url, Action<bool, GameAdvertisementInfo> onDownloaded)
    {
        WWW www = new WWW(url);
        yield return www;

        GameAdvertisementInfo info = null;
        if (string.IsNullOrEmpty(www.error))
        {
            try
            {
                info = JsonUtility.FromJson<GameAdvertisementInfo>(www.text);
            }
            catch (Exception e)
            {
                Debug.LogWarning("Ads data unreadable: " + e.Message);
            }
        }
        else
        {
            Debug.LogWarning("Ads data download failed: " + www.error);
        }
        onDownloaded(info != null && info.ok == 1, info);
    }
}
