// Stand-in for the iOS Game Center plug-in's GameCenterManager: sign-in answers at once (success
// unless GAMECENTER_SIGNED_IN is "0"); achievement progress is kept in memory and printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameCenterManager
{
	static readonly Dictionary<string, float> achievements = new Dictionary<string, float>();

	public static event Action<bool> OnAuthFinished;

	public static bool IsPlayerAuthenticated { get; private set; }

	public static void Init()
	{
		IsPlayerAuthenticated = Environment.GetEnvironmentVariable("GAMECENTER_SIGNED_IN") != "0";
		if (OnAuthFinished != null) OnAuthFinished(IsPlayerAuthenticated);
	}

	public static void SubmitAchievement(float percent, string achievementId)
	{
		achievements[achievementId] = Math.Max(GetAchievementProgress(achievementId), percent);
		Debug.Log("GameCenter achievement " + achievementId + " " + percent + "%");
	}

	public static float GetAchievementProgress(string achievementId)
	{
		float percent;
		return achievements.TryGetValue(achievementId, out percent) ? percent : 0f;
	}

	public static void ShowAchievements()
	{
		foreach (KeyValuePair<string, float> entry in achievements) Debug.Log("GameCenter achievement " + entry.Key + " " + entry.Value + "%");
	}
}
