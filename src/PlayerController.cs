using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Survives scene loads. Each Awake overwrites the static reference, so the most recently awakened
/// instance is the one used.
/// </summary>
public class PlayerController : MonoBehaviour
{
    /*
     * AQUI SE DECLARAN TODAS LAS VARIABLES GLOBALES; QUE SERAN VARIABLES DE INFORMACION QUE SE QUIERE DEL PLAYER
    */
    public static PlayerController playerController;

    public int levelCount;
    public int rouletteCount;

    [HideInInspector]
    public int actualLevelPlaying;
    public int actualTournamentPlaying;

    //Level variables
    public List<int> levelRecordsScore;       // Arrays que almacenan los scores que figuran en los niveles
    public List<int> levelCurrentScore;       // Arrays que almacenan los scores que figuran en los niveles

    /// <summary>
    /// Shots allowed per level, indexed like the score lists. UpgradeManager adds one to every
    /// entry when the extra-shots upgrade is applied.
    /// </summary>
    public List<int> LevelShoots;

    // Arcade variables
    public List<int> LevelRecordsScoreArcade;       // Arrays que almacenan los scores que figuran en los niveles
    public List<int> LevelCurrentScoreArcade;       // Arrays que almacenan los scores que figuran en los niveles

    public List<int> LevelShootsArcade;

    // Star variables
    public int[] levelScoreOneStar;
    public int[] levelScoreTwoStar;
    public int[] levelScoreThreeStar;
    public int[] levelCoinsOneStar;
    public int[] levelCoinsTwoStar;
    public int[] levelCoinsThreeStar;

    //Special Shoot counters
    public int specialShoots;
    public int specialSmallShoots;
    public int specialBigShoots;

    //Tournament variables
    public int[] TournamentWinCount;       // Este array contiene los conteos de cuantas veces has ganado ese torneo
    public bool[] trophyParts; //0 part1, 1 part2, 2 part3 ... 4 = finish all parts
    public Sprite[] TeamsSprites;

    //Player stats
    public int totalShootsStats;
    private int goalsStats;
    public int boxesCollapseStats;
    public int targetsStats;
    public int energyUsedStats;
    public int powerUpsUsedStats;

    public delegate void PropertyChangeAction(int newValue);

    public static event PropertyChangeAction OnGoalStatsChange;

    public int GoalsStats
    {
        get
        {
            return goalsStats;
        }
        set
        {
            goalsStats = value;

            if (OnGoalStatsChange != null)
                OnGoalStatsChange(value);
        }
    }

    public TeamNames teamPlayer;

    public List<TeamNames> teamsPurchased;

    //Fin de variables

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        playerController = this;
    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("load data from start PlayerController");
        // Runs in Start so it follows every Awake in the scene, including the one that sets
        // playerController.
        Singleton<PlayerDataManager>.Instance.UpdateGameWithPlayerData();
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    public void InitialPlayButton()
    {
        // Scene names must match scenes included in the build.
        Application.LoadLevel("SelectionMenuScene");
    }

    public void InitialPubliButton()
    {
        Application.LoadLevel("PriledexAdsTest");
    }
}
