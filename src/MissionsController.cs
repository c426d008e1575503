/*
 * Tracks a serialized list of missions and their progress. When this object starts, each
 * incremental mission not yet completed is updated from PlayerController stats by a check method
 * chosen by its mode. Each check either marks the mission completed with actualQuantity capped at
 * goalQuantity, or copies the current value into actualQuantity. One instance persists across
 * scenes. It looks missions up by name and reports whether any completed mission is still
 * unclaimed, which drives the menu's missions button.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Setup for one mission plus runtime progress; completed, reclaimed and actualQuantity are hidden
/// from the Inspector and changed by code.
/// </summary>
[Serializable]
public class Mission
{
    public string name;
    public MissionTypes type;
    public MissionModes mode;
    public int goalQuantity;
    public int reward;
    [HideInInspector]
    public bool completed;
    [HideInInspector]
    public bool reclaimed;
    [HideInInspector]
    public int actualQuantity;
}

public class MissionsController : MonoBehaviour {

    public List<Mission> missionList;

    /// <summary>
    /// Set by the first MissionsController to wake; any later one destroys its own GameObject.
    /// </summary>
    public static MissionsController instance;

    // Use this for initialization
    void Awake()
    {
        // Runs before the duplicate check, so a duplicate is first marked to persist across scene
        // loads and then destroyed.
        DontDestroyOnLoad(gameObject);

        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }
    public void Start()
    {
        // Progress is refreshed here when this object starts; stat changes made later are
        // reflected only after another call to this method.
        UpdateIncrementalMissionsCheckingStats();
    }

    /// <summary>
    /// Actualizza i progressi delle missioni incrementali sulla base dei dati fino ad ora completati dal player
    /// </summary>
    public void UpdateIncrementalMissionsCheckingStats()
    {
        // Completed incremental missions are pinned to their goal without rechecking, so
        // completion is never undone here. Missions of other types, and modes without a case, are
        // left untouched.
        for (int i = 0; i < missionList.Count; i++)
        {
            if (missionList[i].type == MissionTypes.Incremental)
            {
                if (missionList[i].completed == true)
                {
                    missionList[i].actualQuantity = missionList[i].goalQuantity;
                    continue;
                }
                else
                {
                    switch (missionList[i].mode)
                    {
                        case MissionModes.Goals:
                            checkGoalMission(missionList[i]);
                            break;
                        case MissionModes.Boxes:
                            checkBoxMission(missionList[i]);
                            break;
                        case MissionModes.Targets:
                            checkTargetMission(missionList[i]);
                            break;
                        case MissionModes.Trophies:
                            checkTrophyMission(missionList[i]);
                            break;
                        case MissionModes.Stars:
                            checkStarMission(missionList[i]);
                            break;
                        case MissionModes.Teams:
                            checkTeamMission(missionList[i]);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    public void checkGoalMission(Mission mission)
    {
        //Se ha raggiunto l'obiettivo, si setta la missione come completata
        
        if (mission.goalQuantity <= PlayerController.playerController.GoalsStats)
        {
            mission.actualQuantity = mission.goalQuantity;
            mission.completed = true;
        }
        else {
            mission.actualQuantity = PlayerController.playerController.GoalsStats;
        }
    }

    public void checkBoxMission(Mission mission)
    {
        //Se ha raggiunto l'obiettivo, si setta la missione come completata
        if (mission.goalQuantity <= PlayerController.playerController.boxesCollapseStats)
        {
            mission.actualQuantity = mission.goalQuantity;
            mission.completed = true;
        }
        else {
            mission.actualQuantity = PlayerController.playerController.boxesCollapseStats;
        }

    }

    public void checkTargetMission(Mission mission)
    {
        //Se ha raggiunto l'obiettivo, si setta la missione come completata
        
        if (mission.goalQuantity <= PlayerController.playerController.targetsStats)
        {
            mission.actualQuantity = mission.goalQuantity;
            mission.completed = true;
        }
        else {
            mission.actualQuantity = PlayerController.playerController.targetsStats;
        }
    }

    public void checkTrophyMission(Mission mission)
    {
        // Counts tournaments with at least three wins, the same threshold the menu uses to show
        // trophy pieces.
        int tournamentsWon = 0;

        for (int i = 0; i < PlayerController.playerController.TournamentWinCount.Length; i++)
        {
            if (PlayerController.playerController.TournamentWinCount[i] >= 3)
            {
                tournamentsWon++;
            }
        }
        //Se ha raggiunto l'obiettivo, si setta la missione come completata
        if (mission.goalQuantity <= tournamentsWon)
        {
            mission.actualQuantity = mission.goalQuantity;
            mission.completed = true;
        }
        else {
            mission.actualQuantity = tournamentsWon;
        }
    }

    public void checkTeamMission(Mission mission)
    {
        // Progress is the number of entries in teamsPurchased.
        int teamNumPurchased = PlayerController.playerController.teamsPurchased.Count;
        //Se ha raggiunto l'obiettivo, si setta la missione come completata
        if (mission.goalQuantity <= teamNumPurchased)
        {
            mission.actualQuantity = mission.goalQuantity;
            mission.completed = true;
        }
        else {
            mission.actualQuantity = teamNumPurchased;
        }
    }

    public void checkStarMission(Mission mission)
    {

        // Adds stars the same way PrepareLevelsSprites picks sprites. It skips index 0 and
        // multiples of 5 and scores 3, 2 or 1 for the highest threshold each record reaches. Two
        // three-star levels and one one-star level total 7.
        int numStar = 0;
        for (int i = 1; i < PlayerController.playerController.levelRecordsScore.Count; i++)
        {
            if (i % 5 == 0) {
                continue;
            }
            
                if (PlayerController.playerController.levelRecordsScore[i] >= PlayerController.playerController.levelScoreThreeStar[i])
                {
                    
                    numStar += 3;
                }
                else if (PlayerController.playerController.levelRecordsScore[i] >= PlayerController.playerController.levelScoreTwoStar[i])
                {
                    
                        numStar += 2;
                }
                else if (PlayerController.playerController.levelRecordsScore[i] >= PlayerController.playerController.levelScoreOneStar[i])
                {
                    
                        numStar++;
                }
        }

        //Se ha raggiunto l'obiettivo, si setta la missione come completata
        if (mission.goalQuantity <= numStar)
        {
            mission.actualQuantity = mission.goalQuantity;
            mission.completed = true;
        }
        else {
            mission.actualQuantity = numStar;
        }
    }

    /// <summary>
    /// Takes the count from the caller instead of a stat; UpdateIncrementalMissionsCheckingStats
    /// never calls it.
    /// </summary>
    public void checkRowMission(Mission mission, int numActionsCompleted)
    {
        //Se ha raggiunto l'obiettivo, si setta la missione come completata
        if (mission.goalQuantity <= numActionsCompleted)
        {
            mission.actualQuantity = mission.goalQuantity;
            mission.completed = true;
        }
        else {
            mission.actualQuantity = numActionsCompleted;
        }
    }

    /// <summary>
    /// Returns the first mission whose name matches exactly, or null if none matches.
    /// </summary>
    public Mission SearchAndReturnMission(string name)
    {
        foreach (Mission mission in missionList)
        {
            if (mission.name == name)
            {
                return mission;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns true at the first mission that is completed but not yet reclaimed.
    /// </summary>
    public bool CheckIfThereAreMissionUnreclaimed()
    {
        foreach (Mission mission in missionList)
        {
            if (mission.completed == true && mission.reclaimed == false)
            {
                return true;
            }
        }
        return false;
    }
}
