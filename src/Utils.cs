/*
 * Declares the game's shared enums, the GoalEvent delegate and serializable structs for saved
 * player progress, levels, teams and tournament brackets. All of them are value types with public
 * fields, so serializers that honor Serializable include every field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum Area { Up, Left, Right, Normal, CornerLeft, CornerRight, None, Left_Bar }
public enum Direction { Left, Right, Both }
public enum SOUND_NAME { 
	Shoot,
	GoalKeeper_Catch,
	Whistle,
	Crowd_Goal,
	Crowd_Out,
	Button,
	Ball_Hit_Bar,
	Ball_Hit_Net,
	Ball_Hit_Player_Wall,
	Ball_Hit_Goal,
	Ball_Hit_Goal_Extra,
    BG_Crowd,
    BG_Menu,
    BG_Menu1,
    None
}
public enum TeamNames {
	Barsa, AK, Arsenal, Bayern, Brass, Chamartin, Chelsea, Demonds, Eiffel, Guadalquivir, Manzanares, Orange, Picollo, Spartan, Yellow
}

/// <summary>
/// Carries a goal flag and an Area value to subscribers.
/// </summary>
public delegate void GoalEvent(bool isGoal, Area area);

/// <summary>
/// Its list and array fields are reference types, so they are null in a default-constructed
/// PlayerData until they are assigned, and code that reads them must allow for null.
/// </summary>
[Serializable]
public struct PlayerData{
	public long saveTimeStamp;

	public int levelCount;
	public int rouletteCount;
	public int energy;
	public int maxEnergy;
    public int maxEnergyLevel;
    public int coins;
    public int cash;
    public List<int> levelRecordsScore;
	public List<int> LevelRecordsScoreArcade;
    public int specialShoots;
    public int specialSmallShoots;
    public int specialBigShoots;
    public int[] TournamentWinCount;

    public bool upgradePotencyPurchased;
    public bool upgradeControlPurchased;
    public bool upgradePowerUpEffectPurchased;
    public bool upgradeMoreShoots;

	public int totalShootsStats;
	public int goalsStats;
	public int boxesCollapseStats;
	public int targetsStats;
	public int energyUsedStats;
	public int trophiesCollectedStats;
	public int powerUpsUsedStats;

	public TeamNames teamPlayer;
	public List<TeamNames> teamPurchased;

	public bool muteMusic;
	public bool muteFXSound;
	public string language;	

	public double lastTimeChecked;
	public double energyAccumulator;

	public List<ProgressDataMission> missionProgressList;
}

[Serializable]
public struct Level{
    /// <summary>
    /// A Level stores only its mode, one of the Modes values declared below.
    /// </summary>
    public Modes mode;
}

public enum Modes { Tutorial, Normal, Boxes, Wall, Targets, Pole, Championship }

[Serializable]
public struct Team{
	public TeamNames name;
	public Sprite shield;
	public Sprite lockedShield;
	public Texture custome;
	public string nameSign;
}

[Serializable]
public struct TournamentMap{
	public Sprite trophyPiece;
	public List<TeamNames> firstRound;
	public List<TeamNames> semiFinalists;
	public List<TeamNames> finalists;
}

public enum MissionModes { Goals, Boxes, Targets, Trophies, Teams, Stars, Action, Row }
public enum MissionTypes { Incremental, Singular }
