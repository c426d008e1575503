/*
 * Plays jobs 1 to 8 end to end through Play sessions, then checks the game rules those jobs depend
 * on. Each test drives a session by running text commands with Run, such as calling a method,
 * shooting, hitting an object or waiting seconds. It then checks the text snapshot from Show, the
 * accumulated Output, or the live singletons. The helpers build the common command sequences:
 * entering a level from the map, firing a run of shots, unlocking levels by cheat and playing a
 * five-round match. Several tests rely on fixed starting resources: 10 energy, 1000 coins and 0
 * cash.
 */
using System;
using System.IO;
using FenbeTec;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1 to 8 of JOBS.md played through the start, then the rules they rest on.
/// </summary>
public class Jobs1To8Tests
{
	/// <summary>
	/// Shortcut to the shared player singleton that every test reads counts and scores from.
	/// </summary>
	static PlayerController P { get { return PlayerController.playerController; } }
	/// <summary>
	/// Shortcut to the shared level controller singleton; it is read while a level scene is loaded.
	/// </summary>
	static LevelsController L { get { return LevelsController.levelController; } }

	/// <summary>
	/// Starts a session through Play.ToMenu with the extra menu lines (cheats, unlocks) run first,
	/// then opens level n and waits a second so the scene has loaded before the caller acts.
	/// </summary>
	static Play Level(int n, params string[] menu)
	{
		Play play = Play.ToMenu(menu);
		play.Run("call MainMenuController.ChooseLevel " + n, "call MainMenuController.PlayButton", "wait 1");
		return play;
	}

	/// <summary>
	/// Each shot is followed by its own wait, 1.5 s by default, so the shot resolves before the
	/// next one is fired.
	/// </summary>
	static void Shots(Play play, int count, string shot, string wait = "wait 1.5")
	{
		for (int i = 0; i < count; i++) play.Run(shot, wait);
	}

	/// <summary>
	/// Builds the unlock cheat line repeated, to be passed as menu lines to Level; for example
	/// Unlock(4) makes four identical lines.
	/// </summary>
	static string[] Unlock(int times)
	{
		string[] lines = new string[times];
		for (int i = 0; i < times; i++) lines[i] = "call Cheats.UnlockNextLevel";
		return lines;
	}

	/// <summary>
	/// Plays exactly five rounds: the first goals rounds score on the left and the rest miss, so
	/// Match(play, 4) gives four goals and one miss; the 9 s wait lets each round, including the
	/// rival's turn, finish.
	/// </summary>
	static void Match(Play play, int goals)
	{
		for (int i = 0; i < 5; i++) play.Run(i < goals ? "shoot Left goal" : "shoot Left miss", "wait 9");
	}

	// ------------------------------------------------------------------ jobs

	[Fact]
	public void Job1_GuestLoadsItsSaveAndGameCenterSignsIn()
	{
		using (Play play = new Play())
		{
			// The JSON round trip makes a separate PlayerData, so changing coins and level count
			// here only affects the save string and not the live data.
			PlayerData saved = JsonUtility.FromJson<PlayerData>(JsonUtility.ToJson(PlayerDataManager.Instance.playerData));
			saved.coins = 4321;
			saved.levelCount = 3;
			// The save must be stored before the guest click, because the click is what loads it.
			PlayerPrefs.SetString("PlayerData", JsonUtility.ToJson(saved));
			// An unknown command is reported in Output and the following lines still run, which
			// the next assert checks.
			play.Run("call NoSuch.Thing", "call IdentityServicesPickerPanel.OnGuestClick", "wait 0.1");
			Assert.Contains("Cannot run: call NoSuch.Thing", play.Output);
			Assert.Contains("scene InitialScene", play.Show());
			Assert.True(IdentityServicesManager.Instance.IsGuest);
			Assert.Equal(4321, ResourcesManager.Coins);
			Assert.Equal(3, P.levelCount);
		}
		// An empty Game Center save is fetched six times, 2 s apart, before it counts as empty.
		using (Play play = new Play("call IdentityServicesPickerPanel.OnAuthenticatedClick", "wait 11"))
		{
			Assert.Contains("scene InitialScene", play.Show());
			Assert.False(IdentityServicesManager.Instance.IsGuest);
			Assert.True(IdentityServicesManager.Instance.IsLoggedIn);
		}
	}

