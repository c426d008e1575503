/*
 * Reports achievements to Game Center as a percentage from 0 to 100; an unlock submits a full 100.
 */
using UnityEngine;

namespace FenbeTec
{
	public class NativeGameCenterAchievements : PlatformAchievements {

		public override void UpdateAchievementProgress(string achievementId, int currentSteps, int totalSteps)
		{
			// The step count is scaled to a percentage, so 3 of 10 steps gives 30; anything over
			// 100 is clamped to 100.
			var progress = (100f / totalSteps) * currentSteps;

			if (progress > 100f) {
				Debug.Log ("the steps can´t be more than the totalSteps. Reducing to the max");
				progress = 100f;
			}

			GameCenterManager.SubmitAchievement (progress, achievementId);
		}

		public override void ShowAchievements(){
			GameCenterManager.ShowAchievements ();
		}
		public override void UnlockAchievement (string achievementId) {
		
			GameCenterManager.SubmitAchievement (100, achievementId);
		}
	}
}
