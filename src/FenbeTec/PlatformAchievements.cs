/*
 * Defines the achievement operations each platform component implements, so callers can use any
 * subclass interchangeably.
 */
using UnityEngine;

namespace FenbeTec
{
	public abstract class PlatformAchievements : MonoBehaviour, IAchievements {
	
		public abstract void UnlockAchievement (string achievementId);

		public abstract void UpdateAchievementProgress(string achievementId, int steps, int totalSteps);

		public abstract void ShowAchievements();
	}
}
