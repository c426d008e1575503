/*
 * Plays jobs 9 to 17 as typed command sessions covering 1vs1, the tutorial, the shops, upgrades,
 * teams, missions, the roulette, stats and options. Each test starts with Play.ToMenu plus its
 * setup lines, then mixes Run commands with checks on the Show snapshot, the Output log,
 * PlayerPrefs and the live singletons. Two helpers return command arrays instead of running them:
 * one repeats a sequence and one enters a level, so either can be passed straight to ToMenu or
 * Run.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 9 to 17 of JOBS.md, each played through the start with typed commands.
/// </summary>
public class MenuJobsTests
{
	/// <summary>
	/// Repeats the whole sequence n times in order; for example Times(2, "a", "b") gives a, b, a,
	/// b.
	/// </summary>
	static string[] Times(int n, params string[] lines)
	{
		return Enumerable.Range(0, n).SelectMany(i => lines).ToArray();
	}

	static string[] Level(int n)
	{
		return new[] { "call MainMenuController.ChooseLevel " + n, "call MainMenuController.PlayButton", "wait 1" };
	}

	[Fact]
	public void OneVsOneEndsInAResultFromBothSidesGoalsAndGoesBackToSelection()
	{
		using (Play play = Play.ToMenu("call MainMenuController.BackToMainMenu", "call selectionMenuGUIController.Go1vs1Mode", "wait 1"))
		{
			// The expected rival is the team in the second slot of the first tournament map's
			// first round.
			string rival = LevelLibrary.instance.FindNameSign(LevelLibrary.instance.TournamentMapList[0].firstRound[1]);
			Assert.Contains("text Canvas/rivalSign: " + rival, play.Show());
			play.Run(Times(5, "shoot Left goal", "wait 9"));
			string shown = play.Show();
			// Rival goals are random, so they are counted from the snapshot; the player scores in
			// all five rounds.
			int rivalGoals = Regex.Matches(shown, "RivalShots/Shot\\d: goalSprite").Count;
			Assert.Contains("text Canvas/ResultsPanel/playerGoalCountText: 5", shown);
			Assert.Contains("text Canvas/ResultsPanel/opponentGoalCountText: " + rivalGoals, shown);
			// Five player goals win unless the rival also scored five, which is a draw.
			Assert.Contains("WinLoseText: " + (rivalGoals < 5 ? "You win" : "Draw"), shown);
			// A 1vs1 result adds to no tournament's win count.
			Assert.All(PlayerController.playerController.TournamentWinCount, wins => Assert.Equal(0, wins));
			play.Run("call LevelsController.GotoMainMenu");
			Assert.Contains("scene SelectionMenuScene", play.Show());
		}
	}

	[Fact]
	public void TutorialAdvancesOnScoreGoalsThroughEveryModeAndExitsToTheMenu()
	{
		string phase = "text Canvas/tutorialPanel/tutorialDescripcionText: ";
		string exit = "call TutorialController.ExitTutorialPanel", goal = "shoot Normal goal", turn = "wait 1.5";
		using (Play play = Play.ToMenu(Level(0)))
		{
			Assert.Contains(phase + "Welcome! Swipe the ball into the goal.", play.Show());
			// Some tutorial phases need two exit calls to close their panels before a goal
			// advances to the next phase.
			play.Run(exit, exit, goal, turn);
			Assert.Contains(phase + "Upgrades make your shots better.", play.Show());
			play.Run(exit, exit, goal, turn);
			Assert.Contains(phase + "Shoot over the wall.", play.Show());
			// The wall phase turns on the wall kick.
			Assert.True(LevelsController.levelController.wallKick.isOn);
			play.Run(exit, goal, turn);
			Assert.Contains(phase + "Break the boxes.", play.Show());
			play.Run(exit, "hit Box1", "hit Box2", "shoot None miss", turn);
			Assert.Contains(phase + "Hit the targets.", play.Show());
			play.Run(exit);
			// All seven targets are hit in one run before the missed shot ends the phase.
			play.Run(Enumerable.Range(0, 7).Select(i => "hit Target" + i).ToArray());
			play.Run("shoot None miss", turn);
			Assert.Contains(phase + "Hit the posts.", play.Show());
			play.Run(exit, "hit LeftPost", "shoot None miss", turn);
			Assert.Contains(phase + "In 1vs1 you shoot and then keep goal.", play.Show());
			// The tutorial is left after three exits, and it cost no energy.
			play.Run(exit, exit, exit);
			Assert.Contains("scene MenuScene", play.Show());
			Assert.Equal(10, ResourcesManager.Energy);
		}
	}

	[Fact]
	public void ShopTabsSwitchAndPowerUpsCostThousandCoins()
	{
		using (Play play = Play.ToMenu("call MainMenuController.ShowCoinsShop", "call ShopController.PowerUpShop"))
		{
			string shown = play.Show();
			// Carriage returns are removed and the newline is required, so the match is the
			// panel's own line and not a child path.
			Assert.Contains("panel Canvas/ShopPanel/powerUpShopPanel\n", shown.Replace("\r", ""));
			Assert.DoesNotContain("panel Canvas/ShopPanel/coinsShopPanel", shown);
			Assert.Contains("image Canvas/ShopPanel/powerUpShopButton: MainSelectedButtonSprite", shown);
			// The super shot takes all 1000 starting coins, so the big shot that follows cannot be
			// bought.
			play.Run("call IAPManager.PurchaseProduct virtual_supershot", "call IAPManager.PurchaseProduct virtual_bigshot");
			Assert.Equal(0, ResourcesManager.Coins);
			Assert.Equal(1, PlayerController.playerController.specialShoots);
			Assert.Equal(0, PlayerController.playerController.specialBigShoots);
		}
	}

	[Fact]
	public void MoreShotsUpgradeCostsFiveHundredCashAndAddsOneShotOnce()
	{
		using (Play play = Play.ToMenu("call MainMenuController.ShowUpgrade"))
		{
			// 15 gifts of 100 cash plus the 10 already held gives 1510.
			play.Run(Times(15, "call Cheats.Give100Cash"));
			// Ending at 510 means 1000 was spent over the three calls; the repeated more-shots
			// call still adds only one shot, taking every level from 5 to 6.
			play.Run("call UpgradesController.upgradeMoreShoots", "call UpgradesController.upgradeMoreShoots", "call UpgradesController.upgradePotency", "wait 0.1");
			Assert.Contains("text Canvas/UpgradePanel/Upgrades/moreShootsButtons/Text: Bought", play.Show());
			Assert.Equal(510, ResourcesManager.Cash);
			Assert.True(UpgradeManager.upgradeManager.upgradeMoreShoots);
			Assert.All(PlayerController.playerController.LevelShoots, shots => Assert.Equal(6, shots));
			play.Run(Level(1));
			Assert.Contains("text Canvas/shootsText: 6", play.Show());
		}
	}

	[Fact]
	public void BoughtTeamIsSelectedFirstInEveryBracketAndWearsItsKitInTheNextRunToo()
	{
		using (Play play = Play.ToMenu("call MainMenuController.ShowEquipment", "call Cheats.Give1000Coins", "call Cheats.Give1000Coins", "call grid/TeamButton(Clone)[2]/Button.OnPointerClick"))
		{
			// Placing another team in slot 0 first lets the test check that the selection moves it
			// aside instead of creating a duplicate.
			LevelLibrary.instance.TournamentMapList[1].firstRound[0] = TeamNames.Yellow;
			// The first call buys the team, spending the 1000 starting coins plus the 2000 given;
			// the second call selects it.
			play.Run("call TeamController.SelectOrPurchaseTeam", "wait 0.1");
			Assert.Contains("grid/TeamButton(Clone): ArsenalShield", play.Show());
			Assert.Equal(0, ResourcesManager.Coins);
			Assert.Contains(TeamNames.Arsenal, PlayerController.playerController.teamsPurchased);
			play.Run("call TeamController.SelectOrPurchaseTeam", "wait 0.1");
			Assert.Contains("text Canvas/EquipmentPanel/Teams/textSelectTeam: Selected", play.Show());
			Assert.Equal(TeamNames.Arsenal, PlayerController.playerController.teamPlayer);
			// The selected team heads the first round, the semi-finals and the final of every map,
			// and no first round lists a team twice.
			foreach (TournamentMap map in LevelLibrary.instance.TournamentMapList)
			{
				Assert.Equal(TeamNames.Arsenal, map.firstRound[0]);
				Assert.Equal(TeamNames.Arsenal, map.semiFinalists[0]);
				Assert.Equal(TeamNames.Arsenal, map.finalists[0]);
				Assert.Equal(map.firstRound.Count, map.firstRound.Distinct().Count());
			}
			Assert.Equal(TeamNames.Yellow, LevelLibrary.instance.TournamentMapList[1].firstRound[1]);
			Assert.Equal("ArsenalKit", LevelLibrary.instance.playerMat.mainTexture.name);
			// After a restart and guest sign-in, the saved choice is applied again to the brackets
			// and the kit.
			Play.Restart();
			play.Run("call IdentityServicesPickerPanel.OnGuestClick", "wait 0.1");
			Assert.All(LevelLibrary.instance.TournamentMapList, map => Assert.Equal(TeamNames.Arsenal, map.firstRound[0]));
			Assert.Equal("ArsenalKit", LevelLibrary.instance.playerMat.mainTexture.name);
		}
	}

	[Fact]
	public void MissionsShowProgressFromStatsAndPayTheCornerGoalOnce()
	{
		using (Play play = Play.ToMenu(Level(1)))
		{
			// A corner goal progresses a mission and makes the missions button start its highlight
			// animation.
			play.Run("shoot CornerLeft goal", "wait 1.5", "call LevelsController.GotoMainMenu", "wait 0.1");
			Animation highlight = MainMenuController.mainMenuController.MissionsButton.GetComponent<Animation>();
			Assert.Equal("ButtonHighlight", highlight.playing);
			play.Run("call MainMenuController.ShowMissions");
			string shown = play.Show();
			Assert.Contains("Grid/MissionPanel(Clone)/quantityText: 1/10", shown);
			Assert.Contains("Grid/MissionPanel(Clone)/singularDescriptionText: Score in a corner", shown);
			// Claiming mission 0 pays 10 cash and claiming mission 6 pays 5 more; closing the
			// missions screen then stops the highlight.
			play.Run("call Grid/MissionPanel(Clone)[0]/MissionPanelScript.ReclaimMissionReward");
			Assert.Equal(10, ResourcesManager.Cash);
			play.Run("call Grid/MissionPanel(Clone)[6]/MissionPanelScript.ReclaimMissionReward", "call MainMenuController.ExitMissions");
			Assert.Equal(15, ResourcesManager.Cash);
			Assert.True(MissionsController.instance.missionList[6].reclaimed);
			Assert.Null(highlight.playing);
		}
	}

	[Fact]
	public void RouletteSpinUsesOneSpinAndPaysItsPrizeAndExtraSpinsCostCashOrAVideo()
	{
		// Four roulette spins are granted before the menu opens.
		using (Play play = Play.ToMenu(Times(4, "call Cheats.GiveRouletteCount")))
		{
			play.Run("call MainMenuController.ShowMissions", "call MainMenuController.ShowRoulette");
			// Opening the roulette resets the missions button to its normal sprite.
			Assert.Contains("image Canvas/MissionsButton: MainButtonSprite", play.Show());
			int paid = 0;
			for (int spin = 1; spin <= 4; spin++)
			{
				int cash = ResourcesManager.Cash;
				play.Run("call RouletteController.Spin", "wait 4");
				// The prize is read from the last "Prize:" line in Output; prize 1 pays 2 cash,
				// prize 3 pays 4 and other prizes pay no cash.
				int prize = int.Parse(Regex.Matches(play.Output, "Prize: (\\d+)").Last().Groups[1].Value);
				Assert.Equal(cash + (prize == 1 ? 2 : prize == 3 ? 4 : 0), ResourcesManager.Cash);
				Assert.Equal(4 - spin, PlayerController.playerController.rouletteCount);
				paid += ResourcesManager.Cash - cash;
			}
			// Over the four spins at least one cash prize is expected.
			Assert.True(paid > 0);
			// With no spins left, the spin button is locked.
			play.Run("call RouletteController.Spin");
			Assert.Contains("Cannot click Canvas/RoulettePanel/SpinButtonLocked", play.Output);
			int before = ResourcesManager.Cash;
			// Buying a spin costs 2 cash and a video adds another, so the counter shows x2.
			play.Run("call MainMenuController.GetMoreSpinCountWithCash", "call MainMenuController.GetMoreSpinCountWithVideo");
			Assert.Equal(before - 2, ResourcesManager.Cash);
			Assert.Contains("text Canvas/RoulettePanel/rouletteInsideText: x2", play.Show());
		}
	}

	[Fact]
	public void StatsCountPlayAndTrophiesShowAWonTournament()
	{
		using (Play play = Play.ToMenu(Level(1)))
		{
			// Two shots with one goal are played in level 1 before the tournament.
			play.Run("shoot CornerLeft goal", "wait 1.5", "shoot None miss", "wait 1.5", "call LevelsController.GotoMainMenu", "wait 0.1");
			play.Run("call Cheats.ShowOrHide");
			play.Run(Times(4, "call Cheats.UnlockNextLevel"));
			play.Run(Level(5));
			// The cheat wins each tournament match; NextLevel after a win costs no energy, so only
			// level 1 and level 5 were paid for (2 energy).
			play.Run(Times(2, "call LevelsController.CheatChampionship", "call LevelsController.NextLevel", "wait 1"));
			play.Run("call LevelsController.CheatChampionship", "call LevelsController.GotoMainMenu", "wait 0.1");
			play.Run("call MainMenuController.ShowStats", "call MainMenuController.ShowTrophies", "wait 0.1");
			string shown = play.Show();
			Assert.Contains("text Canvas/StatsPanel/Stats/shootsText: 2", shown);
			Assert.Contains("text Canvas/StatsPanel/Stats/goalsText: 1", shown);
			Assert.Contains("text Canvas/StatsPanel/Stats/energyUsedText: 2", shown);
			Assert.Contains("text Canvas/StatsPanel/Stats/trophiesText: 1", shown);
			Assert.Contains("text Canvas/completeCountText:  11.11%", shown);
			Assert.Contains("image Canvas/TrophiesPanel/TrophyPart0: TrophyPart0", shown);
			// One won tournament shows only the first trophy part.
			Assert.DoesNotContain("TrophyPart1:", shown);
		}
	}

	[Fact]
	public void OptionsMuteAndSaveAndSpanishRelabelsEveryScreen()
	{
		try
		{
			using (Play play = Play.ToMenu("call MainMenuController.ShowOptions"))
			{
				// Muting music and effects is saved at once in the PlayerData JSON.
				play.Run("call SoundTooglePanel.MusicToggleChange false", "call SoundTooglePanel.SoundFXToggleChange false");
				Assert.True(MusicSoundManager.instance.MuteMusic);
				Assert.True(MusicSoundManager.instance.MuteFXSound);
				Assert.Contains("\"muteMusic\":true", PlayerPrefs.GetString("PlayerData"));
				// The language choice is saved too, and it relabels both the missions screen and
				// the selection menu.
				play.Run("call LocalizationUpdateComponentTextMenuPrincipal.setlanguageSpanish", "wait 0.1");
				Assert.Equal("ES", LocalizationText.GetLanguage());
				Assert.Contains("\"language\":\"ES\"", PlayerPrefs.GetString("PlayerData"));
				Assert.Contains("text Labels/missionTitleText: Misiones", play.Show());
				play.Run("call MainMenuController.BackToMainMenu");
				Assert.Contains("text Canvas/privacyTermsText: Privacidad", play.Show());
			}
		}
		finally
		{
			// Resets the shared language so later tests see English.
			LocalizationText.SetLanguage("EN");
		}
	}
}