	/// <summary>
	/// Language is shared state, so the finally block resets it to English for the tests that run
	/// afterwards.
	/// </summary>
	[Fact]
	public void Job2_MenusLeadToEachModeOpenPrivacyAndRelabel()
	{
		try
		{
			using (Play play = new Play("call IdentityServicesPickerPanel.OnGuestClick", "wait 0.1", "call LocalizationUpdateComponentTextInitial.setlanguageSpanish", "wait 0.1"))
			{
				Assert.Contains("text Canvas/playButtonText: Jugar", play.Show());
				play.Run("call PlayerController.InitialPlayButton");
				string selection = play.Show();
				Assert.Contains("scene SelectionMenuScene", selection);
				Assert.Contains("text Canvas/historyModeText: Historia", selection);
				play.Run("call selectionMenuGUIController.PrivacyTerms");
				// Privacy opens a URL, which the session records in Output rather than following.
				Assert.Contains("OpenURL http://www.gamestudio.example/aviso-legal-y-condiciones-de-privacidad/", play.Output);
				play.Run("call selectionMenuGUIController.GoHistoryMode");
				Assert.Contains("scene MenuScene", play.Show());
				// Each mode is reached from the selection scene, so the test returns there before
				// picking the next mode.
				play.Run("call MainMenuController.BackToMainMenu", "call selectionMenuGUIController.GoArcadeMode");
				Assert.Contains("scene ArcadeMenuScene", play.Show());
				play.Run("call selectionArcadeGUIController.GoBackToMainMenu", "call selectionMenuGUIController.Go1vs1Mode");
				Assert.Contains("scene 1vs1", play.Show());
			}
		}
		finally
		{
			LocalizationText.SetLanguage("EN");
		}
	}

	[Fact]
	public void Job3_LevelMapFillsPanelsAndPlayTakesEnergy()
	{
		// Choosing level 2 only fills the play panel; with nothing unlocked its play button is the
		// blocked one.
		using (Play play = Play.ToMenu("call MainMenuController.ChooseLevel 2"))
		{
			string map = play.Show();
			Assert.Contains("text Canvas/energyText: 10 / 10", map);
			Assert.Contains("text Canvas/coinsText: 1000", map);
			Assert.Contains("text Canvas/PlayLevelPanel/nameLevel: Wall", map);
			Assert.Contains("text Canvas/PlayLevelPanel/OneStarScoreText: 200", map);
			Assert.Contains("text Canvas/PlayLevelPanel/ThreeStarsCoinsText: 150", map);
			Assert.Contains("image Canvas/PlayLevelPanel/PlayButtonBlocked: MainLockedButtonSprite", map);
			// Pressing play on the locked level is refused ("Cannot click") and the scene stays on
			// the map.
			play.Run("call MainMenuController.PlayButton", "wait 1");
			Assert.Contains("Cannot click Canvas/PlayLevelPanel/PlayButtonBlocked", play.Output);
			Assert.Contains("scene MenuScene", play.Show());
			play.Run("call MainMenuController.ChooseLevel 5");
			string tournament = play.Show();
			Assert.Contains("panel Canvas/TournamentPanel", tournament);
			Assert.Contains("image Canvas/TournamentPanel/Team1: AKShield", tournament);
			// The first-round tournament panel shows teams only up to the first round, so no Team8
			// entry exists yet.
			Assert.DoesNotContain("TournamentPanel/Team8:", tournament);
			Assert.Contains("image Canvas/TournamentPanel/pieceChampionship: TrophyPiece0", tournament);
			// Ten single-energy cheats take energy from 10 to 0.
			for (int i = 0; i < 10; i++) play.Run("call Cheats.Consume1Energy");
			play.Run("call MainMenuController.ChooseLevel 1", "call MainMenuController.PlayButton", "wait 1");
			string empty = play.Show();
			Assert.Contains("scene MenuScene", empty);
			Assert.Contains("text Canvas/DontHaveEnergyPanel/needEnergyText: x0", empty);
			// Giving 3 energy from 0 leaves 3, and starting level 1 takes 1, so 2 is expected.
			play.Run("call MainMenuController.ExitEnergy", "call Cheats.Give3Energy", "call MainMenuController.PlayButton", "wait 1");
			Assert.Contains("scene Level1", play.Show());
			Assert.Equal(2, ResourcesManager.Energy);
		}
	}

