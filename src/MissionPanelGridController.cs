/*
 * Rebuilds a grid of mission panels from MissionsController's mission list and refreshes their
 * localized descriptions. SetMissionPanelGrid first has MissionsController update its incremental
 * mission stats, then InitializeGrid destroys the existing panels and creates one new panel per
 * mission, giving each panel its index. UpdateText relies on missionPanelList and missionList
 * having the same order, so it should run only after InitializeGrid.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionPanelGridController : MonoBehaviour
{
    /// <summary>
    /// Single shared instance: the first controller to reach Start keeps it, and any later one
    /// destroys its own game object.
    /// </summary>
    public static MissionPanelGridController instance;

    public GameObject grid;
    public GameObject missionPanel;
    public List<MissionPanelScript> missionPanelList;

    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void SetMissionPanelGrid()
    {
        // Stats are updated before the grid is built so that the new panels show current
        // quantities.
        MissionsController.instance.UpdateIncrementalMissionsCheckingStats();
        InitializeGrid();
    }

    public void InitializeGrid()
    {
        foreach (Transform child in grid.transform)
        {
            Destroy(child.gameObject);
        }

        missionPanelList.Clear();

        int count = 0;

        foreach (Mission mission in MissionsController.instance.missionList)
        {
            GameObject myMissionPanel = Instantiate(missionPanel, grid.transform);

            myMissionPanel.transform.localScale = new Vector3(1, 1, 1);

            missionPanelList.Add(myMissionPanel.GetComponent<MissionPanelScript>());

            // count is both the new panel's position in missionPanelList and the mission's index:
            // the third mission gets 2, which is shown as "#3".
            missionPanelList[count].SetMissionPanelScript(count, mission.type == MissionTypes.Incremental, mission.name, mission.actualQuantity, mission.goalQuantity, mission.reward, mission.completed, mission.reclaimed);

            count++;
        }
    }

    public void UpdateText()
    {
        int count = 0;

        foreach (MissionPanelScript miPaSc in missionPanelList)
        {
            var name = MissionsController.instance.missionList[count].name;

            // Both description texts are set because only the panel that matches the mission type
            // is active.
            miPaSc.incrementalDescriptionText.text = LocalizationText.GetText(name);
            miPaSc.singularDescriptionText.text = LocalizationText.GetText(name);

            count++;
        }
    }
}
