/*
 * Fills one mission panel with a mission's number, description, progress and reward, and lets the
 * player claim that reward. SetMissionPanelScript stores the mission's index. ReclaimMissionReward
 * uses that index to find the same entry in MissionsController's missionList, add its reward to
 * ResourcesManager.Cash, mark it reclaimed and save player data.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionPanelScript : MonoBehaviour
{
    public Text numberText;
    public Text incrementalDescriptionText;
    public Text singularDescriptionText;
    public Text quantityText;
    public Text rewardText;
    public Button rewardButton;
    public Image reclaimedCheckmark;
    public Slider quantityBar;
    public GameObject incrementalDescriptionPanel;
    public GameObject singularDescriptionPanel;

    /// <summary>
    /// Index into MissionsController's missionList, set by SetMissionPanelScript and read by
    /// ReclaimMissionReward.
    /// </summary>
    private int numberMission;

    public void SetMissionPanelScript(int numMission, bool itIsIncremental, string nameMission, int actualQuant, int goalQuant, int rewardQuant, bool completed, bool reclaimed)
    {
        // The index is zero-based but is shown one-based, so 0 is shown as "#1".
        numberText.text = "#" + (numMission + 1).ToString();
        numberMission = numMission;

        if (itIsIncremental)
        {
            incrementalDescriptionPanel.SetActive(true);
            singularDescriptionPanel.SetActive(false);

            incrementalDescriptionText.text = LocalizationText.GetText(nameMission);
            quantityText.text = actualQuant + "/" + goalQuant;

            // The float casts avoid integer division: 3 of 10 fills the bar to 0.3 instead of 0.
            quantityBar.value = (float)actualQuant / (float)goalQuant;
        }
        else
        {
            incrementalDescriptionPanel.SetActive(false);
            singularDescriptionPanel.SetActive(true);

            singularDescriptionText.text = LocalizationText.GetText(nameMission);
        }

        rewardText.text = "x" + rewardQuant.ToString();

        if (completed)
        {
            // The button stays interactable for a completed mission even after its reward is
            // reclaimed. The reclaimed check in ReclaimMissionReward is what stops a second
            // payment.
            rewardButton.interactable = true;

            if (reclaimed)
            {
                reclaimedCheckmark.color = new Color(0, 255, 0);
            }
        }
        else
        {
            rewardButton.interactable = false;
        }
    }

    public void ReclaimMissionReward()
    {
        // Repeated clicks add the reward only once, because this check runs before the flag is set
        // below.
        if (!MissionsController.instance.missionList[numberMission].reclaimed)
        {
            ResourcesManager.Cash += MissionsController.instance.missionList[numberMission].reward;
            MissionsController.instance.missionList[numberMission].reclaimed = true;
            reclaimedCheckmark.color = new Color(0, 255, 0);

            // Saving after both the cash change and the flag change makes the claim persist.
            Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
        }
    }
}