	[Fact]
	public void Job4_NormalLevelScoresByAreaPaysResultsAndGoesOn()
	{
		using (Play play = Level(1))
		{
			play.Run("call LevelsController.ShowPause");
			Assert.Contains("panel Canvas/PausePanel", play.Show());
			// The corner goal is worth 250 and uses one of level 1's five shots, which leaves 4 on
			// the counter.
			play.Run("call LevelsController.HidePause", "shoot CornerLeft goal", "wait 1.5");
			string first = play.Show();
			Assert.DoesNotContain("PausePanel", first);
			Assert.Contains("text Canvas/scoreText: 250", first);
			Assert.Contains("text Canvas/shootsText: 4", first);
			Assert.True(MissionsController.instance.SearchAndReturnMission("CornerGoal").completed);
			// The remaining four shots add 600, giving 850 in total, which reaches three stars;
			// the results pay 150 coins (1000 to 1150) and the level cost one energy (10 to 9).
			play.Run("shoot Up goal", "wait 1.5", "shoot Left goal", "wait 1.5", "shoot Right goal", "wait 1.5", "shoot Normal goal", "wait 1.5");
			string results = play.Show();
			Assert.Contains("text Canvas/ResultsPanel/WinLoseText: You win", results);
			Assert.Contains("text Canvas/ResultsPanel/RecordLevelText: 850", results);
			Assert.Contains("image Canvas/ResultsPanel/LevelStarsImage: ThreeStarsSprite", results);
			Assert.Contains("Energy 9/10 Coins 1150 Cash 10", results);
			// Winning advances levelCount to 2 and grants one roulette spin.
			Assert.Equal(2, P.levelCount);
			Assert.Equal(1, P.rouletteCount);
			// Moving on to level 2 costs another energy: 9 to 8.
			play.Run("call LevelsController.NextLevel", "wait 1");
			Assert.Contains("scene Level2", play.Show());
			Assert.Equal(8, ResourcesManager.Energy);
			play.Run("call LevelsController.GotoMainMenu", "wait 1");
			string map = play.Show();
			Assert.Contains("image Canvas/Levels/Level1: PerfectLevelSprite", map);
			Assert.Contains("image Canvas/Levels/Level2: NormalLevelSprite", map);
			// Replaying level 1 starts its score from 0 even though a record of 850 exists.
			play.Run("call MainMenuController.ChooseLevel 1", "call MainMenuController.PlayButton", "wait 1");
			Assert.Contains("text Canvas/scoreText: 0", play.Show());
		}
	}

	[Fact]
	public void Job5_PowerUpsUseOneAndChangeTheBall()
	{
		using (Play play = Level(1, "call Cheats.Give10OfEachPowerUp"))
		{
			// The power-up scaling below is checked against this increment, so the test holds
			// whatever upgrade level is set.
			int increment = UpgradeManager.upgradeManager.PowerUpIncrement;
			// The super shot takes one of the 10 given shots and sets the shot's forward speed to
			// 50 times the increment.
			play.Run("call LevelsController.OnclickDiscountSpecialShoots");
			Assert.Equal(9, P.specialShoots);
			Assert.Equal(50f * increment, ShootAI.shareAI._zVelocity);
			// A small-shot call made right after a shot leaves the count at 10.
			play.Run("shoot Up goal", "wait 1.5", "call LevelsController.OnclickDiscountSpecialSmallShoot");
			Assert.Equal(10, P.specialSmallShoots);
			// After a pause and resume, the same call takes one small shot, and 0.7 s later the
			// ball has shrunk to 0.03 divided by the increment.
			play.Run("call LevelsController.ShowPause", "call LevelsController.HidePause", "call LevelsController.OnclickDiscountSpecialSmallShoot", "wait 0.7");
			Assert.Equal(9, P.specialSmallShoots);
			Assert.Equal(0.03f / increment, L.ball.transform.localScale.x, 4);
			// The big shot uses the same pause and resume order and grows the ball to 0.055 times
			// the increment; scale checks compare to 4 decimal places.
			play.Run("shoot Up goal", "wait 1.5", "call LevelsController.ShowPause", "call LevelsController.HidePause", "call LevelsController.OnDiscountSpecialBigShoot", "wait 0.7");
			Assert.Equal(0.055f * increment, L.ball.transform.localScale.x, 4);
			string shown = play.Show();
			Assert.Contains("text Canvas/superShootsText: 9", shown);
			Assert.Contains("text Canvas/superShootSmallText: 9", shown);
			Assert.Contains("text Canvas/superShootBigText: 9", shown);
		}
	}

