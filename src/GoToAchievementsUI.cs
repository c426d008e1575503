/*
 * UI hook that asks the identity services manager singleton to show achievements.
 */
using UnityEngine;

public class GoToAchievementsUI : MonoBehaviour {

	public void OpenAchievementsGUI()
    {
        FenbeTec.IdentityServicesManager.Instance.ShowAchievements();
    }
}
