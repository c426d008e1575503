/*
 * Drives the main menu scene. Every frame it refreshes the resource counters, the roulette spin
 * count, trophy progress and the level button sprites from PlayerController and ResourcesManager.
 * Its public methods are UI button handlers that switch which panels are active and which tab
 * button shows the selected sprite. Choosing a level stores NumLevel and fills either the
 * single-level panel or the tournament bracket panel. PlayButton then spends one energy (except on
 * level 0) and loads build index NumLevel + 1 after half a second. Roulette spins are bought with
 * cash or a rewarded video, and these changes are saved through PlayerDataManager.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class MainMenuController : MonoBehaviour
{
    /// <summary>
    /// Shared handle to the first controller whose Start ran; a later instance leaves it pointing
    /// at the earlier one. ShowRoulette reads a sprite through it rather than through this.
    /// </summary>
    public static MainMenuController mainMenuController;

    //Base variables
    int NumLevel;
    int levelCount;

    //-TextPointers
    public Text energyText;
    public Text coinsText;
    public Text cashText;
    public Text completeCountText;
    public Text rouletteCountText;
    public Text rouletteInsideText;

    //-GameObjectPointers
    public GameObject MainMenuPanel;
    public GameObject UpgradePanel;
    public GameObject StatsPanel;
    public GameObject MissionsPanel;
    public GameObject TrophiesPanel;
    public GameObject OptionsPanel;
    public GameObject EquipmentPanel;
    public GameObject TournamentPanel;
    public GameObject ShopPanel;
    public GameObject PlayLevelPanel;
    public GameObject RoulettePanel;
    public GameObject DontHaveEnergyPanel;
    public GameObject StopClickerPanel;
    public GameObject tutorialPanel;
    public GameObject energyAnim;
    /// <summary>
    /// Level button images indexed by level number. PrepareLevelsSprites never touches index 0 or
    /// any multiple of 5, so those entries keep whatever sprite they were given.
    /// </summary>
    public List<Image> LevelsSprites;

    //-SpritesPointer
    public Sprite NormalLevelSprite;
    public Sprite PerfectLevelSprite;
    public Sprite HomeLevelSprite;
    public Sprite OneAvailableStarLevelSprite;
    public Sprite TwoAvailableStarLevelSprite;
    public Sprite MainButtonSprite;
    public Sprite MainLockedButtonSprite;
    public Sprite MainSelectedButtonSprite;
    /// <summary>
    /// Bracket slots as PrepareLevel fills them: 0–7 first round, 8–11 semifinalists, 12–13
    /// finalists, 14 the player's own team. At least 15 entries are needed.
    /// </summary>
    public Image[] TournamentTeamsImage;
    /// <summary>
    /// One trophy piece per tournament; SetTrophiesProgress indexes entries 0 to 8, so nine are
    /// needed.
    /// </summary>
    public Image[] ThrophiesPartsimage;
    public Sprite[] TournamentTeamsSprites;
    public GameObject MissionsButton;
    public GameObject StatsButton;
    public GameObject EquipmentButton;
    public GameObject UpgradeButton;
    public GameObject roulette;
    public Button PlayButtonBlocked;
    public Button PlayButtonBlockedTournament;
    public Button SpinButtonLocked;
    private bool ButtonMissionlocked = false;
    private bool ButtonEquipmentLocked = false;

    //--shop variables
    public GameObject energyShopButton;
    public GameObject coinsShopButton;
    public GameObject cashShopButton;
    public GameObject allShopButton;
    public GameObject powerUpShopButton;
    public GameObject energyShopPanel;
    public GameObject coinsShopPanel;
    public GameObject cashShopPanel;
    public GameObject allShopPanel;
    public GameObject powerUpShopPanel;

    public Sprite levelType;
    public Text nameLevel;
    public Text numLevel;
    public Text record; 
    public Text needEnergyText;
    public Text championshipText;

    public Text ThreeStarsScoreText;
    public Text TwoStarsScoreText;
    public Text OneStarScoreText;
    public Text ThreeStarsCoinsText;
    public Text TwoStarsCoinsText;
    public Text OneStarsCoinsText;

    public Sprite dianaSprite;
    public Sprite boxesSprite;
    public Sprite wallSprite;
    public Sprite penaltiSprite;
    public Sprite modePost;
    public Sprite modeMulti;
    public Sprite modeChampionship;
    public Image pieceChampionship;

    public Image blockTextWinning;

    public AudioClip musicBG;
    public AudioClip[] soundsFXList;

    //-RateMePanel
    public GameObject RateMePanel;
    /// <summary>
    /// Static, so it survives reloads of this scene: once the rate panel has been spawned, no later
    /// menu load in the same run spawns it again.
    /// </summary>
    public static bool ratedShow = false;
    /// <summary>
    /// Seconds of real time since app start, unaffected by timeScale, that must pass before
    /// ShowRateMe spawns the panel.
    /// </summary>
    public float timeToShowRateMe;

    void Start()
    {
        levelType = this.GetComponent<Sprite>();
        boxesSprite = this.GetComponent<Sprite>();
        wallSprite = this.GetComponent<Sprite>();
        penaltiSprite = this.GetComponent<Sprite>();
        modePost = this.GetComponent<Sprite>();
        modeMulti = this.GetComponent<Sprite>();
        modeChampionship = this.GetComponent<Sprite>();

        //--Music initial play
        MusicSoundManager.instance.PlayMusic(musicBG);
        // Needs MissionsController.instance, which MissionsController assigns in its Awake; the
        // missions button starts pulsing if a completed mission is still unclaimed.
        HighlightMissionsButton();
        // Only the first instance claims the static handle, so a second menu controller never
        // replaces it.
        if (mainMenuController == null)
        {
            mainMenuController = this;
        }
 
        // The rate check runs only here, at scene start, so the panel can appear only if the delay
        // had already passed when this menu loaded.
        ShowRateMe();
        
    }
    /// <summary>
    /// Polls shared player and resource state every frame rather than reacting to events. Displays
    /// therefore stay current after purchases, spins, recharges or saves without explicit refresh
    /// calls, at the cost of repeating this work each frame.
    /// </summary>
    private void Update()
    {
        SetTrophiesProgress();
        AssignShopVariables();
        AssignRouletteVariableAndVerifyCounts();
        PrepareLevelsSprites();
        VerifyRoulette();
    }
    /// <summary>
    /// Shows the roulette entry only while at least one spin is owned; for an int, the two branches
    /// cover every value.
    /// </summary>
    void VerifyRoulette()
    {
        if (PlayerController.playerController.rouletteCount >= 1)
        {
            roulette.SetActive(true);
        }
        else if (PlayerController.playerController.rouletteCount <= 0)
        {
            roulette.SetActive(false);
        }
    }
    /// <summary>
    /// Listens for energy recharges only while enabled. OnDisable removes the same handler so the
    /// static event does not keep calling a disabled or destroyed menu after a scene change.
    /// </summary>
    private void OnEnable()
    {
        RechargeTimeManager.OnRecharge += ActivateEnergyAnim;
    }
    private void OnDisable()
    {
        RechargeTimeManager.OnRecharge -= ActivateEnergyAnim;
    }
    /// <summary>
    /// Writes the energy change on the popup's child text and replays its animation. Negative
    /// values keep their own minus sign; zero and positive values get a plus, e.g. 2 shows "+2" and
    /// -1 shows "-1".
    /// </summary>
    public void ActivateEnergyAnim(int value)
    {
        if (value < 0)
        {
            energyAnim.GetComponentInChildren<Text>().text = value.ToString();
        }
        else
        {
            energyAnim.GetComponentInChildren<Text>().text = "+" + value.ToString();
        }
        
        energyAnim.GetComponent<Animation>().Play();
    }
    /// <summary>
    /// A tournament counts as won at three or more wins. The blocks run independently, so the text
    /// ends as the share (n/9) of the highest-index won tournament, not the number won: wins only
    /// in tournaments 0 and 4 show 55.56%. Pieces are only ever enabled here, never disabled.
    /// </summary>
    void SetTrophiesProgress()
    {

        if (PlayerController.playerController.TournamentWinCount[0] >= 3)
        {
            completeCountText.text = " 11.11%";
            ThrophiesPartsimage[0].enabled = true;
        }
        if (PlayerController.playerController.TournamentWinCount[1] >= 3)
        {
            completeCountText.text = " 22.22%";
            ThrophiesPartsimage[1].enabled = true;
        }
        if (PlayerController.playerController.TournamentWinCount[2] >= 3)
        {
            completeCountText.text = " 33.33%";
            ThrophiesPartsimage[2].enabled = true;
        }if (PlayerController.playerController.TournamentWinCount[3] >= 3)
        {
            completeCountText.text = " 44.44%";
            ThrophiesPartsimage[3].enabled = true;
        }if (PlayerController.playerController.TournamentWinCount[4] >= 3)
        {
            completeCountText.text = " 55.56%";
            ThrophiesPartsimage[4].enabled = true;
        }if (PlayerController.playerController.TournamentWinCount[5] >= 3)
        {
            completeCountText.text = " 66.67%";
            ThrophiesPartsimage[5].enabled = true;
        }if (PlayerController.playerController.TournamentWinCount[6] >= 3)
        {
            completeCountText.text = " 77.78%";
            ThrophiesPartsimage[6].enabled = true;
        }if (PlayerController.playerController.TournamentWinCount[7] >= 3)
        {
            completeCountText.text = " 88.89%";
            ThrophiesPartsimage[7].enabled = true;
        }if (PlayerController.playerController.TournamentWinCount[8] >= 3)
        {
            completeCountText.text = " 100%";
            ThrophiesPartsimage[8].enabled = true;
        }
    }
    /// <summary>
    /// Starts at 1 and skips multiples of 5, which are tournament entries. The sprite comes from
    /// the highest star threshold the record reaches: a record of 1200 against thresholds
    /// 1500/1000/500 gives the two-star sprite. Below one star, the normal sprite is set only if
    /// the level is unlocked (levelCount &gt;= i); otherwise the sprite is left unchanged. Each
    /// index must be valid in every PlayerController level list used here.
    /// </summary>
    void PrepareLevelsSprites()
    {
        for (int i = 1;i < LevelsSprites.Count;i++)
        {
            if (i % 5 == 0)
            {
                continue;
            }
            if (PlayerController.playerController.levelRecordsScore[i] >= PlayerController.playerController.levelScoreThreeStar[i])
            {
                LevelsSprites[i].sprite = PerfectLevelSprite;
            } else if (PlayerController.playerController.levelRecordsScore[i] >= PlayerController.playerController.levelScoreTwoStar[i])
            {
                LevelsSprites[i].sprite = TwoAvailableStarLevelSprite;
            } else if (PlayerController.playerController.levelRecordsScore[i] >= PlayerController.playerController.levelScoreOneStar[i])
            {
                LevelsSprites[i].sprite = OneAvailableStarLevelSprite;
            }
            else if (PlayerController.playerController.levelRecordsScore[i] < PlayerController.playerController.levelScoreOneStar[i] && PlayerController.playerController.levelCount >= i)
            {
                LevelsSprites[i].sprite = NormalLevelSprite;
            }
        }
    }
    /// <summary>
    /// Fills the level panel for NumLevel in three cases. Level 0 is the tutorial and is always
    /// playable. Ordinary levels (not multiples of 5) show the record, star thresholds and coin
    /// rewards. Tournament levels (multiples of 5) build the bracket.
    /// </summary>
    void PrepareLevel()
    {
        // Stored on the shared PlayerController before any panel is built, in all three cases.
        PlayerController.playerController.actualLevelPlaying = NumLevel;
        if (NumLevel == 0)
        {
            tutorialPanel.SetActive(true);
            levelType = dianaSprite;
            nameLevel.text = LocalizationText.GetText(LevelLibrary.instance.levelList[NumLevel].mode.ToString());
            numLevel.text = NumLevel.ToString();
            record.text = " " + PlayerController.playerController.levelRecordsScore[NumLevel].ToString();
            // Level 0 is never locked. The star score and coin texts are not refreshed in this
            // branch, so they keep their previous values.
            PlayButtonBlocked.enabled = true;
            PlayButtonBlocked.GetComponent<Image>().sprite = MainSelectedButtonSprite;
            
        }
        else if (NumLevel % 5 != 0)
        {
            tutorialPanel.SetActive(false);
            levelType = dianaSprite;
            nameLevel.text = LocalizationText.GetText(LevelLibrary.instance.levelList[NumLevel].mode.ToString());
            numLevel.text = NumLevel.ToString();
            record.text = " " + PlayerController.playerController.levelRecordsScore[NumLevel].ToString();

            ThreeStarsScoreText.text = PlayerController.playerController.levelScoreThreeStar[NumLevel].ToString();
            TwoStarsScoreText.text = PlayerController.playerController.levelScoreTwoStar[NumLevel].ToString();
            OneStarScoreText.text = PlayerController.playerController.levelScoreOneStar[NumLevel].ToString();

            ThreeStarsCoinsText.text = PlayerController.playerController.levelCoinsThreeStar[NumLevel].ToString();
            TwoStarsCoinsText.text = PlayerController.playerController.levelCoinsTwoStar[NumLevel].ToString();
            OneStarsCoinsText.text = PlayerController.playerController.levelCoinsOneStar[NumLevel].ToString();
            // A level is unlocked once levelCount has reached its index. A locked level disables
            // the Button component and shows the locked sprite.
            if (PlayerController.playerController.levelCount >= NumLevel)
            {
                PlayButtonBlocked.enabled = true;
                PlayButtonBlocked.GetComponent<Image>().sprite = MainSelectedButtonSprite;
            }
            else if (PlayerController.playerController.levelCount < NumLevel)
            {
                PlayButtonBlocked.enabled = false;
                PlayButtonBlocked.GetComponent<Image>().sprite = MainLockedButtonSprite;
            }
        }
        else
        {
            tutorialPanel.SetActive(false);
            // Maps a tournament level to its tournament index by integer division: 5 gives 0, 10
            // gives 1, 45 gives 8.
            int i = (NumLevel - 1) / 5;
            PlayerController.playerController.actualTournamentPlaying = i;
            championshipText.text = LocalizationText.GetText(LevelLibrary.instance.levelList[NumLevel].mode.ToString());
            // The trophy piece is drawn fully black until this tournament has three wins; the
            // branch below then tints it white, which shows the sprite's own colours.
            pieceChampionship.color = new Color(0, 0, 0, 1f);
            pieceChampionship.sprite = LevelLibrary.instance.TournamentMapList[i].trophyPiece;
            blockTextWinning.enabled = true;
            // Fills the 15 bracket slots from the tournament map: 8 first-round teams, 4
            // semifinalists (c - 8), 2 finalists (c - 12), and in slot 14 the shield of the
            // player's team.
            for (int c = 0; c < 15; c++)
            {
                //firstRound
                if (c >= 0 && c <= 7)
                {
                    TournamentTeamsImage[c].sprite = LevelLibrary.instance.FindShieldSprite(LevelLibrary.instance.TournamentMapList[i].firstRound[c]);
                }
                //semiFinal
                if (c > 7 && c <= 11)
                {
                    TournamentTeamsImage[c].sprite = LevelLibrary.instance.FindShieldSprite(LevelLibrary.instance.TournamentMapList[i].semiFinalists[c-8]);
                }
                //Final
                if (c > 11 && c <= 13)
                {
                    TournamentTeamsImage[c].sprite = LevelLibrary.instance.FindShieldSprite(LevelLibrary.instance.TournamentMapList[i].finalists[c-12]);
                }
                if (c == 14)
                {
                    TournamentTeamsImage[c].sprite = LevelLibrary.instance.FindShieldSprite(PlayerController.playerController.teamPlayer);
                }
            }
            // The win count reveals the bracket round by round: 0 wins shows only the first round,
            // 1 adds the semifinalists (8–11), 2 adds the finalists (12–13). Three or more adds
            // slot 14, colours the trophy piece and hides the winning-text block. A negative count
            // matches no branch and leaves the images as they were.
            if (PlayerController.playerController.TournamentWinCount[i] == 0)
            {
                TournamentTeamsImage[8].enabled = false;
                TournamentTeamsImage[9].enabled = false;
                TournamentTeamsImage[10].enabled = false;
                TournamentTeamsImage[11].enabled = false;
                TournamentTeamsImage[12].enabled = false;
                TournamentTeamsImage[13].enabled = false;
                TournamentTeamsImage[14].enabled = false;
            }
            else if (PlayerController.playerController.TournamentWinCount[i] == 1)
            {
                TournamentTeamsImage[8].enabled = true;
                TournamentTeamsImage[9].enabled = true;
                TournamentTeamsImage[10].enabled = true;
                TournamentTeamsImage[11].enabled = true;
                TournamentTeamsImage[12].enabled = false;
                TournamentTeamsImage[13].enabled = false;
                TournamentTeamsImage[14].enabled = false;
            }
            else if (PlayerController.playerController.TournamentWinCount[i] == 2)
            {
                TournamentTeamsImage[8].enabled = true;
                TournamentTeamsImage[9].enabled = true;
                TournamentTeamsImage[10].enabled = true;
                TournamentTeamsImage[11].enabled = true;
                TournamentTeamsImage[12].enabled = true;
                TournamentTeamsImage[13].enabled = true;
                TournamentTeamsImage[14].enabled = false;
            }
            else if (PlayerController.playerController.TournamentWinCount[i] >= 3)
            {
                TournamentTeamsImage[8].enabled = true;
                TournamentTeamsImage[9].enabled = true;
                TournamentTeamsImage[10].enabled = true;
                TournamentTeamsImage[11].enabled = true;
                TournamentTeamsImage[12].enabled = true;
                TournamentTeamsImage[13].enabled = true;
                TournamentTeamsImage[14].enabled = true;
                pieceChampionship.color = new Color(1f, 1f, 1f, 1f);
                blockTextWinning.enabled = false;
            }

            // Same unlock rule as ordinary levels, applied to the tournament panel's own play
            // button.
            if (PlayerController.playerController.levelCount >= NumLevel)
            {
                PlayButtonBlockedTournament.enabled = true;
                PlayButtonBlockedTournament.GetComponent<Image>().sprite = MainSelectedButtonSprite;
            }
            else if (PlayerController.playerController.levelCount < NumLevel)
            {
                PlayButtonBlockedTournament.enabled = false;
                PlayButtonBlockedTournament.GetComponent<Image>().sprite = MainLockedButtonSprite;
            }
        }
    }
    void AssignShopVariables()
    {
        // Energy is shown as current over maximum, e.g. "3 / 5".
        energyText.text = ResourcesManager.Energy.ToString() + " / " + ResourcesManager.MaxEnergy.ToString();
        coinsText.text = ResourcesManager.Coins.ToString();
        cashText.text = ResourcesManager.Cash.ToString();
    }
    void AssignRouletteVariableAndVerifyCounts()
    {
        // Both counters show the spin count in the form "x2".
        rouletteCountText.text = "x" + PlayerController.playerController.rouletteCount.ToString();
        rouletteInsideText.text = "x" + PlayerController.playerController.rouletteCount.ToString();
        // With no spins the spin Button component is disabled and shows the locked sprite, so it
        // cannot be pressed.
        if (PlayerController.playerController.rouletteCount <= 0)
        {
            SpinButtonLocked.GetComponent<Image>().sprite = MainLockedButtonSprite;
            SpinButtonLocked.enabled = false;
        }
        else
        {
            SpinButtonLocked.GetComponent<Image>().sprite = MainSelectedButtonSprite;
            SpinButtonLocked.enabled = true;
        }
    }
    //-MenuBehaviour
    public void ExitButton()
    {
        Application.Quit();//Quit the game
    }
    /// <summary>
    /// Tab handlers each activate one side panel, deactivate the others and mark their own button
    /// as selected. Opening missions also stops the highlight animation, resets the button colour
    /// to white and rebuilds the mission grid.
    /// </summary>
    public void ShowMissions()
    {
        StatsPanel.SetActive(false);
        EquipmentPanel.SetActive(false);
        UpgradePanel.SetActive(false);
        RoulettePanel.SetActive(false);
        MissionsPanel.SetActive(true);
        OptionsPanel.SetActive(false);
        StatsButton.GetComponent<Image>().sprite = MainButtonSprite;
        UpgradeButton.GetComponent<Image>().sprite = MainButtonSprite;
        EquipmentButton.GetComponent<Image>().sprite = MainButtonSprite;
        MissionsButton.GetComponent<Image>().sprite = MainSelectedButtonSprite;
        MissionsButton.GetComponent<Image>().color = new Color(1f, 1f, 1f);
        MissionsButton.GetComponent<Animation>()["ButtonHighlight"].time = 0f;        
        MissionsButton.GetComponent<Animation>().Stop("ButtonHighlight");
        MissionPanelGridController.instance.SetMissionPanelGrid();
    }
    public void ShowStats()
    {
        StatsPanel.SetActive(true);
        EquipmentPanel.SetActive(false);
        UpgradePanel.SetActive(false);
        RoulettePanel.SetActive(false);
        MissionsPanel.SetActive(false);
        OptionsPanel.SetActive(false);
        StatsButton.GetComponent<Image>().sprite = MainSelectedButtonSprite;
        UpgradeButton.GetComponent<Image>().sprite = MainButtonSprite;
        EquipmentButton.GetComponent<Image>().sprite = MainButtonSprite;
        MissionsButton.GetComponent<Image>().sprite = MainButtonSprite;
        // The other tabs call HighlightMissionsButton, so the pulse that ShowMissions stopped
        // resumes while unclaimed rewards remain.
        HighlightMissionsButton();
    }
    public void ShowEquipment()
    {
        StatsPanel.SetActive(false);
        EquipmentPanel.SetActive(true);
        UpgradePanel.SetActive(false);
        RoulettePanel.SetActive(false);
        MissionsPanel.SetActive(false);
        OptionsPanel.SetActive(false);
        StatsButton.GetComponent<Image>().sprite = MainButtonSprite;
        UpgradeButton.GetComponent<Image>().sprite = MainButtonSprite;
        EquipmentButton.GetComponent<Image>().sprite = MainSelectedButtonSprite;
        MissionsButton.GetComponent<Image>().sprite = MainButtonSprite;
        HighlightMissionsButton();
    }
    public void ShowUpgrade()
    {
        StatsPanel.SetActive(false);
        EquipmentPanel.SetActive(false);
        UpgradePanel.SetActive(true);
        RoulettePanel.SetActive(false);
        MissionsPanel.SetActive(false);
        OptionsPanel.SetActive(false);
        UpgradeButton.GetComponent<Image>().sprite = MainSelectedButtonSprite;
        StatsButton.GetComponent<Image>().sprite = MainButtonSprite;
        EquipmentButton.GetComponent<Image>().sprite = MainButtonSprite;
        MissionsButton.GetComponent<Image>().sprite = MainButtonSprite;
        HighlightMissionsButton();
    }
    public void ShowTrophies()
    {
        TrophiesPanel.SetActive(true);
    }
    /// <summary>
    /// While the roulette is open, the Button components of the four tab buttons and the roulette
    /// entry animation are disabled. ExitRoulette re-enables exactly these, so the two methods must
    /// stay paired.
    /// </summary>
    public void ShowRoulette()
    {
        RoulettePanel.SetActive(true);
        StatsPanel.SetActive(false);
        EquipmentPanel.SetActive(false);
        UpgradePanel.SetActive(false);
        MissionsPanel.SetActive(false);
        OptionsPanel.SetActive(false);
        UpgradeButton.GetComponent<Button>().enabled = false;
        EquipmentButton.GetComponent<Button>().enabled = false;
        StatsButton.GetComponent<Button>().enabled = false;
        roulette.GetComponent<Animation>().enabled = false;
        MissionsButton.GetComponent<Button>().enabled = false;
        StatsButton.GetComponent<Image>().sprite = MainButtonSprite;
        UpgradeButton.GetComponent<Image>().sprite = MainButtonSprite;
        EquipmentButton.GetComponent<Image>().sprite = MainButtonSprite;
        MissionsButton.GetComponent<Image>().sprite = MainButtonSprite;
        powerUpShopButton.GetComponent<Image>().sprite = MainMenuController.mainMenuController.MainSelectedButtonSprite;
        HighlightMissionsButton();
    }
    public void ShowOptions()
    {
        OptionsPanel.SetActive(true);
    }
    public void HideOptions()
    {
        OptionsPanel.SetActive(false);
    }
    /// <summary>
    /// Each shop handler opens the shop and shows one sub-panel. Only the chosen button's sprite is
    /// set to selected; the others are not reset here, and ExitShop resets all five.
    /// </summary>
    public void ShowEnergyShop()
    {
        ShopPanel.SetActive(true);
        energyShopPanel.SetActive(true);
        coinsShopPanel.SetActive(false);
        cashShopPanel.SetActive(false);
        allShopPanel.SetActive(false);
        powerUpShopPanel.SetActive(false);
        energyShopButton.GetComponent<Image>().sprite = MainSelectedButtonSprite;
    }
    public void ShowCoinsShop()
    {
        ShopPanel.SetActive(true);
        energyShopPanel.SetActive(false);
        coinsShopPanel.SetActive(true);
        cashShopPanel.SetActive(false);
        allShopPanel.SetActive(false);
        powerUpShopPanel.SetActive(false);
        coinsShopButton.GetComponent<Image>().sprite = MainSelectedButtonSprite;
    }
    public void ShowCashShop()
    {
        ShopPanel.SetActive(true);
        energyShopPanel.SetActive(false);
        coinsShopPanel.SetActive(false);
        cashShopPanel.SetActive(true);
        allShopPanel.SetActive(false);
        powerUpShopPanel.SetActive(false);        
        cashShopButton.GetComponent<Image>().sprite = MainSelectedButtonSprite;
    }
    public void ShowPowerUpShop()
    {
        ShopPanel.SetActive(true);
        energyShopPanel.SetActive(false);
        coinsShopPanel.SetActive(false);
        cashShopPanel.SetActive(false);
        allShopPanel.SetActive(false);
        powerUpShopPanel.SetActive(true);
        powerUpShopButton.GetComponent<Image>().sprite = MainSelectedButtonSprite;
    }
    public void ExitTournament(int numberLevel)
    {
        TournamentPanel.SetActive(false);
    }
    /// <summary>
    /// Closing a tab panel also returns its button to the normal sprite.
    /// </summary>
    public void ExitUpgrade()
    {
        UpgradePanel.SetActive(false);
        UpgradeButton.GetComponent<Image>().sprite = MainButtonSprite;
    }
    public void ExitStats()
    {
        StatsPanel.SetActive(false);
        StatsButton.GetComponent<Image>().sprite = MainButtonSprite;
    }
    public void ExitEquipment()
    {
        EquipmentPanel.SetActive(false);
        EquipmentButton.GetComponent<Image>().sprite = MainButtonSprite;
    }
    public void ExitMissions()
    {
        MissionsPanel.SetActive(false);
        MissionsButton.GetComponent<Image>().sprite = MainButtonSprite; 
        // Re-checks for unclaimed rewards so the missions button pulse resumes after the panel
        // closes.
        HighlightMissionsButton();
    }
    public void ExitTrophies()
    {
        TrophiesPanel.SetActive(false);
    }
    public void ExitPlayLevel()
    {
        PlayLevelPanel.SetActive(false);
    }

    /// <summary>
    /// Undoes everything ShowRoulette disabled, in the same set of components.
    /// </summary>
    public void ExitRoulette()
    {
        RoulettePanel.SetActive(false);
        UpgradeButton.GetComponent<Button>().enabled = true;
        EquipmentButton.GetComponent<Button>().enabled = true;
        StatsButton.GetComponent<Button>().enabled = true;
        roulette.GetComponent<Animation>().enabled = true;
        MissionsButton.GetComponent<Button>().enabled = true;
    }
    public void ExitEnergy()
    {
        DontHaveEnergyPanel.SetActive(false);
    }
    /// <summary>
    /// Resets all five shop tab buttons, because the Show handlers only ever set one of them to
    /// selected.
    /// </summary>
    public void ExitShop()
    {
        ShopPanel.SetActive(false);
        energyShopButton.GetComponent<Image>().sprite = MainButtonSprite;
        coinsShopButton.GetComponent<Image>().sprite = MainButtonSprite;
        cashShopButton.GetComponent<Image>().sprite = MainButtonSprite;
        allShopButton.GetComponent<Image>().sprite = MainButtonSprite;
        powerUpShopButton.GetComponent<Image>().sprite = MainButtonSprite;
    }
    //RouletteBehaviour
    public void GetMoreSpinCountWithCash()
    {
        // A spin costs 2 cash. With less cash nothing changes, but player data is still saved
        // below.
        if (ResourcesManager.Cash >= 2)
        {
            ResourcesManager.Cash -= 2;
            PlayerController.playerController.rouletteCount += 1;
        }
        Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
    }
    public void GetMoreSpinCountWithVideo(string url)
    {
        // The spin is granted and saved as soon as ShowRewardedVideoAd returns, not on a result
        // from the ad.
        if (Singleton<FenbeTec.AdsManager>.Instance.IsRewardedVideoAdAvailable())
        {
            Singleton<FenbeTec.AdsManager>.Instance.ShowRewardedVideoAd();
            PlayerController.playerController.rouletteCount += 1;
            Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
        }
    }
    //MainBehaviour
    public void ChooseLevel(int numberLevel)
    {
        // Positive multiples of 5 open the tournament panel. Everything else, including 0 (the
        // tutorial), opens the level panel. NumLevel is set first because PrepareLevel reads it.
        if (numberLevel%5 == 0 && numberLevel > 0)
        {
            NumLevel = numberLevel;
            PrepareLevel();
            PlayLevelPanel.SetActive(false);
            TournamentPanel.SetActive(true);
        }
        else
        {
            NumLevel = numberLevel;
            PrepareLevel();
            Debug.Log(NumLevel);
            PlayLevelPanel.SetActive(true);
            TournamentPanel.SetActive(false);
        }
        

    }
    public void PlayButton()
    {
        // Level 0 is free. Other levels need at least 1 energy, which is spent, counted in
        // energyUsedStats and saved while the delayed load is pending. StopClickerPanel is
        // activated to cover the menu during the wait. With no energy, the out-of-energy panel
        // shows the current count instead.
        if (NumLevel == 0) {
            StopClickerPanel.SetActive(true);
            StartCoroutine(WaitAnimationForLoading());
        }else if (ResourcesManager.Energy >= 1)
        {
            StopClickerPanel.SetActive(true);
            StartCoroutine(WaitAnimationForLoading());
            ActivateEnergyAnim(-1);
            ResourcesManager.Energy -= 1;
            PlayerController.playerController.energyUsedStats++;
            Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();          
        }
        else
        {
            needEnergyText.text = "x" + ResourcesManager.Energy.ToString();
            DontHaveEnergyPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Only starts the pulse; ShowMissions is what stops it.
    /// </summary>
    public void HighlightMissionsButton()
    {
        if (MissionsController.instance.CheckIfThereAreMissionUnreclaimed())
        {
            MissionsButton.GetComponent<Animation>().Play("ButtonHighlight");
        }
    }
    public void BackToMainMenu()
    {
        SceneManager.LoadScene("SelectionMenuScene");
    }
    /// <summary>
    /// Waits half a second of scaled time, then loads by build index NumLevel + 1, so level 7 loads
    /// scene index 8.
    /// </summary>
    IEnumerator WaitAnimationForLoading()
    {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(NumLevel + 1);
    }

    /// <summary>
    /// Spawns a new rate panel instance at most once per run. It needs the RATE_ME preference to
    /// still be 0 (the default when unset) and enough real time to have passed.
    /// </summary>
    public void ShowRateMe()
    {
        if (PlayerPrefs.GetInt("RATE_ME", 0) == 0 && Time.realtimeSinceStartup > timeToShowRateMe && !ratedShow) {
            ratedShow = true;
            Instantiate(RateMePanel);
        }
    }
}