	[Fact]
	public void Job6_BoxesTargetsAndPostsScore()
	{
		// Five unlocks open levels 3, 4 and 6, all of which the test plays; level 3 has no
		// goalkeeper.
		using (Play play = Level(3, Unlock(5)))
		{
			Assert.False(L.GoalKeeper.activeSelf);
			play.Run("hit Box1");
			Assert.Equal(50, P.levelCurrentScore[3]);
			// Box2 is captured before the explosion so its velocity can be checked afterwards.
			Rigidbody box2 = GameObject.Find("Box2").GetComponent<Rigidbody>();
			// The explosive box adds 200 (50 to 250) and pushes the neighbouring box.
			play.Run("hit ExplosiveBox");
			Assert.Equal(250, P.levelCurrentScore[3]);
			Assert.NotEqual(Vector3.zero, box2.velocity);
			// After the boxes are hit, a single missed shot ends the level with 4 shots still
			// left.
			play.Run("hit Box2", "hit Box3", "wait 2.1", "shoot None miss", "wait 1.5");
			string results = play.Show();
			Assert.Contains("panel Canvas/ResultsPanel", results);
			Assert.Contains("text Canvas/shootsText: 4", results);

			play.Run("call LevelsController.GotoMainMenu", "wait 1", "call MainMenuController.ChooseLevel 4", "call MainMenuController.PlayButton", "wait 1");
			TargetsRandomgenerator targets = L.targetsObjects.GetComponent<TargetsRandomgenerator>();
			// The target to hit is read from the live active list because targets are chosen at
			// random.
			int hit = targets.targetActiveList[0];
			play.Run("hit Target" + hit);
			// A target's score depends on its index modulo 3: for example target 4 gives 4 % 3 =
			// 1, which is 250.
			Assert.Equal(new[] { 300, 250, 200 }[hit % 3], P.levelCurrentScore[4]);
			Assert.False(targets.targets[hit].activeSelf);
			// Hitting a target hides it, and the active list is refilled to three visible targets.
			Assert.Equal(3, targets.targetActiveList.Count);
			Assert.True(targets.targetActiveList.TrueForAll(i => targets.targets[i].activeSelf));

			play.Run("call LevelsController.GotoMainMenu", "wait 1", "call MainMenuController.ChooseLevel 6", "call MainMenuController.PlayButton", "wait 1");
			// The left post and crossbar together give 500; the central area adds 100 more and
			// hides the left side.
			play.Run("hit LeftPost", "hit Crossbar");
			Assert.Equal(500, P.levelCurrentScore[6]);
			play.Run("hit CentralArea");
			Assert.Equal(600, P.levelCurrentScore[6]);
			Assert.False(L.leftSide.activeSelf);
		}
	}

	[Fact]
	public void Job7_ArcadeSelectsThenLoadsAndKeepsItsOwnRecord()
	{
		// The first GoNormalMode only selects the arcade mode, and the scene stays on the arcade
		// menu; the second call loads it.
		using (Play play = Play.ToMenu("call MainMenuController.BackToMainMenu", "call selectionMenuGUIController.GoArcadeMode", "call selectionArcadeGUIController.GoNormalMode"))
		{
			Assert.Contains("scene ArcadeMenuScene", play.Show());
			play.Run("call selectionArcadeGUIController.GoNormalMode");
			Assert.Contains("text Canvas/shootsText: 10", play.Show());
			// Up goals are worth 200, so nine of them give 1800; a final corner goal adds 250,
			// giving 2050.
			Shots(play, 9, "shoot Up goal");
			Assert.Equal(1800, P.LevelCurrentScoreArcade[0]);
			Shots(play, 1, "shoot CornerRight goal");
			string results = play.Show();
			Assert.Contains("text Canvas/ResultsPanel/NumLevelText: 2050", results);
			Assert.Contains("text Canvas/ResultsPanel/RecordLevelText: 2050", results);
			Assert.Equal(2050, P.LevelRecordsScoreArcade[0]);
			// The arcade record is kept apart from level records, so level 1's record stays 0.
			Assert.Equal(0, P.levelRecordsScore[1]);
			play.Run("call LevelsController.RetryLevel", "wait 1");
			string retry = play.Show();
			Assert.Contains("scene NormalMode", retry);
			Assert.Contains("text Canvas/bestScoreText: 2050", retry);
			Assert.Contains("text Canvas/scoreText: 0", retry);
			// Retrying an arcade run costs no energy.
			Assert.Equal(10, ResourcesManager.Energy);
			play.Run("call LevelsController.GotoMainMenu", "wait 1");
			Assert.Contains("scene ArcadeMenuScene", play.Show());
		}
	}

