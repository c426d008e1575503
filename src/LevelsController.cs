/*
 * Runs one shooting scene: it finds which level or arcade mode is loaded from the active scene,
 * reads that level's shot allowance and records from the shared PlayerController, sets up the game
 * mode objects and, in championship scenes, fills the tournament bracket and picks the rival. Each
 * new turn raised by Shoot calls CheckShotsLeft, which hands over to VerifyIfHaveShootsLeft once
 * shots, boxes or both sides' championship shots run out. That method updates records and opens
 * either the paid continue panel or the results panel. The results methods apply coins, stars,
 * tournament progress and level unlocks once per scene through the winLose flag, then hide the
 * banner, show an ad and save player data. Pause, retry, next level, menu and power-up buttons
 * call the public methods, which spend energy, cash or power-up stock and load scenes; arcade
 * modes are told apart by scene name, mapped to slots 0 to 4 of the arcade arrays.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class LevelsController : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the first instance found; a destroyed UnityEngine.Object compares equal to
	/// null, so the Awake of a newly loaded scene's controller can take this slot over once the old
	/// one is gone.
	/// </summary>
	public static LevelsController levelController;
	public ChampionshipController championshipController;
	public GoalKeeperLevel goalKeeperlevel;
	/// <summary>
	/// Level number taken from the build index minus one, so build index 3 gives 2; it indexes
	/// every per-level array in PlayerController and is turned back into a build index by
	/// RetryLevel and NextLevel.
	/// </summary>
	public int currentSceneIndex;
	/// <summary>
	/// Holds the arcade scene's name, which picks slot 0 to 4 of the arcade arrays in the order
	/// NormalMode, WallMode, BoxesMode, TargetsMode, PostMode; any other name matches no slot and
	/// leaves those values untouched.
	/// </summary>
	public string currentSceneArcadeIndex;
	/// <summary>
	/// Pushed to the goalkeeper every frame in Update for normal and arcade scenes.
	/// </summary>
	public int GKDifficulty;

	/// <summary>
	/// Gate for the end-of-round check: CheckShotsLeft starts a check only while this is true; it
	/// is cleared when the round ends and set again by a paid continue.
	/// </summary>
	bool canCall = true;
	/// <summary>
	/// Lets each results method fill its panel and apply rewards once per scene; whichever runs
	/// first clears it.
	/// </summary>
	bool winLose = true;
	/// <summary>
	/// Becomes false when a boxes scene has no box left, which ends the round even with shots
	/// remaining; nothing here sets it back.
	/// </summary>
	bool boxesToBreak = true;
	/// <summary>
	/// Lets VerifyIfCountLevel raise levelCount at most once; a star result clears it.
	/// </summary>
	bool plusLevel = true;

	/// <summary>
	/// Cleared when a normal round ends so ShowPause does nothing over the continue and results
	/// panels; a paid continue sets it again.
	/// </summary>
	public bool pauseEnabled = true;

	//---------------------------LEVEL CONDITIONS---------------------------
	public bool tutorialActive;
	public bool championshipActive;
	public bool onevsone;
	public bool ArcadeActive;

	/// <summary>
	/// Set when a championship match is lost before three wins; NextLevel then charges energy for
	/// the replay.
	/// </summary>
	private bool lostRound;
	private int canShoot;
	/// <summary>
	/// Shots left in a normal level, loaded from LevelShoots at Start and raised by 3 on each paid
	/// continue.
	/// </summary>
	public int shoots;
	/// <summary>
	/// Shots left in an arcade mode, loaded from LevelShootsArcade by mode slot.
	/// </summary>
	public int shootsArcade;

	//---------------------------GAME PREFABS---------------------------
	public GameObject tutorialPanel;
	public GameObject GoalKeeper;
	public GameObject boxesObjects;
	public GameObject targetsObjects;
	public GameObject leftSide;
	public GameObject centralSide;
	public GameObject rightSide;
	public GameObject upSide;
	public GameObject leftCornerSide;
	public GameObject rightCornerSide;
	public GameObject ball;
	public GameObject DontHaveEnergyPanel;
	public GameObject dontEnoughPanel;
	public GameObject PausePanel;
	public GameObject trailNormal;	
	public GameObject trailFire;		
	public GameObject superShootParticles;
	public GameObject superShootSmallParticles;
	public GameObject superShootBigParticles;
	//---------------------------GAME MODE---------------------------
	public bool humanWall;
	public bool boxes;
	public bool targets;
	public bool doblePoints;
	public bool penaltis;
	public bool post;
	public bool goalWall;

	//---------------------------GAME METERS---------------------------
	public Text bestScoreText;
	public Text shootsText;
	public Text scoreText;
	public Text needEnergyText;
	public Button superShootsButton;
	public Text superShootsText;
	public Button superShootSmallButton;
	public Text superShootSmallText;
	public Button superShootBigButton;
	public Text superShootBigText;
	//-------------------------WIN - LOSE STATS -------------------------
	public GameObject ResultsPanel;
	/// <summary>
	/// Bracket shields: 0 to 7 first round, 8 to 11 semifinalists, 12 and 13 finalists, 14 the
	/// player's team, so at least 15 entries are needed.
	/// </summary>
	public Image[] TournamentTeamsImage;
	public Button HomeButton;
	public Button RetryButton;
	public Button NextLevelButton;
	public Text WinLoseText;
	public Image LevelStarsImage;
	public Text NumLevelText;
	public Text RecordLevelText;
	public Text ThreeStarsCountText;
	public Text TwoStarsCountText;
	public Text OneStarsCountText;
	public Text ThreeStarsCoinsText;
	public Text TwoStarsCoinsText;
	public Text OneStarsCoinsText;
	public Text playerGoalCountText;
	public Text opponentGoalCountText;
	public Sprite ThreeStarsSprite;
	public Sprite TwoStarsSprite;
	public Sprite OneStarSprite;
	public Sprite EmptyStarSprite;
	public Image pieceTournament;
	public Image blockWinnerTournament;
	public Text rivalSign;


	//-----------AUDIO
	public Toggle wallKick;
	public AudioClip levelMusic;

	//SQUARE PANELS
	public GameObject continuePanel;	
	public GameObject needCashPanel;
	public GameObject keeperButtonRight;
	public GameObject keeperButtonLeft;

	//CONGRATS PANEL
	public GameObject allLevelsCompletedPanel;
	public Text allLevelsTitle;
	public Text allLevelsText;

	void Awake()
	{
		//Check if instance already exists
		if (levelController == null)
		{
			//if not, set instance to this
			levelController = this;
		}
	}

	/// <summary>
	/// Save callback that shows the banner (outside menu scenes) and then either a video or an
	/// interstitial.
	/// </summary>
	public void ShowBannerAndVideoAfterSaving(int resultCode)
	{
		ShowBannerAfterSaving(resultCode);
		ShowVideoOrInter();
	}

	public void ShowBannerAfterSaving(int resultCode)
	{
		// The banner shows only when the active scene is none of the three menu scenes, whatever
		// resultCode holds.
		if (SceneManager.GetActiveScene().name != "MenuScene" &&
		   SceneManager.GetActiveScene().name != "SelectionMenuScene" &&
		   SceneManager.GetActiveScene().name != "ArcadeMenuScene")
		{
			FenbeTec.AdsManager.Instance.ShowAvailableBanner();
		}
	}

	/// <summary>
	/// AdsCounter decides between video and interstitial. For a video, OnAdVideoWatched is
	/// subscribed before the ad starts so the completion event resets the counter; otherwise an
	/// interstitial is shown and the counter moves one step toward the next video.
	/// </summary>
	public void ShowVideoOrInter()
	{
		if (AdsCounter.instance.CheckIfShouldPlayVideo())
		{
			FenbeTec.AdsManager.Instance.OnAdShowComplete += OnAdVideoWatched;
			FenbeTec.AdsManager.Instance.ShowAvailableVideoAd();
		}
		else
		{
			FenbeTec.AdsManager.Instance.ShowAvailableInterstitial();
			AdsCounter.instance.SumCounterAds();
		}
	}

	public void OnAdVideoWatched()
	{
		// The handler removes itself so each video resets the counter once and handlers do not
		// pile up across ads.
		FenbeTec.AdsManager.Instance.OnAdShowComplete -= OnAdVideoWatched;
		AdsCounter.instance.ResetCounterAds();
	}

	/// <summary>
	/// Order matters: VerifyCurrentScene must set the index or arcade name before any per-level
	/// array is read, and shoots must be loaded before SetLevelVariables writes it to the HUD.
	/// </summary>
	protected virtual void Start()
	{
		// Saves on level entry; the save result is handed to ShowBannerAfterSaving.
		Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData(ShowBannerAfterSaving);

		MusicSoundManager.instance.PlayMusic(levelMusic);

		// These are static events that outlive this object, so OnDestroy removes the handlers
		// again.
		GoalDetermine.EventFinishShoot += PostModeShoots;
		// Every new turn triggers the end-of-round check.
		Shoot.EventDidPrepareNewTurn += CheckShotsLeft;

		VerifyCurrentScene();
		SetModegame();

		if (tutorialActive)
		{
			tutorialPanel.SetActive(true);
		}
		//----------------CURRENT SCORE-------------------------
		if (!ArcadeActive)
		{
			// Normal levels start with the level's full shot allowance, e.g. LevelShoots[2] for
			// build index 3.
			shoots = PlayerController.playerController.LevelShoots[currentSceneIndex];
		}
		else if (ArcadeActive)
		{
			// The scene name picks the arcade slot; an unknown name leaves shootsArcade at its
			// inspector value.
			if (currentSceneArcadeIndex == "NormalMode")
			{
				shootsArcade = PlayerController.playerController.LevelShootsArcade[0];

			}
			else if (currentSceneArcadeIndex == "WallMode")
			{
				shootsArcade = PlayerController.playerController.LevelShootsArcade[1];

			}
			else if (currentSceneArcadeIndex == "BoxesMode")
			{
				shootsArcade = PlayerController.playerController.LevelShootsArcade[2];

			}
			else if (currentSceneArcadeIndex == "TargetsMode")
			{
				shootsArcade = PlayerController.playerController.LevelShootsArcade[3];

			}
			else if (currentSceneArcadeIndex == "PostMode")
			{
				shootsArcade = PlayerController.playerController.LevelShootsArcade[4];

			}
		}
		// Championship scenes skip the shot and record HUD texts; SetWinLoseStatsChampionship may
		// reuse those texts for goal counts.
		if (!championshipActive)
		{
			SetLevelVariables();
		}

		//---------------POWERUP TEXT------------------
		if (!championshipActive)
		{
			superShootsText.text = PlayerController.playerController.specialShoots.ToString();
			superShootSmallText.text = PlayerController.playerController.specialSmallShoots.ToString();
			superShootBigText.text = PlayerController.playerController.specialBigShoots.ToString();
		}

		//--------------------CHAMPIONSHIP------------------------
		else if (!onevsone)
		{
			// Fills the bracket for the tournament being played.
			int currentChampionship = PlayerController.playerController.actualTournamentPlaying;
			// Slots 0 to 7 read firstRound[i], 8 to 11 semiFinalists[i-8], 12 and 13
			// finalists[i-12], 14 the player's team; e.g. i = 10 reads semiFinalists[2].
			for (int i = 0; i < 15; i++)
			{
				if ((i >= 0) && (i <= 7))
				{
					TournamentTeamsImage[i].sprite = LevelLibrary.instance.FindShieldSprite(LevelLibrary.instance.TournamentMapList[currentChampionship].firstRound[i]);
				}
				if ((i > 7) && (i <= 11))
				{
					TournamentTeamsImage[i].sprite = LevelLibrary.instance.FindShieldSprite(LevelLibrary.instance.TournamentMapList[currentChampionship].semiFinalists[i - 8]);
				}
				if ((i > 11) && (i <= 13))
				{
					TournamentTeamsImage[i].sprite = LevelLibrary.instance.FindShieldSprite(LevelLibrary.instance.TournamentMapList[currentChampionship].finalists[i - 12]);
				}
				if (i == 14)
				{
					TournamentTeamsImage[i].sprite = LevelLibrary.instance.FindShieldSprite(PlayerController.playerController.teamPlayer);
				}
			}

			// The rival depends on how many rounds of this tournament have been won so far.
			TeamNames rivalName = LevelLibrary.instance.SearchTeamRivalName(
			                          currentChampionship,
			                          PlayerController.playerController.TournamentWinCount[currentChampionship],
			                          false);

			LevelLibrary.instance.SetCustomeRival(rivalName);

			rivalSign.text = LevelLibrary.instance.FindNameSign(rivalName);
		}
		else
		{
			// 1vs1 championship scenes look the rival up with tournament 0 and win count 0.
			TeamNames rivalName = LevelLibrary.instance.SearchTeamRivalName(
			                          0,
			                          0,
			                          false);
         
			LevelLibrary.instance.SetCustomeRival(rivalName);

			rivalSign.text = LevelLibrary.instance.FindNameSign(rivalName);
		}
	}

	/// <summary>
	/// Handler for Shoot.EventDidPrepareNewTurn. Once canCall is cleared no new check starts;
	/// championship scenes use the two-sided shot check, all others the shot and box check.
	/// </summary>
	public void CheckShotsLeft()
	{
		if (canCall && !championshipActive)
		{
			StartCoroutine(WaitToShowWinLoseWindow());
		}
		else if (canCall && championshipActive)
		{
			StartCoroutine(WaitToShowWinLoseChampionshipWindow());
		}
	}

	public void PostModeShoots(bool goal, Area area)
	{

	}

	/// <summary>
	/// Removes the static event handlers so they cannot call into this controller after its scene
	/// is unloaded.
	/// </summary>
	protected virtual void OnDestroy()
	{
		GoalDetermine.EventFinishShoot -= DiscountShoots;
		GoalDetermine.EventFinishShoot -= PostModeShoots;
		Shoot.EventDidPrepareNewTurn -= CheckShotsLeft;
	}

	/// <summary>
	/// Every frame, normal and arcade scenes push GKDifficulty to the goalkeeper and redraw the
	/// score and shot texts; championship scenes without arcade update nothing here.
	/// </summary>
	protected virtual void Update()
	{
		if (!championshipActive && !ArcadeActive)
		{
			goalKeeperlevel.setLevel(GKDifficulty);
			scoreText.text = PlayerController.playerController.levelCurrentScore[currentSceneIndex].ToString();
			shootsText.text = shoots.ToString();
		}
		else if (ArcadeActive)
		{
			goalKeeperlevel.setLevel(GKDifficulty);
			if (currentSceneArcadeIndex == "NormalMode")
			{
				scoreText.text = PlayerController.playerController.LevelCurrentScoreArcade[0].ToString();
			}
			else if (currentSceneArcadeIndex == "WallMode")
			{
				scoreText.text = PlayerController.playerController.LevelCurrentScoreArcade[1].ToString();
			}
			else if (currentSceneArcadeIndex == "BoxesMode")
			{
				scoreText.text = PlayerController.playerController.LevelCurrentScoreArcade[2].ToString();
			}
			else if (currentSceneArcadeIndex == "TargetsMode")
			{
				scoreText.text = PlayerController.playerController.LevelCurrentScoreArcade[3].ToString();
			}
			else if (currentSceneArcadeIndex == "PostMode")
			{
				scoreText.text = PlayerController.playerController.LevelCurrentScoreArcade[4].ToString();
			}
			// Arcade scenes that are also championships leave the shot text alone.
			if (!championshipActive)
			{
				shootsText.text = shootsArcade.ToString();
			}
		}
	}

	void VerifyCurrentScene()
	{
		if (!ArcadeActive)
		{
			// Build index 1 gives level 0; RetryLevel adds 1 back to reload this scene and
			// NextLevel adds 2 to reach the following one.
			currentSceneIndex = SceneManager.GetActiveScene().buildIndex - 1;
		}
		else if (ArcadeActive)
		{
			currentSceneArcadeIndex = SceneManager.GetActiveScene().name;
		}
	}

	/// <summary>
	/// Takes one shot off in normal levels only, never going below zero, and refreshes the counter.
	/// </summary>
	public void DiscountShoots(bool gol, Area area)
	{
		Debug.Log("Entra el disparo");
		if ((shoots > 0) && !championshipActive && !ArcadeActive)
		{

			shoots--;
			shootsText.text = shoots.ToString();
		}
	}

	public void DesactiveSidesCollider()
	{

	}

	/// <summary>
	/// Ends the round. Each branch clears canCall first so later turn events cannot reopen it.
	/// Normal levels store the best score and hand over to EnterContinue; championship, 1vs1 and
	/// arcade go straight to results with time frozen.
	/// </summary>
	public void VerifyIfHaveShootsLeft()
	{
		//NORMAL
		if (!championshipActive && !ArcadeActive)
		{
			canCall = false;

			// The record keeps the higher of current and stored score: current 120 and record 90
			// give 120, current 80 leaves 90.
			if (PlayerController.playerController.levelCurrentScore[currentSceneIndex] >
			    PlayerController.playerController.levelRecordsScore[currentSceneIndex])
			{
				PlayerController.playerController.levelRecordsScore[currentSceneIndex] =
					PlayerController.playerController.levelCurrentScore[currentSceneIndex];
			}
			else
			{
				PlayerController.playerController.levelRecordsScore[currentSceneIndex] =
					PlayerController.playerController.levelRecordsScore[currentSceneIndex];
			}
			// Stops the automatic ball reset while the continue or results panel is up; a paid
			// continue turns it back on.
			AutoResetAfterShootFinish.instance.enableReset = false;

			pauseEnabled = false;
			// The coroutine resumes on a later frame, so its choice is made after the rest of this
			// method has run.
			StartCoroutine(EnterContinue());

			DisablePowerUpButtons();

			// When shoots still equals the full allowance, the continue panel is hidden and
			// power-ups are unlocked; this runs before EnterContinue resumes.
			if (shoots == PlayerController.playerController.LevelShoots[currentSceneIndex])
			{
				continuePanel.SetActive(false);
				EnablePowerUpButtons();
			}
		}
		//CHAMPIONSHIP
		else if (championshipActive && !ArcadeActive)
		{
			canCall = false;

			SetWinLoseStatsChampionship();
			ResultsPanel.SetActive(true);
			// timeScale 0 freezes scaled time and physics behind the results panel; the retry,
			// next and menu paths set it back to 1.
			Time.timeScale = 0;
		}
		//ONEVSONE
		else if (onevsone)
		{
			canCall = false;

			SetWinLose1vs1();
			ResultsPanel.SetActive(true);
			Time.timeScale = 0;
		}
		//ARCADE
		else if (ArcadeActive)
		{

			// Arcade: keep the higher score in the mode's record slot, then show results, freeze
			// time and the shooter's animation, and lock the power-ups.
			canCall = false;
			if (currentSceneArcadeIndex == "NormalMode")
			{
				if (PlayerController.playerController.LevelCurrentScoreArcade[0] >
				    PlayerController.playerController.LevelRecordsScoreArcade[0])
				{
					PlayerController.playerController.LevelRecordsScoreArcade[0] =
						PlayerController.playerController.LevelCurrentScoreArcade[0];
				}
				else
				{
					PlayerController.playerController.LevelRecordsScoreArcade[0] =
						PlayerController.playerController.LevelRecordsScoreArcade[0];
				}
			}
			else if (currentSceneArcadeIndex == "WallMode")
			{
				if (PlayerController.playerController.LevelCurrentScoreArcade[1] >
				    PlayerController.playerController.LevelRecordsScoreArcade[1])
				{
					PlayerController.playerController.LevelRecordsScoreArcade[1] =
						PlayerController.playerController.LevelCurrentScoreArcade[1];
				}
				else
				{
					PlayerController.playerController.LevelRecordsScoreArcade[1] =
						PlayerController.playerController.LevelRecordsScoreArcade[1];
				}

			}
			else if (currentSceneArcadeIndex == "BoxesMode")
			{
				if (PlayerController.playerController.LevelCurrentScoreArcade[2] >
				    PlayerController.playerController.LevelRecordsScoreArcade[2])
				{
					PlayerController.playerController.LevelRecordsScoreArcade[2] =
						PlayerController.playerController.LevelCurrentScoreArcade[2];
				}
				else
				{
					PlayerController.playerController.LevelRecordsScoreArcade[2] =
						PlayerController.playerController.LevelRecordsScoreArcade[2];
				}

			}
			else if (currentSceneArcadeIndex == "TargetsMode")
			{
				if (PlayerController.playerController.LevelCurrentScoreArcade[3] >
				    PlayerController.playerController.LevelRecordsScoreArcade[3])
				{
					PlayerController.playerController.LevelRecordsScoreArcade[3] =
						PlayerController.playerController.LevelCurrentScoreArcade[3];
				}
				else
				{
					PlayerController.playerController.LevelRecordsScoreArcade[3] =
						PlayerController.playerController.LevelRecordsScoreArcade[3];
				}

			}
			else if (currentSceneArcadeIndex == "PostMode")
			{
				if (PlayerController.playerController.LevelCurrentScoreArcade[4] >
				    PlayerController.playerController.LevelRecordsScoreArcade[4])
				{
					PlayerController.playerController.LevelRecordsScoreArcade[4] =
						PlayerController.playerController.LevelCurrentScoreArcade[4];
				}
				else
				{
					PlayerController.playerController.LevelRecordsScoreArcade[4] =
						PlayerController.playerController.LevelRecordsScoreArcade[4];
				}

			}
			SetWinLoseStatsArcade();
			ResultsPanel.SetActive(true);
			Time.timeScale = 0;
			// Animator speed 0 halts the shooter's animation; the paid continue sets it back to 1.
			ShootAI.shareAI.player.GetComponent<Animator>().speed = 0;
			DisablePowerUpButtons();

		}
	}

	/// <summary>
	/// true is the paid continue: it costs 5 cash, adds 3 shots and resumes play, e.g. 7 cash and 0
	/// shots become 2 cash and 3 shots. Without enough cash the need-cash panel replaces the offer.
	/// false declines and shows the results for the current mode.
	/// </summary>
	public void Continue(bool value)
	{
		if (value)
		{
			if (ResourcesManager.Cash >=5)
			{
				ResourcesManager.Cash -= 5;
				FenbeTec.AdsManager.Instance.HideBanner();
				// Saves right after the cash is spent so the spend is stored.
				Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
				continuePanel.SetActive(false);
				ResultsPanel.SetActive(false);
				EnablePowerUpButtons();
				Time.timeScale = 1;
				ShootAI.shareAI.player.GetComponent<Animator>().speed = 1;
				shoots = shoots + 3;
				// Re-arming canCall, the auto reset and pause lets the next empty-shot turn end
				// the round again.
				canCall = true;
				AutoResetAfterShootFinish.instance.enableReset = true;
				// Resets the ball after 0.1 s so play goes on with a fresh shot.
				AutoResetAfterShootFinish.instance.Reset(0.1f);
				pauseEnabled = true;
			} else
			{
				needCashPanel.SetActive(true);
				continuePanel.SetActive(false);
				
			}

		}
		else if (!championshipActive && !ArcadeActive)
		{
			SetWinLoseStatsNormal();
			continuePanel.SetActive(false);
			ResultsPanel.SetActive(true);
		}
		else if (championshipActive && !ArcadeActive)
		{
			SetWinLoseStatsChampionship();
			continuePanel.SetActive(false);
			ResultsPanel.SetActive(true);
		}
		//ONEVSONE
		else if (onevsone)
		{
			SetWinLose1vs1();
			ResultsPanel.SetActive(true);
			continuePanel.SetActive(false);
		}
		else if (ArcadeActive)
		{
			SetWinLoseStatsArcade();
			ResultsPanel.SetActive(true);
			continuePanel.SetActive(false);
		}
	}

	/// <summary>
	/// GetComponentInChildren by default returns components on active objects only, so boxes that
	/// were disabled or destroyed stop counting; with neither kind left, boxesToBreak turns false.
	/// </summary>
	public void CheckIfThereAreBoxes()
	{
		BoxesSetPoints boxesNormal = boxesObjects.GetComponentInChildren<BoxesSetPoints>();
		BoxesExplosivesSetPoints boxesExplosive = boxesObjects.GetComponentInChildren<BoxesExplosivesSetPoints>();

		if (boxesNormal == null && boxesExplosive == null)
		{
			boxesToBreak = false;
		}
	}

	/// <summary>
	/// Ends the round when a normal level has 0 shots, an arcade mode has 0 shots, or a boxes level
	/// has no box left; otherwise it does nothing until the next turn event.
	/// </summary>
	IEnumerator WaitToShowWinLoseWindow()
	{
		if (boxes)
		{
			CheckIfThereAreBoxes();
		}
		if ((shoots == 0 && !ArcadeActive) || boxesToBreak == false)
		{
			// Halts the shooter's animation and locks power-ups before the end panels open.
			Shoot.share.player.GetComponent<Animator>().Stop();
			DisablePowerUpButtons();

			VerifyIfHaveShootsLeft();
			yield return null;
		}
		else if ((shootsArcade == 0 && ArcadeActive) || boxesToBreak == false)
		{
			Shoot.share.player.GetComponent<Animator>().Stop();
			DisablePowerUpButtons();

			VerifyIfHaveShootsLeft();
			yield return null;
		}
	}

	/// <summary>
	/// Championship rounds end only when both the player and the opponent have used all their
	/// shots.
	/// </summary>
	IEnumerator WaitToShowWinLoseChampionshipWindow()
	{
		if ((championshipController.shootsYou == 0) && (championshipController.shootsOpponent == 0))
		{
			Shoot.share.player.GetComponent<Animator>().Stop();
			// Yields once before ending the round.
			yield return new WaitForSeconds(0f);
			VerifyIfHaveShootsLeft();
		}
	}

	/// <summary>
	/// Same two-sided shot check as the championship version.
	/// </summary>
	IEnumerator WaitToShowWinLose1vs1()
	{
		if ((championshipController.shootsYou == 0) && (championshipController.shootsOpponent == 0))
		{
			Shoot.share.player.GetComponent<Animator>().Stop();
			yield return new WaitForSeconds(0f);
			VerifyIfHaveShootsLeft();
		}
	}

	/// <summary>
	/// Writes shots left and best score to the HUD; in arcade an unknown scene name leaves
	/// bestScoreText as set in the scene.
	/// </summary>
	void SetLevelVariables()
	{
		//---------------SHOOTS-------------------

		if (!ArcadeActive)
		{
			shootsText.text = shoots.ToString();
			bestScoreText.text = PlayerController.playerController.levelRecordsScore[currentSceneIndex].ToString();
		}
		else if (ArcadeActive)
		{
			shootsText.text = shootsArcade.ToString();
			if (currentSceneArcadeIndex == "NormalMode")
			{
				bestScoreText.text = PlayerController.playerController.LevelRecordsScoreArcade[0].ToString();
			}
			else if (currentSceneArcadeIndex == "WallMode")
			{
				bestScoreText.text = PlayerController.playerController.LevelRecordsScoreArcade[1].ToString();
			}
			else if (currentSceneArcadeIndex == "BoxesMode")
			{
				bestScoreText.text = PlayerController.playerController.LevelRecordsScoreArcade[2].ToString();
			}
			else if (currentSceneArcadeIndex == "TargetsMode")
			{
				bestScoreText.text = PlayerController.playerController.LevelRecordsScoreArcade[3].ToString();
			}
			else if (currentSceneArcadeIndex == "PostMode")
			{
				bestScoreText.text = PlayerController.playerController.LevelRecordsScoreArcade[4].ToString();
			}
		}
	}

	/// <summary>
	/// Flags are tested in the order humanWall, boxes, targets, post, and only the first one set is
	/// applied; e.g. with boxes and targets both set only the boxes appear. Every mode here except
	/// human wall hides the goalkeeper.
	/// </summary>
	protected void SetModegame()
	{
		//------------------------------------HUMAN WALL----------------------------
		if (humanWall)
		{
			// Human wall mode only switches on the wallKick toggle.
			wallKick.isOn = true;
		}
		//------------------------------------BOXES----------------------------
		else if (boxes)
		{
			GoalKeeper.SetActive(false);
			boxesObjects.SetActive(true);
		}
		//------------------------------------TARGETS----------------------------
		else if (targets)
		{
			GoalKeeper.SetActive(false);
			targetsObjects.SetActive(true);
		}
		//------------------------------------POST MODE----------------------------
		else if (post)
		{
			GoalKeeper.SetActive(false);
		}
	}

	/// <summary>
	/// Fills the results panel with the mode's current score and record once per scene; the record
	/// update, ad and save after the guard run on every call.
	/// </summary>
	void SetWinLoseStatsArcade()
	{
		if (ArcadeActive && winLose)
		{
			winLose = false;
			if (currentSceneArcadeIndex == "NormalMode")
			{
				NumLevelText.text = PlayerController.playerController.LevelCurrentScoreArcade[0].ToString();
				RecordLevelText.text = PlayerController.playerController.LevelRecordsScoreArcade[0].ToString();
			}
			else if (currentSceneArcadeIndex == "WallMode")
			{
				NumLevelText.text = PlayerController.playerController.LevelCurrentScoreArcade[1].ToString();
				RecordLevelText.text = PlayerController.playerController.LevelRecordsScoreArcade[1].ToString();
			}
			else if (currentSceneArcadeIndex == "BoxesMode")
			{
				NumLevelText.text = PlayerController.playerController.LevelCurrentScoreArcade[2].ToString();
				RecordLevelText.text = PlayerController.playerController.LevelRecordsScoreArcade[2].ToString();
			}
			else if (currentSceneArcadeIndex == "TargetsMode")
			{
				NumLevelText.text = PlayerController.playerController.LevelCurrentScoreArcade[3].ToString();
				RecordLevelText.text = PlayerController.playerController.LevelRecordsScoreArcade[3].ToString();
			}
			else if (currentSceneArcadeIndex == "PostMode")
			{
				NumLevelText.text = PlayerController.playerController.LevelCurrentScoreArcade[4].ToString();
				RecordLevelText.text = PlayerController.playerController.LevelRecordsScoreArcade[4].ToString();
			}
		}
		VerifyIfCurrentScoreHighRecordScore();
		FenbeTec.AdsManager.Instance.HideBanner();
		ShowVideoOrInter();
		Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
	}

	/// <summary>
	/// Shows both goal counts and compares them: more goals is a win, fewer a loss, equal a draw.
	/// No tournament or record state changes here.
	/// </summary>
	void SetWinLose1vs1()
	{
		if ((onevsone) && (winLose))
		{
			Debug.Log("Goles jugador: " + championshipController.shootsGoalYou);
			Debug.Log("Goles oponente" + championshipController.shootsOpponentGoal);
			winLose = false;

			playerGoalCountText.text = championshipController.shootsGoalYou.ToString();
			opponentGoalCountText.text = championshipController.shootsOpponentGoal.ToString();

			if (championshipController.shootsGoalYou > championshipController.shootsOpponentGoal)
			{
				WinLoseText.text = LocalizationText.GetText("YouWin");
			}
			else if (championshipController.shootsGoalYou < championshipController.shootsOpponentGoal)
			{
				WinLoseText.text = LocalizationText.GetText("YouLose");
			}
			else if (championshipController.shootsGoalYou == championshipController.shootsOpponentGoal)
			{
				WinLoseText.text = LocalizationText.GetText("Draw");
			}
		}
		FenbeTec.AdsManager.Instance.HideBanner();
		ShowVideoOrInter();
		Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
	}

	/// <summary>
	/// Forces a 5-0 result: winLose is reset so SetWinLoseStatsChampionship applies the win and
	/// adds one to TournamentWinCount, canCall is cleared to stop the turn check, and time is
	/// frozen behind the results panel.
	/// </summary>
	public void CheatChampionship()
	{
		championshipController.shootsGoalYou = 5;
		championshipController.shootsOpponentGoal = 0;
		winLose = true;
		canCall = false;
		SetWinLoseStatsChampionship();
		ResultsPanel.SetActive(true);
		Time.timeScale = 0;
	}

	/// <summary>
	/// Once per scene compares goals: a win adds one to this tournament's TournamentWinCount, a
	/// loss before three wins resets it to 0 and sets lostRound, and a draw changes nothing. The
	/// bracket then reveals rounds by win count, and three or more wins complete the tournament.
	/// </summary>
	void SetWinLoseStatsChampionship()
	{
		if (championshipActive && winLose)
		{
			// In 1vs1 scenes the best-score and shots texts are reused for player and opponent
			// goals.
			if (onevsone)
			{
				bestScoreText.text = championshipController.shootsGoalYou.ToString();
				shootsText.text = championshipController.shootsOpponentGoal.ToString();
			}
			Debug.Log("Goles jugador: " + championshipController.shootsGoalYou);
			Debug.Log("Goles oponente" + championshipController.shootsOpponentGoal);
			winLose = false;

			if (championshipController.shootsGoalYou > championshipController.shootsOpponentGoal)
			{
				PlayerController.playerController.TournamentWinCount[PlayerController.playerController.actualTournamentPlaying]++;
				WinLoseText.text = LocalizationText.GetText("YouWin");
			}
			else if (championshipController.shootsGoalYou < championshipController.shootsOpponentGoal)
			{
				WinLoseText.text = LocalizationText.GetText("YouLose");
				// A loss at three or more wins keeps the count.
				if (PlayerController.playerController.TournamentWinCount[PlayerController.playerController.actualTournamentPlaying] < 3)
				{
					PlayerController.playerController.TournamentWinCount[PlayerController.playerController.actualTournamentPlaying] = 0;
					lostRound = true;
				}
			}
			else if (championshipController.shootsGoalYou == championshipController.shootsOpponentGoal)
			{
				WinLoseText.text = LocalizationText.GetText("Draw");
			}

			// Win count 0 shows only first-round shields 0 to 7; 1 adds semifinalists 8 to 11; 2
			// adds finalists 12 and 13; 3 or more adds the player's shield 14.
			if (PlayerController.playerController.TournamentWinCount[PlayerController.playerController.actualTournamentPlaying] == 0)
			{
				TournamentTeamsImage[8].enabled = false;
				TournamentTeamsImage[9].enabled = false;
				TournamentTeamsImage[10].enabled = false;
				TournamentTeamsImage[11].enabled = false;
				TournamentTeamsImage[12].enabled = false;
				TournamentTeamsImage[13].enabled = false;
				TournamentTeamsImage[14].enabled = false;
			}
			else if (PlayerController.playerController.TournamentWinCount[PlayerController.playerController.actualTournamentPlaying] == 1)
			{
				TournamentTeamsImage[8].enabled = true;
				TournamentTeamsImage[9].enabled = true;
				TournamentTeamsImage[10].enabled = true;
				TournamentTeamsImage[11].enabled = true;
				TournamentTeamsImage[12].enabled = false;
				TournamentTeamsImage[13].enabled = false;
				TournamentTeamsImage[14].enabled = false;
			}
			else if (PlayerController.playerController.TournamentWinCount[PlayerController.playerController.actualTournamentPlaying] == 2)
			{
				TournamentTeamsImage[8].enabled = true;
				TournamentTeamsImage[9].enabled = true;
				TournamentTeamsImage[10].enabled = true;
				TournamentTeamsImage[11].enabled = true;
				TournamentTeamsImage[12].enabled = true;
				TournamentTeamsImage[13].enabled = true;
				TournamentTeamsImage[14].enabled = false;
			}
			else if (PlayerController.playerController.TournamentWinCount[PlayerController.playerController.actualTournamentPlaying] >= 3)
			{
				TournamentTeamsImage[8].enabled = true;
				TournamentTeamsImage[9].enabled = true;
				TournamentTeamsImage[10].enabled = true;
				TournamentTeamsImage[11].enabled = true;
				TournamentTeamsImage[12].enabled = true;
				TournamentTeamsImage[13].enabled = true;
				TournamentTeamsImage[14].enabled = true;
				// Opaque white shows the piece in full colour, and the winner block is removed.
				pieceTournament.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				blockWinnerTournament.enabled = false;
				// Unlocks one more level only when this scene is at or past the unlocked count:
				// levelCount 5 with index 5 gives 6, index 3 leaves 5.
				if (currentSceneIndex >= PlayerController.playerController.levelCount)
				{
					PlayerController.playerController.levelCount++;
				}
			}
		}
		// The mission gets this match's goal count while it exists and is not completed; this runs
		// on every call, outside the winLose guard.
		Mission missionSave = MissionsController.instance.SearchAndReturnMission("5GoalsRow");
		if ((missionSave != null) && (!missionSave.completed))
		{
			MissionsController.instance.checkRowMission(missionSave, championshipController.shootsGoalYou);
		}
		FenbeTec.AdsManager.Instance.HideBanner();
		ShowVideoOrInter();
		Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
	}

	/// <summary>
	/// Tiers are tested from three stars down, so the highest reached applies: with thresholds 300,
	/// 200, 100 a score of 250 gives two stars and levelCoinsTwoStar. Any star is a win; below one
	/// star is a loss with no coins.
	/// </summary>
	void SetWinLoseStatsNormal()
	{
		if (winLose && !championshipActive)
		{
			winLose = false;

			if (PlayerController.playerController.levelCurrentScore[currentSceneIndex] >= PlayerController.playerController.levelScoreThreeStar[currentSceneIndex])
			{
				WinLoseText.text = LocalizationText.GetText("YouWin");
				//Lleva el contador de roulette
				if (currentSceneIndex != 0)
				{
					PlayerController.playerController.rouletteCount++;
				}
				LevelStarsImage.sprite = ThreeStarsSprite;
				ResourcesManager.Coins = ResourcesManager.Coins + PlayerController.playerController.levelCoinsThreeStar[currentSceneIndex];
				// Tutorial scenes never unlock levels.
				if (!tutorialActive)
				{
					VerifyIfCountLevel();
				}
				plusLevel = false;

			}
			else if (PlayerController.playerController.levelCurrentScore[currentSceneIndex] >= PlayerController.playerController.levelScoreTwoStar[currentSceneIndex])
			{
				WinLoseText.text = LocalizationText.GetText("YouWin");
				LevelStarsImage.sprite = TwoStarsSprite;
				ResourcesManager.Coins = ResourcesManager.Coins + PlayerController.playerController.levelCoinsTwoStar[currentSceneIndex];
				if (!tutorialActive)
				{
					VerifyIfCountLevel();
				}
				plusLevel = false;
			}
			else if (PlayerController.playerController.levelCurrentScore[currentSceneIndex] >= PlayerController.playerController.levelScoreOneStar[currentSceneIndex])
			{
				WinLoseText.text = LocalizationText.GetText("YouWin");
				LevelStarsImage.sprite = OneStarSprite;
				ResourcesManager.Coins = ResourcesManager.Coins + PlayerController.playerController.levelCoinsOneStar[currentSceneIndex];
				if (!tutorialActive)
				{
					VerifyIfCountLevel();
				}
				plusLevel = false;
			}
			else if (PlayerController.playerController.levelCurrentScore[currentSceneIndex] < PlayerController.playerController.levelScoreOneStar[currentSceneIndex])
			{
				LevelStarsImage.sprite = EmptyStarSprite;
				WinLoseText.text = LocalizationText.GetText("YouLose");
			}
			if (tutorialActive)
			{
				NumLevelText.text = "Tutorial";
			}
			else if (!tutorialActive)
			{
				NumLevelText.text = currentSceneIndex.ToString();
			}
			RecordLevelText.text = PlayerController.playerController.levelRecordsScore[currentSceneIndex].ToString();
			ThreeStarsCountText.text = PlayerController.playerController.levelScoreThreeStar[currentSceneIndex].ToString();
			TwoStarsCountText.text = PlayerController.playerController.levelScoreTwoStar[currentSceneIndex].ToString();
			OneStarsCountText.text = PlayerController.playerController.levelScoreOneStar[currentSceneIndex].ToString();
			ThreeStarsCoinsText.text = PlayerController.playerController.levelCoinsThreeStar[currentSceneIndex].ToString();
			TwoStarsCoinsText.text = PlayerController.playerController.levelCoinsTwoStar[currentSceneIndex].ToString();
			OneStarsCoinsText.text = PlayerController.playerController.levelCoinsOneStar[currentSceneIndex].ToString();
		}
		// The record update, ad and save run even when the guard skipped the panel.
		VerifyIfCurrentScoreHighRecordScore();
		FenbeTec.AdsManager.Instance.HideBanner();
		ShowVideoOrInter();
		Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
	}

	/// <summary>
	/// Raises levelCount only when this level is the frontier (index at or above levelCount);
	/// replaying an earlier level leaves it unchanged.
	/// </summary>
	private void VerifyIfCountLevel()
	{
		if (plusLevel)
		{
			if (currentSceneIndex >= PlayerController.playerController.levelCount)
			{
				PlayerController.playerController.levelCount++;
			}
		}
	}

	/// <summary>
	/// Works only with stock above zero; each use counts a stat, locks all three power-up buttons
	/// for this shot and refreshes the counter after the decrement.
	/// </summary>
	public virtual void OnclickDiscountSpecialShoots()
	{
		if (PlayerController.playerController.specialShoots > 0)
		{
			PlayerController.playerController.powerUpsUsedStats+=1;
			DisablePowerUpButtons();
			DiscountSpecialShoot();
			superShootsText.text = PlayerController.playerController.specialShoots.ToString();
		}
	}

	/// <summary>
	/// Shows particles, spends one super shot and sets the shooter's forward speed to 50 times the
	/// upgrade increment, e.g. 1.2 gives 60. Saving at once stores the spent power-up.
	/// </summary>
	void DiscountSpecialShoot()
	{
		superShootParticles.SetActive(true);
		PlayerController.playerController.specialShoots
		= PlayerController.playerController.specialShoots - 1;
		ShootAI.shareAI._zVelocity = (50 * UpgradeManager.upgradeManager.PowerUpIncrement);
		FenbeTec.AdsManager.Instance.HideBanner();
		Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
	}

	public virtual void OnclickDiscountSpecialSmallShoot()
	{
		if (PlayerController.playerController.specialSmallShoots > 0)
		{
			PlayerController.playerController.powerUpsUsedStats+=1;
			DisablePowerUpButtons();
			DiscountSmallShoots();
			superShootSmallText.text = PlayerController.playerController.specialSmallShoots.ToString();
		}
	}

	/// <summary>
	/// Spends one small shot and, after the particle delay, shrinks the ball.
	/// </summary>
	void DiscountSmallShoots()
	{
		superShootSmallParticles.SetActive(true);
		StartCoroutine(WaitParticlesActiveSmall());
		PlayerController.playerController.specialSmallShoots
		= PlayerController.playerController.specialSmallShoots - 1;
		FenbeTec.AdsManager.Instance.HideBanner();
		Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
	}

	public virtual void OnDiscountSpecialBigShoot()
	{
		if (PlayerController.playerController.specialBigShoots > 0)
		{
			PlayerController.playerController.powerUpsUsedStats+=1;
			DisablePowerUpButtons();
			DiscountBigShoots();
			superShootBigText.text = PlayerController.playerController.specialBigShoots.ToString();
		}
	}

	void DiscountBigShoots()
	{
		superShootBigParticles.SetActive(true);
		StartCoroutine(WaitParticlesActiveBig());
		PlayerController.playerController.specialBigShoots
		= PlayerController.playerController.specialBigShoots - 1;
		FenbeTec.AdsManager.Instance.HideBanner();
		Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
	}

	/// <summary>
	/// Waits 0.6 s of scaled time so the particles play first; the size is 0.03 divided by the
	/// increment, e.g. increment 2 gives 0.015 on each axis.
	/// </summary>
	public IEnumerator WaitParticlesActiveSmall()
	{
		yield return new WaitForSeconds(0.6f);
		float sizeBallSmall = 0.03f;
		ball.transform.localScale = new Vector3(sizeBallSmall / UpgradeManager.upgradeManager.PowerUpIncrement, sizeBallSmall / UpgradeManager.upgradeManager.PowerUpIncrement, sizeBallSmall / UpgradeManager.upgradeManager.PowerUpIncrement);
	}

	/// <summary>
	/// Size is 0.055 times the increment, e.g. 2 gives 0.11 on each axis.
	/// </summary>
	public IEnumerator WaitParticlesActiveBig()
	{
		yield return new WaitForSeconds(0.6f);
		float sizeBallBig = 0.055f;
		ball.transform.localScale = new Vector3(sizeBallBig * UpgradeManager.upgradeManager.PowerUpIncrement, sizeBallBig * UpgradeManager.upgradeManager.PowerUpIncrement, sizeBallBig * UpgradeManager.upgradeManager.PowerUpIncrement);
	}

	/// <summary>
	/// Only while pauseEnabled: blocks touch, freezes time, locks power-ups and hides the
	/// goalkeeper move buttons when the player is keeping goal in a championship.
	/// </summary>
	public void ShowPause()
	{
		if (pauseEnabled)
		{
			ShootAI.shareAI.disableTouch();
			Time.timeScale = 0;
			DisablePowerUpButtons();
			if ((championshipController != null) && (championshipController.beGK.isOn))
			{
				championshipController.beGoalkeeperMoveLeft.SetActive(false);
				championshipController.beGoalKeeperMoveRight.SetActive(false);
			}
			PausePanel.SetActive(true);
		}
	}

	/// <summary>
	/// Undoes ShowPause; touch comes back only when ShootAI is not waiting on an animation to
	/// restore it, and the energy panel, which RetryLevel opens with time frozen, is closed as
	/// well.
	/// </summary>
	public void HidePause()
	{
		if ((championshipController != null) && (championshipController.beGK.isOn))
		{
			championshipController.beGoalkeeperMoveLeft.SetActive(true);
			championshipController.beGoalKeeperMoveRight.SetActive(true);
		}
		PausePanel.SetActive(false);
		EnablePowerUpButtons();
		if (!ShootAI.shareAI.waitForAnimationForEnableTouch)
		{
			ShootAI.shareAI.enableTouch();
		}
		if (DontHaveEnergyPanel)
		{
			DontHaveEnergyPanel.SetActive(false);
		}
		// Time resumes last, after the UI state is restored.
		Time.timeScale = 1;
	}

	/// <summary>
	/// Restores time before loading and saves, then clears the current score so the level starts
	/// from 0 next time. Normal and championship scenes go to MenuScene, arcade to ArcadeMenuScene
	/// with the mode score cleared, and 1vs1 championships to SelectionMenuScene.
	/// </summary>
	public void GotoMainMenu()
	{
		Time.timeScale = 1;
		FenbeTec.AdsManager.Instance.HideBanner();
		Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
		if (!championshipActive && !ArcadeActive)
		{
			PlayerController.playerController.levelCurrentScore[currentSceneIndex] = 0;
		}
		if (!ArcadeActive && !onevsone)
		{
			Application.LoadLevel("MenuScene");
		}
		else if (ArcadeActive && !onevsone)
		{
			Application.LoadLevel("ArcadeMenuScene");
			if (currentSceneArcadeIndex == "NormalMode")
			{
				PlayerController.playerController.LevelCurrentScoreArcade[0] = 0;
			}
			else if (currentSceneArcadeIndex == "WallMode")
			{
				PlayerController.playerController.LevelCurrentScoreArcade[1] = 0;
			}
			else if (currentSceneArcadeIndex == "BoxesMode")
			{
				PlayerController.playerController.LevelCurrentScoreArcade[2] = 0;
			}
			else if (currentSceneArcadeIndex == "TargetsMode")
			{
				PlayerController.playerController.LevelCurrentScoreArcade[3] = 0;
			}
			else if (currentSceneArcadeIndex == "PostMode")
			{
				PlayerController.playerController.LevelCurrentScoreArcade[4] = 0;
			}
		}
		else if (onevsone && championshipActive)
		{
			Application.LoadLevel("SelectionMenuScene");
		}
	}

	/// <summary>
	/// Non-arcade retries cost 1 energy and reload build index currentSceneIndex + 1, the same
	/// scene (level 2 reloads build index 3); normal levels also restore the shot allowance and
	/// clear the score. Without energy time is frozen and the energy panel shown. Arcade retries
	/// are free: the mode score is cleared and the scene reloaded by name.
	/// </summary>
	public virtual void RetryLevel()
	{
		FenbeTec.AdsManager.Instance.HideBanner();
		Time.timeScale = 1;
		if ((ResourcesManager.Energy >= 1) && (!ArcadeActive))
		{
			if (!championshipActive)
			{
				shoots = PlayerController.playerController.LevelShoots[currentSceneIndex];
				PlayerController.playerController.levelCurrentScore[currentSceneIndex] = 0;
			}

			ResourcesManager.Energy--;
			PlayerController.playerController.energyUsedStats+=1;
			Application.LoadLevel(currentSceneIndex + 1);
		}
		else if (!ArcadeActive)
		{
			Time.timeScale = 0;
			// Shows the single energy a retry costs.
			needEnergyText.text = "x " + 1;
			DontHaveEnergyPanel.SetActive(true);
		}

		if (ArcadeActive)
		{
			if (currentSceneArcadeIndex == "NormalMode")
			{
				PlayerController.playerController.LevelCurrentScoreArcade[0] = 0;
				Application.LoadLevel("NormalMode");

			}
			else if (currentSceneArcadeIndex == "WallMode")
			{
				PlayerController.playerController.LevelCurrentScoreArcade[1] = 0;
				Application.LoadLevel("WallMode");
			}
			else if (currentSceneArcadeIndex == "BoxesMode")
			{
				PlayerController.playerController.LevelCurrentScoreArcade[2] = 0;
				Application.LoadLevel("BoxesMode");
			}
			else if (currentSceneArcadeIndex == "TargetsMode")
			{
				PlayerController.playerController.LevelCurrentScoreArcade[3] = 0;
				Application.LoadLevel("TargetsMode");
			}
			else if (currentSceneArcadeIndex == "PostMode")
			{
				PlayerController.playerController.LevelCurrentScoreArcade[4] = 0;
				Application.LoadLevel("PostMode");
			}
			else if (currentSceneArcadeIndex == "1vs1")
			{
				// The 1vs1 arcade scene reloads without a score slot to clear.
				Application.LoadLevel("1vs1");
			}
		}
	}

	/// <summary>
	/// Outside championships, moving on costs 1 energy and needs a record at or above the one-star
	/// threshold, then loads build index currentSceneIndex + 2. In a championship under three wins
	/// this scene is reloaded for the next match, free unless the last match was lost. With three
	/// wins it advances while a level remains, otherwise shows the all-levels panel.
	/// </summary>
	public void NextLevel()
	{
		FenbeTec.AdsManager.Instance.HideBanner();
		Time.timeScale = 1;
		if (!championshipActive)
		{
			if (ResourcesManager.Energy >= 1)
			{
				if (PlayerController.playerController.levelRecordsScore[currentSceneIndex] >=
				    PlayerController.playerController.levelScoreOneStar[currentSceneIndex])
				{
					ResourcesManager.Energy--;
					PlayerController.playerController.energyUsedStats+=1;
					// Integer division maps the next level to a tournament: ((index + 2) - 1) / 5
					// - 1, so index 8 gives 9 / 5 - 1 = 0 and index 13 gives 14 / 5 - 1 = 1.
					PlayerController.playerController.actualTournamentPlaying = ((currentSceneIndex + 2) - 1) / 5 - 1;
					PlayerController.playerController.levelCurrentScore[currentSceneIndex] = 0;
					Application.LoadLevel(currentSceneIndex + 2);					
				}
				else
				{
					dontEnoughPanel.SetActive(true);
				}
			}
			else
			{
				// Shows the player's current energy, which is below 1 here.
				needEnergyText.text = "x" + ResourcesManager.Energy;
				DontHaveEnergyPanel.SetActive(true);
			}
		}
		else if (championshipActive && (
		         PlayerController.playerController.TournamentWinCount[PlayerController.playerController.actualTournamentPlaying] < 3))
		{
			if (!lostRound)
			{
				Application.LoadLevel(currentSceneIndex + 1);
			}
			else if (ResourcesManager.Energy >= 1)
			{
				ResourcesManager.Energy--;
				PlayerController.playerController.energyUsedStats+=1;
				Application.LoadLevel(currentSceneIndex + 1);				
			}
			else
			{
				needEnergyText.text = "x" + ResourcesManager.Energy;
				DontHaveEnergyPanel.SetActive(true);
			}
		}
		else if (currentSceneIndex < PlayerController.playerController.levelRecordsScore.Count - 1)
		{
			if (ResourcesManager.Energy >= 1)
			{
				ResourcesManager.Energy--;
				PlayerController.playerController.energyUsedStats+=1;
				Application.LoadLevel(currentSceneIndex + 2);				
			}
			else
			{
				needEnergyText.text = "x" + ResourcesManager.Energy;
				DontHaveEnergyPanel.SetActive(true);
			}
		}
		else
		{
			// No level left: the results panel gives way to the congratulations panel.
			ResultsPanel.SetActive(false);
			allLevelsCompletedPanel.SetActive(true);
			allLevelsTitle.text = LocalizationText.GetText("Congratulations");
			allLevelsText.text = LocalizationText.GetText("AllLevels");
		}
	}

	/// <summary>
	/// Keeps the higher of current and stored score, in the normal level's slot or in the arcade
	/// mode's slot.
	/// </summary>
	void VerifyIfCurrentScoreHighRecordScore()
	{
		if (!ArcadeActive)
		{
			if (PlayerController.playerController.levelCurrentScore[currentSceneIndex] >
			    PlayerController.playerController.levelRecordsScore[currentSceneIndex])
			{
				PlayerController.playerController.levelRecordsScore[currentSceneIndex] =
					PlayerController.playerController.levelCurrentScore[currentSceneIndex];
			}
			else
			{
				PlayerController.playerController.levelRecordsScore[currentSceneIndex] =
					PlayerController.playerController.levelRecordsScore[currentSceneIndex];
			}
		}
		else if (ArcadeActive)
		{
			if (currentSceneArcadeIndex == "NormalMode")
			{
				if (PlayerController.playerController.LevelCurrentScoreArcade[0] >
				    PlayerController.playerController.LevelRecordsScoreArcade[0])
				{
					PlayerController.playerController.LevelRecordsScoreArcade[0] =
						PlayerController.playerController.LevelCurrentScoreArcade[0];
				}
				else
				{
					PlayerController.playerController.LevelRecordsScoreArcade[0] =
						PlayerController.playerController.LevelRecordsScoreArcade[0];
				}
			}
			else if (currentSceneArcadeIndex == "WallMode")
			{
				if (PlayerController.playerController.LevelCurrentScoreArcade[1] >
				    PlayerController.playerController.LevelRecordsScoreArcade[1])
				{
					PlayerController.playerController.LevelRecordsScoreArcade[1] =
						PlayerController.playerController.LevelCurrentScoreArcade[1];
				}
				else
				{
					PlayerController.playerController.LevelRecordsScoreArcade[1] =
						PlayerController.playerController.LevelRecordsScoreArcade[1];
				}

			}
			else if (currentSceneArcadeIndex == "BoxesMode")
			{
				if (PlayerController.playerController.LevelCurrentScoreArcade[2] >
				    PlayerController.playerController.LevelRecordsScoreArcade[2])
				{
					PlayerController.playerController.LevelRecordsScoreArcade[2] =
						PlayerController.playerController.LevelCurrentScoreArcade[2];
				}
				else
				{
					PlayerController.playerController.LevelRecordsScoreArcade[2] =
						PlayerController.playerController.LevelRecordsScoreArcade[2];
				}

			}
			else if (currentSceneArcadeIndex == "TargetsMode")
			{
				if (PlayerController.playerController.LevelCurrentScoreArcade[3] >
				    PlayerController.playerController.LevelRecordsScoreArcade[3])
				{
					PlayerController.playerController.LevelRecordsScoreArcade[3] =
						PlayerController.playerController.LevelCurrentScoreArcade[3];
				}
				else
				{
					PlayerController.playerController.LevelRecordsScoreArcade[3] =
						PlayerController.playerController.LevelRecordsScoreArcade[3];
				}

			}
			else if (currentSceneArcadeIndex == "PostMode")
			{
				if (PlayerController.playerController.LevelCurrentScoreArcade[4] >
				    PlayerController.playerController.LevelRecordsScoreArcade[4])
				{
					PlayerController.playerController.LevelRecordsScoreArcade[4] =
						PlayerController.playerController.LevelCurrentScoreArcade[4];
				}
				else
				{
					PlayerController.playerController.LevelRecordsScoreArcade[4] =
						PlayerController.playerController.LevelRecordsScoreArcade[4];
				}

			}
		}
	}

	/// <summary>
	/// WaitForSecondsRealtime ignores timeScale, so the check still runs if time has been frozen.
	/// Below the one-star threshold the continue panel offers more shots; at one star or more
	/// Continue(false) shows the results directly.
	/// </summary>
	IEnumerator EnterContinue()
	{
		yield return new WaitForSecondsRealtime(0f);
		if (PlayerController.playerController.levelCurrentScore[currentSceneIndex] <
		    PlayerController.playerController.levelScoreOneStar[currentSceneIndex])
		{
			continuePanel.SetActive(true);
		}
		else
		{
			Continue(false);
		}
	}

	public void ExitEnergy()
	{
		DontHaveEnergyPanel.SetActive(false);
	}

	public void ExitCash()
	{	
		// Leaving the need-cash panel returns to the continue offer.
		needCashPanel.SetActive(false);
		continuePanel.SetActive(true);
	}

	public void ExitEnough()
	{
		dontEnoughPanel.SetActive(false);
	}

	public void ExitAllLevelsCompletedPanel()
	{
		// Restores time first, since end panels may have frozen it.
		Time.timeScale = 1;
		Application.LoadLevel("MenuScene");
	}

	/// <summary>
	/// Each button is checked because a scene may leave it unassigned; only the Button component is
	/// toggled, so the buttons stay visible but ignore clicks.
	/// </summary>
	public void DisablePowerUpButtons()
	{
		if (superShootsButton)
		{
			superShootsButton.enabled = false;
		}
		if (superShootSmallButton)
		{
			superShootSmallButton.enabled = false;
		}
		if (superShootBigButton)
		{
			superShootBigButton.enabled = false;
		}
	}

	public void EnablePowerUpButtons()
	{
		if (superShootsButton)
		{
			superShootsButton.enabled = true;
		}
		if (superShootSmallButton)
		{
			superShootSmallButton.enabled = true;
		}
		if (superShootBigButton)
		{
			superShootBigButton.enabled = true;
		}
	}
}
