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
		
		// Subscribed once per scene load; OnDestroy removes it so the static event keeps no
		// destroyed handler.
		PlayerController.OnGoalStatsChange += UpdateGoalsAchievements;
	}

	void OnDestroy () {
		PlayerController.OnGoalStatsChange -= UpdateGoalsAchievements;
	}

	/// <summary>
	/// Receives the running goal total, e.g. 50 completes the 10- and 50-goal entries and reports
	/// 50 of 100 on the next.
	/// </summary>
	void UpdateGoalsAchievements (int value) {
		string[] goalstAchievementIds = new string[5] {
			"ACHIEVEMENT_ID_10_GOALS", // 10 goals
			"ACHIEVEMENT_ID_50_GOALS", // 50 goals
			"ACHIEVEMENT_ID_100_GOALS", // 100 goals
			"ACHIEVEMENT_ID_500_GOALS", // 500 goals
			"ACHIEVEMENT_ID_1000_GOALS" // 1000 goals
		};
		// Each limit pairs with the identifier at the same index, so both arrays must stay the
		// same length and order.
		int[] goalstAchievementLimit = new int[5] {
			10,
			50,
			100,
			500,
			1000
		};
		// Only the exact value 1 unlocks this, so a total that jumps past 1 never triggers it.
		if (value == 1) {
			//First goal achievement
			Singleton<IdentityServicesManager>.Instance.UnlockAchievement("ACHIEVEMENT_ID_FIRST_GOAL");
		}

		for (int i = 0; i < goalstAchievementIds.Length; i++) {
			Singleton<IdentityServicesManager>.Instance.UpdateAchievementProgress(goalstAchievementIds[i], value, goalstAchievementLimit[i]);
		}
	}
}
