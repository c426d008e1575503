/*
 * Keeps one AchievementManager in `instance` that survives scene loads and listens to
 * `PlayerController.OnGoalStatsChange`. Each new goal total unlocks the first-goal achievement
 * when it equals 1. The same total is then sent as progress to the five goal-count achievements,
 * each with its own step limit.
 */
using UnityEngine;
using FenbeTec;

public class AchievementManager : MonoBehaviour {
	public static AchievementManager instance;
	// Use this for initialization
	void Start () {
		if (instance == null)
			instance = this;
		else if (instance != this) {
			Destroy (this);
		}
		
		DontDestroyOnLoad (gameObject);
		
		// Subscribed here and removed in `OnDestroy`, so a destroyed manager never receives goal
		// updates.
		PlayerController.OnGoalStatsChange += UpdateGoalsAchievements;
	}

	void OnDestroy () {
		PlayerController.OnGoalStatsChange -= UpdateGoalsAchievements;
	}

	void UpdateGoalsAchievements (int value) {
		// The two arrays are paired by index, so a fifth entry in one must have its limit at the
		// same index in the other.
		string[] goalstAchievementIds = new string[5] {
			AchievementIds.tenGoals, // 10 goals
			AchievementIds.fiftyGoals, // 50 goals
			AchievementIds.oneHundredGoals, // 100 goals
			AchievementIds.fiveHundredGoals, // 500 goals
			AchievementIds.oneThousandGoals // 1000 goals
		};
		int[] goalstAchievementLimit = new int[5] {
			AchievementIds.tenGoalsSteps,
			AchievementIds.fiftyGoalsSteps,
			AchievementIds.oneHundredGoalsSteps,
			AchievementIds.fiveHundredGoalsSteps,
			AchievementIds.oneThousandGoalsSteps
		};
		// Fires only for the exact value 1; a later total such as 2 skips this unlock and only
		// updates progress.
		if (value == 1) {
			//First goal achievement
			Singleton<IdentityServicesManager>.Instance.UnlockAchievement(AchievementIds.firstGoal);
		}

		for (int i = 0; i < goalstAchievementIds.Length; i++) {
			Singleton<IdentityServicesManager>.Instance.UpdateAchievementProgress(goalstAchievementIds[i], value, goalstAchievementLimit[i]);
		}
	}
}