	[Fact]
	public void Job8_TournamentMatchesMarkShotsAndThreeWinsGiveTheTrophyPiece()
	{
		// Four unlocks open level 5, the tournament level.
		using (Play play = Level(5, Unlock(4)))
		{
			string shown = play.Show();
			Assert.Contains("text Canvas/rivalSign: AK", shown);
			Assert.Contains("text Labels/championshipTittleText: Tournament", shown);
			Match(play, 5);
			string first = play.Show();
			Assert.Contains("text Canvas/ResultsPanel/WinLoseText: You win", first);
			for (int i = 0; i < 5; i++) Assert.Contains("image Canvas/YourShots/Shot" + i + ": goalSprite", first);
			// The rival's goals are random, so the count of not-goal marks is checked against the
			// rival's live total; the player's five goals give none.
			int rivalGoals = L.championshipController.shootsOpponentGoal;
			Assert.Equal(5, first.Split("image Canvas/RivalShots/Shot").Length - 1);
			// For example, if the rival scored 3, there are 5 - 3 = 2 not-goal marks.
			Assert.Equal(5 - rivalGoals, first.Split(": notGoalSprite").Length - 1);
			Assert.Contains("image Canvas/ResultsPanel/Bracket/Team8: BarsaShield", first);
			Assert.DoesNotContain("Bracket/Team12:", first);
			Assert.True(MissionsController.instance.SearchAndReturnMission("5GoalsRow").completed);
			// Going on after a win keeps energy at 9; only entering level 5 cost one.
			play.Run("call LevelsController.NextLevel", "wait 1");
			Assert.Equal(9, ResourcesManager.Energy);
			// Matches are played until the win count reaches three, with at most six tries; each
			// later match first advances with NextLevel.
			for (int m = 0; m < 6 && P.TournamentWinCount[0] < 3; m++)
			{
				if (m > 0) play.Run("call LevelsController.NextLevel", "wait 1");
				Match(play, 5);
			}
			Assert.Equal(3, P.TournamentWinCount[0]);
			Assert.Contains("image Canvas/ResultsPanel/Bracket/Team14: BarsaShield", play.Show());
			// Three wins complete the tournament: the trophy piece is shown in white, the winner
			// block is lifted and levelCount moves to 6.
			Assert.Equal(Color.white, L.pieceTournament.color);
			Assert.False(L.blockWinnerTournament.enabled);
			Assert.Equal(6, P.levelCount);
			play.Run("call LevelsController.NextLevel", "wait 1");
			Assert.Contains("scene Level6", play.Show());
			Assert.Equal(8, ResourcesManager.Energy);
		}
	}

	// ------------------------------------------------------------------ rules

	[Fact]
	public void ResultsShowInterstitialsUntilAVideoIsDueAndBannersOnlyWhilePlaying()
	{
		// The 61 s wait before playing is part of the ad timing this test checks.
		using (Play play = Level(1, "wait 61"))
		{
			for (int round = 1; round <= 3; round++)
			{
				// A banner is shown while the level is played and is gone once the results appear.
				Assert.Contains("image Main Camera/NativeBanner(Clone)/image: blank.png", play.Show());
				Shots(play, 5, "shoot Up goal");
				Assert.DoesNotContain("NativeBanner", play.Show());
				// A video becomes due only at the third results screen; the fourth run returns to
				// interstitials.
				Assert.Equal(round == 3, AdsCounter.instance.CheckIfShouldPlayVideo());
				play.Run("call LevelsController.RetryLevel", "wait 1");
			}
			Shots(play, 5, "shoot Up goal");
			Assert.False(AdsCounter.instance.CheckIfShouldPlayVideo());
		}
	}

