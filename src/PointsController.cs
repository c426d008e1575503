/*
 * Turns each finished shot into score and statistics updates. Start subscribes SetPoints to the
 * static GoalDetermine.EventFinishShoot and OnDestroy removes it, so shot reports reach SetPoints
 * while this component lives. SetPoints reads the mode flags and counters of the assigned
 * LevelsController. It adds points and goal and shot counts on the shared
 * PlayerController.playerController, may mark the CornerGoal mission done through
 * MissionsController.instance, and spends one shot from the level's remaining count. Normal levels
 * and arcade levels keep separate score stores and separate shot counters.
 */
using UnityEngine;

public class PointsController : MonoBehaviour {

	/// <summary>
	/// Must be assigned before the first shot is reported, since SetPoints reads its ArcadeActive,
	/// post, boxes, targets, championshipActive, scene indexes and shot counters.
	/// </summary>
	public LevelsController levelsController;

	// Use this for initialization
	void Start () {

        // Subscribing in Start means shots finished before this component starts are not scored
        // here.
        GoalDetermine.EventFinishShoot += SetPoints;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDestroy()
    {
        // The event is static, so without this removal it would keep a reference to this destroyed
        // component and keep calling it for later shots.
        GoalDetermine.EventFinishShoot -= SetPoints;
    }

    /// <summary>
    /// Called once per finished shot with whether it scored and which part of the goal it hit.
    /// Exactly one of the two mode blocks below runs, chosen by ArcadeActive. The area checks are
    /// separate ifs, but an area value matches at most one of them, so a shot adds at most one
    /// area's points.
    /// </summary>
    public void SetPoints(bool gol, Area area) {

        //Niveles normales
        if (!levelsController.ArcadeActive)
        {

            Debug.Log("gol: " + gol + "Area: " + area);

            // Normal-level points by area: Normal 100, Left and Right 150, Up 200, CornerLeft and
            // CornerRight 250. A goal raises GoalsStats only in these six areas, so a goal
            // reported with any other area adds no goal stat here.
            if (area == Area.Normal && gol == true)
            {
                PlayerController.playerController.GoalsStats += 1;

                // Points go to levelCurrentScore only in levels with none of the post, boxes or
                // targets flags set, while the goal stat still rises in those levels. Example: a
                // Left goal in a plain level at currentSceneIndex 2 adds 150 to
                // levelCurrentScore[2].
                if (!levelsController.post && !levelsController.boxes && !levelsController.targets)
                    PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] += 100;
            }
            if (area == Area.Left && gol == true)
            {
                PlayerController.playerController.GoalsStats += 1;

                if (!levelsController.post && !levelsController.boxes && !levelsController.targets)
                    PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] += 150;
            }
            if (area == Area.CornerLeft && gol == true)
            {
                PlayerController.playerController.GoalsStats += 1;

                if (!levelsController.post && !levelsController.boxes && !levelsController.targets)
                    PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] += 250;

                // A corner goal completes the CornerGoal mission. The null check covers a mission
                // list without that entry, and a mission that is already completed is left as is.
                Mission mission = MissionsController.instance.SearchAndReturnMission("CornerGoal");

                if (mission != null && mission.completed == false)
                {
                    mission.completed = true;
                }
            }
            if (area == Area.Right && gol == true)
            {
                PlayerController.playerController.GoalsStats += 1;

                if (!levelsController.post && !levelsController.boxes && !levelsController.targets)
                    PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] += 150;
            }
            if (area == Area.CornerRight && gol == true)
            {
                PlayerController.playerController.GoalsStats += 1;

                if (!levelsController.post && !levelsController.boxes && !levelsController.targets)
                    PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] += 250;

                // Right corner goals complete the same mission as left ones.
                Mission mission = MissionsController.instance.SearchAndReturnMission("CornerGoal");

                if (mission != null && mission.completed == false)
                {
                    mission.completed = true;
                }
            }
            if (area == Area.Up && gol == true)
            {
                PlayerController.playerController.GoalsStats += 1;

                if (!levelsController.post && !levelsController.boxes && !levelsController.targets)
                    PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] += 200;
            }
            // The condition holds for every value of gol, so each reported shot, scored or missed,
            // raises totalShootsStats.
            if (gol == false || gol == true)
            {
                PlayerController.playerController.totalShootsStats += 1;

                // A shot is spent only while some remain and outside championships, so this code
                // never takes the counter below zero.
                if (levelsController.shoots > 0 && !levelsController.championshipActive)
                {
                    Debug.Log("Entra bien");
                    levelsController.shoots--;
                }
            }

        }

        //Niveles arcade
        if(levelsController.ArcadeActive)
        {

            Debug.Log("gol: " + gol + "Area: " + area);

            // The arcade mode name selects the score slot: NormalMode 0, WallMode 1, BoxesMode 2,
            // TargetsMode 3, PostMode 4. Only NormalMode and WallMode gain points, with the same
            // area values as normal levels. A name matching none of these leaves every slot
            // unchanged. Example: a CornerRight goal in WallMode adds 250 to
            // LevelCurrentScoreArcade[1].
            if (area == Area.Normal && gol == true)
            {
                
                if(levelsController.currentSceneArcadeIndex == "NormalMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[0] += 100;
                else if(levelsController.currentSceneArcadeIndex == "WallMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[1] += 100;
                else if (levelsController.currentSceneArcadeIndex == "BoxesMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[2] += 0;
                else if (levelsController.currentSceneArcadeIndex == "TargetsMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[3] += 0;
                else if (levelsController.currentSceneArcadeIndex == "PostMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[4] += 0;


            }
            if (area == Area.Left && gol == true)
            {
                if (levelsController.currentSceneArcadeIndex == "NormalMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[0] += 150;
                else if (levelsController.currentSceneArcadeIndex == "WallMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[1] += 150;
                else if (levelsController.currentSceneArcadeIndex == "BoxesMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[2] += 0;
                else if (levelsController.currentSceneArcadeIndex == "TargetsMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[3] += 0;
                else if (levelsController.currentSceneArcadeIndex == "PostMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[4] += 0;
            }
            if (area == Area.CornerLeft && gol == true)
            {
                if (levelsController.currentSceneArcadeIndex == "NormalMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[0] += 250;
                else if (levelsController.currentSceneArcadeIndex == "WallMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[1] += 250;
                else if (levelsController.currentSceneArcadeIndex == "BoxesMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[2] += 0;
                else if (levelsController.currentSceneArcadeIndex == "TargetsMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[3] += 0;
                else if (levelsController.currentSceneArcadeIndex == "PostMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[4] += 0;

                // Same CornerGoal rule as in normal levels, applied to arcade corner goals.
                Mission mission = MissionsController.instance.SearchAndReturnMission("CornerGoal");

                if(mission != null && mission.completed == false)
                {
                    mission.completed = true;
                }
            }
            if (area == Area.Right && gol == true)
            {
                if (levelsController.currentSceneArcadeIndex == "NormalMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[0] += 150;
                else if (levelsController.currentSceneArcadeIndex == "WallMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[1] += 150;
                else if (levelsController.currentSceneArcadeIndex == "BoxesMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[2] += 0;
                else if (levelsController.currentSceneArcadeIndex == "TargetsMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[3] += 0;
                else if (levelsController.currentSceneArcadeIndex == "PostMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[4] += 0;
            }
            if (area == Area.CornerRight && gol == true)
            {
                if (levelsController.currentSceneArcadeIndex == "NormalMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[0] += 250;
                else if (levelsController.currentSceneArcadeIndex == "WallMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[1] += 250;
                else if (levelsController.currentSceneArcadeIndex == "BoxesMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[2] += 0;
                else if (levelsController.currentSceneArcadeIndex == "TargetsMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[3] += 0;
                else if (levelsController.currentSceneArcadeIndex == "PostMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[4] += 0;

                Mission mission = MissionsController.instance.SearchAndReturnMission("CornerGoal");

                if (mission != null && mission.completed == false)
                {
                    mission.completed = true;
                }
            }
            if (area == Area.Up && gol == true)
            {
                if (levelsController.currentSceneArcadeIndex == "NormalMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[0] += 200;
                else if (levelsController.currentSceneArcadeIndex == "WallMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[1] += 200;
                else if (levelsController.currentSceneArcadeIndex == "BoxesMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[2] += 0;
                else if (levelsController.currentSceneArcadeIndex == "TargetsMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[3] += 0;
                else if (levelsController.currentSceneArcadeIndex == "PostMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[4] += 0;
            }
            // A shot reported with no area changes no arcade score slot.
            if (area == Area.None)
            {
                if (levelsController.currentSceneArcadeIndex == "NormalMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[0] += 0;
                else if (levelsController.currentSceneArcadeIndex == "WallMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[1] += 0;
                else if(levelsController.currentSceneArcadeIndex == "BoxesMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[2] += 0;
                else if (levelsController.currentSceneArcadeIndex == "TargetsMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[3] += 0;
                else if (levelsController.currentSceneArcadeIndex == "PostMode")
                    PlayerController.playerController.LevelCurrentScoreArcade[4] += 0;
            }
            // Arcade counts every goal in GoalsStats regardless of area or mode, whereas normal
            // levels count only goals in the six scoring areas.
            if (gol == true)
            {
                PlayerController.playerController.GoalsStats += 1;
                
            }
            // Every arcade shot raises totalShootsStats, since this condition holds for both
            // values of gol.
            if (gol == false || gol == true)
            {
                PlayerController.playerController.totalShootsStats += 1;

                // Arcade levels spend from shootsArcade, a counter separate from the normal shots,
                // under the same positive-count and non-championship conditions.
                if (levelsController.shootsArcade > 0 && !levelsController.championshipActive)
                {
                    Debug.Log("Entra bien");
                    levelsController.shootsArcade--;
                }
            }

        }
    }

}
