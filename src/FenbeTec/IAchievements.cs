namespace FenbeTec{
	/// <summary>
	/// Achievements of the active identity service; steps counts progress toward totalSteps.
	/// </summary>
	public interface IAchievements {
		void UnlockAchievement(string achievementId);
		void UpdateAchievementProgress(string achievementId, int steps, int totalSteps);
		void ShowAchievements();
	}
}