	[Fact]
	public void EnergyGainClampsAtMaxOnlyFromBelowAndOverdoseIsUncapped()
	{
		// Starting at 10, two consumes give 8, and giving 3 stops at the maximum of 10 rather than
		// reaching 11.
		using (Play play = Play.ToMenu("call Cheats.Consume1Energy", "call Cheats.Consume1Energy", "call Cheats.Give3Energy"))
		{
			Assert.Equal(10, ResourcesManager.Energy);
			// Free energy purchases are not capped, so two of them take energy from 10 to 12.
			play.Run("call MainMenuController.ShowEnergyShop", "wait 0.1", "call IAPManager.PurchaseProduct free_energy", "call IAPManager.PurchaseProduct free_energy");
			Assert.Equal(12, ResourcesManager.Energy);
			// A gain made above the maximum leaves energy at 12, while a consume still takes it to
			// 11, shown against a maximum of 10.
			play.Run("call Cheats.Give3Energy");
			Assert.Equal(12, ResourcesManager.Energy);
			play.Run("call Cheats.Consume1Energy");
			Assert.Equal(11, ResourcesManager.Energy);
			Assert.Contains("text Canvas/energyText: 11 / 10", play.Show());
		}
	}

	[Fact]
	public void ResultsPayOnlyTheHighestStarTierReachedOnce()
	{
		using (Play play = Level(1))
		{
			// Three Up goals (600) and two misses give three stars and pay 150 coins; waiting 3 s
			// more pays nothing further.
			Shots(play, 3, "shoot Up goal");
			Shots(play, 2, "shoot None miss");
			Assert.Contains("LevelStarsImage: ThreeStarsSprite", play.Show());
			Assert.Equal(1150, ResourcesManager.Coins);
			play.Run("wait 3");
			Assert.Equal(1150, ResourcesManager.Coins);
			string[] tiers = { "TwoStarsSprite", "OneStarSprite", "EmptyStarSprite" };
			// Each retry scores lower: two goals (400) pay 100, one goal (200) pays 50 and no goal
			// pays nothing, while the record stays 600.
			int[] coins = { 1250, 1300, 1300 };
			for (int run = 0; run < 3; run++)
			{
				play.Run("call LevelsController.RetryLevel", "wait 1");
				Shots(play, 2 - run, "shoot Up goal");
				Shots(play, 3 + run, "shoot None miss");
				// With no goal scored, the continue offer appears and is declined so that the
				// results show.
				if (run == 2) play.Run("call ContinueButtonScript.Click false");
				string results = play.Show();
				Assert.Contains("LevelStarsImage: " + tiers[run], results);
				Assert.Contains("RecordLevelText: 600", results);
				Assert.Equal(coins[run], ResourcesManager.Coins);
			}
			Assert.Contains("WinLoseText: You lose", play.Show());
			Assert.Equal(1, P.rouletteCount);
			// The level's first play and three retries each took one energy: 10 to 6. Only the
			// first run granted a roulette spin.
			Assert.Equal(6, ResourcesManager.Energy);
		}
	}

	[Fact]
	public void ContinueBuysThreeShotsForFiveCashElseNeedCash()
	{
		using (Play play = Level(1))
		{
			// Starting cash is 10: the first loop pass misses all 5 shots and buys three more for
			// 5 cash; the second misses those 3 and spends the last 5.
			for (int cash = 5; cash >= 0; cash -= 5)
			{
				Shots(play, cash == 5 ? 5 : 3, "shoot None miss");
				Assert.Contains("panel Canvas/continuePanel", play.Show());
				play.Run("call ContinueButtonScript.Click true");
				string bought = play.Show();
				Assert.DoesNotContain("continuePanel", bought);
				Assert.Contains("text Canvas/shootsText: 3", bought);
				Assert.Equal(cash, ResourcesManager.Cash);
			}
			// With 0 cash, trying to continue opens the need-cash panel instead, and quitting it
			// returns to the continue offer.
			Shots(play, 3, "shoot None miss");
			play.Run("call ContinueButtonScript.Click true");
			string need = play.Show();
			Assert.Contains("panel Canvas/needCashPanel", need);
			Assert.DoesNotContain("continuePanel", need);
			Assert.Equal(0, ResourcesManager.Cash);
			play.Run("call ExitNeedCashPanel.Quit");
			string again = play.Show();
			Assert.Contains("panel Canvas/continuePanel", again);
			Assert.DoesNotContain("needCashPanel", again);
		}
	}

	[Fact]
	public void TournamentWinCountsLossResetsAndCostsEnergyDrawLeaves()
	{
		using (Play play = Level(5, Unlock(4)))
		{
			// Four goals end in a draw, which leaves the win count at 0 and costs no energy to go
			// on (it stays at 9).
			Match(play, 4);
			Assert.Contains("WinLoseText: Draw", play.Show());
			Assert.Equal(0, P.TournamentWinCount[0]);
			play.Run("call LevelsController.NextLevel", "wait 1");
			Assert.Equal(9, ResourcesManager.Energy);
			Match(play, 5);
			Assert.Contains("WinLoseText: You win", play.Show());
			Assert.Equal(1, P.TournamentWinCount[0]);
			play.Run("call LevelsController.NextLevel", "wait 1");
			// A loss resets the win count; going on after the loss reloads level 5 and costs one
			// energy, 9 to 8.
			Match(play, 0);
			Assert.Contains("WinLoseText: You lose", play.Show());
			Assert.Equal(0, P.TournamentWinCount[0]);
			Assert.Equal(9, ResourcesManager.Energy);
			play.Run("call LevelsController.NextLevel", "wait 1");
			Assert.Contains("scene Level5", play.Show());
			Assert.Equal(8, ResourcesManager.Energy);
		}
	}

	[Fact]
	public void StartUpFailuresShowTheirPanelsAndRecover()
	{
		// The real ads URL is kept so that both the recovery step and the finally block can
		// restore it.
		string url = Scenes.AdsInfoUrl;
		// A unique path in the temp folder that does not exist yet, so the ads download fails.
		string missing = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N") + ".json");
		try
		{
			Scenes.AdsInfoUrl = missing;
			using (Play play = new Play("call IdentityServicesPickerPanel.OnGuestClick", "wait 0.1"))
			{
				Assert.Contains("text Canvas/MessagePanel(Clone)/messageText: Unable to download ads data.", play.Show());
				Scenes.AdsInfoUrl = url;
				// Copying the ads data to the missing path, after the URL has been restored, lets
				// the OK retry succeed.
				File.Copy(Path.Combine(AppContext.BaseDirectory, "AdsServer", "getAppData.json"), missing);
				play.Run("call MessagePanel.OKButtonClick", "wait 0.1");
				Assert.Contains("scene InitialScene", play.Show());
			}

			using (Play play = new Play())
			{
				// The environment variable is set to "0" so the authenticated sign-in fails;
				// choosing the local option then continues as a guest.
				Environment.SetEnvironmentVariable("GAMECENTER_SIGNED_IN", "0");
				play.Run("call IdentityServicesPickerPanel.OnAuthenticatedClick", "wait 0.1");
				string dialog = play.Show();
				Assert.Contains("ConnectButton/Text: Play Local", dialog);
				Assert.Contains("CancelButton/Text: Retry", dialog);
				play.Run("call DialogMessagePanel.OKButtonClick", "wait 0.1");
				Assert.Contains("scene InitialScene", play.Show());
				Assert.True(IdentityServicesManager.Instance.IsGuest);
			}
			Environment.SetEnvironmentVariable("GAMECENTER_SIGNED_IN", null);

			using (Play play = new Play())
			{
				// A save string that is not JSON stops the start-up with an error message.
				// Deleting the key lets the OK retry start with fresh data.
				PlayerPrefs.SetString("PlayerData", "not json");
				play.Run("call IdentityServicesPickerPanel.OnGuestClick", "wait 0.1");
				string failed = play.Show();
				Assert.Contains("messageText: Unable to load saved game.", failed);
				Assert.DoesNotContain("scene InitialScene", failed);
				PlayerPrefs.DeleteKey("PlayerData");
				play.Run("call MessagePanel.OKButtonClick", "wait 0.1");
				Assert.Contains("scene InitialScene", play.Show());
			}
		}
		finally
		{
			// Restores the URL and the sign-in variable and deletes the temp file, even when an
			// assert fails.
			Scenes.AdsInfoUrl = url;
			Environment.SetEnvironmentVariable("GAMECENTER_SIGNED_IN", null);
			File.Delete(missing);
		}
	}
}
