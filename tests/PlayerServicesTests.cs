/*
 * Drives the game through Play sessions of typed commands and checks the printed output and static
 * game state for sign-in, saving and loading, energy recharge, ad choice and cooldowns, cheats,
 * the rate-me panel, links and scene behaviours. Each fact builds its own Play, which gives it a
 * fresh save folder. Play.Restart reopens the game on that same folder, which is how these tests
 * check what a save carries into the next run. The static arrays and Times build command lists.
 * After cuts out the output of just the commands it runs. CloseFor edits the stored PlayerData so
 * the next load sees time that passed while the game was closed.
 */
using System;
using System.IO;
using System.Globalization;
using System.Linq;
using FenbeTec;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 18 to 26 (achievements, saved game, energy recharge, rewarded videos, ads test scene,
/// cheats, rate me, links, scene behaviours) and the rules under them: AdsManager priorities,
/// cooldowns and ads-free; PlayerDataManager round trip and result codes; RechargeTimeManager.
/// </summary>
public class PlayerServicesTests
{
	/// <summary>
	/// Guest sign-in, then a 0.1-second wait before the next command runs.
	/// </summary>
	static readonly string[] Guest = { "call IdentityServicesPickerPanel.OnGuestClick", "wait 0.1" };
	/// <summary>
	/// Authenticated sign-in with a 12-second wait; signing in again after a Restart uses its own
	/// shorter wait.
	/// </summary>
	static readonly string[] GameCenter = { "call IdentityServicesPickerPanel.OnAuthenticatedClick", "wait 12" };
	/// <summary>
	/// The steps of Play.ToMenu without the sign-in, for use after Guest or GameCenter, including
	/// after a Restart.
	/// </summary>
	static readonly string[] ToMenu = { "call PlayerController.InitialPlayButton", "call selectionMenuGUIController.GoHistoryMode", "call Cheats.ShowOrHide" };

	/// <summary>
	/// Repeats the whole sequence count times in order: Times(2, "a", "b") gives a, b, a, b, and a
	/// count of zero gives an empty array.
	/// </summary>
	static string[] Times(int count, params string[] lines)
	{
		return Enumerable.Range(0, count).SelectMany(i => lines).ToArray();
	}

	/// <summary>
	/// Notes Output's length before running and returns only the text from there on, which works
	/// because the session's output only grows.
	/// </summary>
	static string After(Play play, params string[] lines)
	{
		int start = play.Output.Length;
		play.Run(lines);
		return play.Output.Substring(start);
	}

	/// <summary>
	/// Moves the saved game's last check back, as if the game had been closed that long.
	/// </summary>
	static void CloseFor(double seconds)
	{
		// Reads the saved PlayerData from PlayerPrefs, so a SaveGame must have run first; lowering
		// lastTimeChecked by the given seconds makes the next load count those seconds as closed
		// time.
		PlayerData data = JsonUtility.FromJson<PlayerData>(PlayerPrefs.GetString("PlayerData"));
		data.lastTimeChecked -= seconds;
		PlayerPrefs.SetString("PlayerData", JsonUtility.ToJson(data));
	}

	/// <summary>
	/// Keeps the list's order, so the assertions check priority order and not just which platforms
	/// are present.
	/// </summary>
	static string[] Names<T>(System.Collections.Generic.List<T> supports) where T : Component
	{
		return supports.Select(s => s.GetComponent<BaseAdsPlatform>().PlatformName).ToArray();
	}

	// ------------------------------------------------------------------ jobs

	[Fact]
	public void Job18_GoalsReachGameCenterAchievementsAndTheListOpens()
	{
		// Signs in through the authenticated path, so achievement reports print as GameCenter
		// lines.
		using (Play play = new Play(GameCenter))
		{
			// One goal in level 1 completes the first-goal achievement and gives the ten-goals one
			// 1 of 10, printed as 10%.
			string goal = After(play, "call PlayerController.InitialPlayButton", "call selectionMenuGUIController.GoHistoryMode", "call MainMenuController.ChooseLevel 1", "call MainMenuController.PlayButton", "wait 1", "shoot Normal goal", "wait 1.5");
			Assert.Contains("GameCenter achievement ACHIEVEMENT_ID_FIRST_GOAL 100%", goal);
			Assert.Contains("GameCenter achievement ACHIEVEMENT_ID_TEN_GOALS 10%", goal);
			Assert.Equal(100f, GameCenterManager.GetAchievementProgress("ACHIEVEMENT_ID_FIRST_GOAL"));
			// The achievements list, opened from the main menu, shows the progress already
			// reported.
			string list = After(play, "call LevelsController.GotoMainMenu", "call MainMenuController.BackToMainMenu", "call GoToAchievementsUI.OpenAchievementsGUI");
			Assert.Contains("GameCenter achievement ACHIEVEMENT_ID_FIRST_GOAL 100%", list);
		}
	}

	[Fact]
	public void Job19_GameCenterSaveIsAFileTheNextRunLoads()
	{
		using (Play play = new Play(GameCenter))
		{
			play.Run(ToMenu);
			play.Run("call Cheats.UnlockNextLevel", "call Cheats.Give10OfEachPowerUp", "call Cheats.SaveGame");
			// The save lands in a GameCenter subfolder of persistentDataPath, the temp folder Play
			// set for this run.
			Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "GameCenter", "PlayerData")));
			// Restart keeps the folder, so signing in again loads the file: levelCount goes from 1
			// to 2 and there are 10 big shoots.
			Play.Restart();
			play.Run("call IdentityServicesPickerPanel.OnAuthenticatedClick", "wait 1");
			Assert.Contains("scene InitialScene", play.Show());
			Assert.Equal(2, PlayerController.playerController.levelCount);
			Assert.Equal(10, PlayerController.playerController.specialBigShoots);
		}
	}

	[Fact]
	public void Job20_EnergyComesBackAfterFiveMinutesShownAsPlusOneAndClosedTimeAsPlusN()
	{
		// One energy is spent, 10 to 9. Waiting 310 seconds passes the 300-second recharge, so one
		// comes back, shown as +1.
		using (Play play = Play.ToMenu("call Cheats.Consume1Energy", "wait 310"))
		{
			string shown = play.Show();
			Assert.Contains("text Canvas/energyAnim/Text: +1", shown);
			Assert.Contains("Energy 10/10", shown);
			// Four more spent: 10 to 6.
			play.Run(Times(4, "call Cheats.Consume1Energy"));
			play.Run("call Cheats.SaveGame");
			// 650 closed seconds hold two full 300-second periods with 50 left over, so the reload
			// shows +2 and 6 + 2 = 8.
			CloseFor(650);
			Play.Restart();
			play.Run(Guest);
			play.Run(ToMenu);
			shown = play.Show();
			Assert.Contains("text Canvas/energyAnim/Text: +2", shown);
			Assert.Contains("Energy 8/10", shown);
		}
	}

	[Fact]
	public void Job21_RewardedVideosGiveCashAndEnergyAndClosePanels()
	{
		// Nine spent leave 1 of 10. Starting level 1 uses that last one, so energy reads 0 later
		// on.
		using (Play play = Play.ToMenu(Times(9, "call Cheats.Consume1Energy")))
		{
			play.Run("call Cheats.ResetTo0Cash", "call MainMenuController.ChooseLevel 1", "call MainMenuController.PlayButton", "wait 1");
			// Five misses end the attempt with no cash, so the continue steps finish with the
			// need-cash panel open.
			play.Run(Times(5, "shoot None miss", "wait 1.5"));
			play.Run("call ContinueButtonScript.Click true", "call ExitNeedCashPanel.Quit", "call ContinueButtonScript.Click true");
			Assert.Contains("panel Canvas/needCashPanel", play.Show());
			// The cash video closes the need-cash panel, returns to the continue panel and raises
			// cash from 0 to 70.
			play.Run("call RewardVideoCash.ShowVideo");
			string cash = play.Show();
			Assert.Contains("panel Canvas/continuePanel", cash);
			Assert.DoesNotContain("needCashPanel", cash);
			Assert.Contains("Energy 0/10 Coins 1000 Cash 70", cash);
			// Declining and retrying with 0 energy opens the no-energy panel. The energy video
			// closes it and gives 1 energy.
			play.Run("call ContinueButtonScript.Click false", "call LevelsController.RetryLevel");
			Assert.Contains("panel Canvas/DontHaveEnergyPanel", play.Show());
			play.Run("call rewardVideoEnergy.ShowVideo");
			string energy = play.Show();
			Assert.DoesNotContain("DontHaveEnergyPanel", energy);
			Assert.Contains("Energy 1/10", energy);
		}
	}

	[Fact]
	public void Job22_AdsTestSceneButtonsLedsAndAdsFree()
	{
		using (Play play = new Play(Guest))
		{
			// Opens the ads test scene and initializes it. The 61-second wait lets the platforms
			// get ready before the buttons are read.
			play.Run("call PlayerController.InitialPubliButton", "call AdsManagerTest.OnInitializeClick", "wait 61");
			// Takes each button's label as the text after the first ": " on its shown line.
			string[] texts = play.Show().Split('\n').Where(l => l.Contains("Button(Clone)/Text: Show")).Select(l => l.Substring(l.IndexOf(": ") + 2).Trim()).ToArray();
			Assert.Equal(new[] { "Show Video - UnityAds", "Show Video - AdColony", "Show Video - Foo" }, texts.Where(t => t.StartsWith("Show Video")));
			// Substring(20) drops the 20-character "Show Interstitial - " prefix, leaving the
			// platform names in button order.
			Assert.Equal(new[] { "Admob", "PriledexNative", "Foo", "StartApp", "MobFox", "Facebook" }, texts.Where(t => t.StartsWith("Show Interstitial")).Select(t => t.Substring(20)));
			Assert.Equal(6, texts.Count(t => t.StartsWith("Show Banner")));
			Assert.Equal(3, texts.Count(t => t.StartsWith("Show Rewarded Video")));
			// The second interstitial button opens a native interstitial, and its close button
			// must destroy it.
			play.Run("call InterstitialsButtonPanel/Button(Clone)[1]/Button.OnPointerClick", "call NativeInterstitial(Clone)/closeButton/Button.OnPointerClick");
			Assert.Null(UnityEngine.Object.FindObjectOfType<NativeInterstitial>());
			// The other four interstitial buttons each report completion themselves.
			foreach (int i in new[] { 0, 3, 4, 5 }) Assert.Contains("Ad completed", After(play, "call InterstitialsButtonPanel/Button(Clone)[" + i + "]/Button.OnPointerClick"));
			// The three banner clicks must print their banners in click order. Clicking 11 and
			// then 10 prints the last banner again with its id.
			string banners = After(play, "call BannersButtonPanel/Button(Clone)[6]/Button.OnPointerClick", "call BannersButtonPanel/Button(Clone)[8]/Button.OnPointerClick", "call BannersButtonPanel/Button(Clone)[10]/Button.OnPointerClick");
			Assert.Matches("StartApp banner(.|\\n)*MobFox banner(.|\\n)*Facebook banner", banners);
			Assert.Contains("Facebook banner facebook-banner-1", After(play, "call BannersButtonPanel/Button(Clone)[11]/Button.OnPointerClick", "call BannersButtonPanel/Button(Clone)[10]/Button.OnPointerClick"));
			AdsManagerTest test = UnityEngine.Object.FindObjectOfType<AdsManagerTest>();
			// With ads-free off, all three LEDs are unlit. Ads-free lights the video and
			// interstitial LEDs but not the rewarded one, since rewarded videos stay available
			// under ads-free.
			Assert.False(test.showVideoLed.enabled || test.showInterstitialLed.enabled || test.showRewardedVideoLed.enabled);
			play.Run("call AdsManagerTest.OnEnableAdsFreeClick");
			Assert.True(test.showVideoLed.enabled && test.showInterstitialLed.enabled);
			Assert.False(test.showRewardedVideoLed.enabled);
			play.Run("call AdsManagerTest.OnDisableAdsFreeClick");
			Assert.False(test.showVideoLed.enabled || test.showInterstitialLed.enabled);
		}
	}

	[Fact]
	public void Job23_CheatsDoWhatTheirNamesSay()
	{
		// Cash goes 0 + 100 = 100 and coins 1000 + 1000 = 2000. Energy, after two spent and three
		// given, reads 10/10, so giving energy stops at the maximum here.
		using (Play play = Play.ToMenu("call Cheats.ResetTo0Cash", "call Cheats.Give100Cash", "call Cheats.Give1000Coins",
			"call Cheats.Consume1Energy", "call Cheats.Consume1Energy", "call Cheats.Give3Energy", "call Cheats.UnlockNextLevel", "call Cheats.GiveRouletteCount",
			"call Cheats.Give10OfEachPowerUp", "call Cheats.EnableAds false"))
		{
			string shown = play.Show();
			Assert.Contains("Energy 10/10 Coins 2000 Cash 100", shown);
			Assert.NotNull(GameObject.Find("DeleteGameFile"));
			PlayerController player = PlayerController.playerController;
			// Level 2 after unlocking, one roulette spin, and 10 of each of the three power-ups.
			Assert.Equal(new[] { 2, 1, 10, 10, 10 }, new[] { player.levelCount, player.rouletteCount, player.specialShoots, player.specialSmallShoots, player.specialBigShoots });
			// EnableAds false turns ads-free on; EnableAds true turns it off again.
			Assert.True(AdsManager.Instance.IsAdsFreeEnabled);
			play.Run("call Cheats.EnableAds true", "call Cheats.QuitGame");
			Assert.False(AdsManager.Instance.IsAdsFreeEnabled);
			Assert.True(Engine.quit);
			// Engine.quit is static, so it is cleared by hand so that later tests start with it
			// unset.
			Engine.quit = false;
		}
	}

	[Fact]
	public void Job24_RateMeShowsOnceAfterTheDelayUnlessRated()
	{
		using (Play rated = new Play(Guest))
		{
			// With RATE_ME set to 1, the panel stays hidden even after the 61-second delay.
			PlayerPrefs.SetInt("RATE_ME", 1);
			rated.Run("call PlayerController.InitialPlayButton", "wait 61", "call selectionMenuGUIController.GoHistoryMode");
			Assert.DoesNotContain("RateMePanel", rated.Show());
		}
		// Restart clears ratedShow, so each run starts over. Here the panel is absent on first
		// arrival, appears after 61 seconds and a return to the levels, and does not appear on the
		// next return.
		using (Play play = Play.ToMenu())
		{
			Assert.DoesNotContain("RateMePanel", play.Show());
			play.Run("call MainMenuController.BackToMainMenu", "wait 61", "call selectionMenuGUIController.GoHistoryMode");
			Assert.Contains("text RateMePanel(Clone)/Text: Rate us!", play.Show());
			play.Run("call MainMenuController.BackToMainMenu", "call selectionMenuGUIController.GoHistoryMode");
			Assert.DoesNotContain("RateMePanel", play.Show());
		}
	}

	[Fact]
	public void Job25_LinksAreOpened()
	{
		using (Play play = new Play(Guest))
		{
			// Setting a link and then the privacy-terms button each print an OpenURL line with
			// their address.
			string opened = After(play, "call PlayerController.InitialPlayButton", "call PublicityController.SetUrlorLink https://store.example/app", "call selectionMenuGUIController.PrivacyTerms");
			Assert.Contains("OpenURL https://store.example/app", opened);
			Assert.Contains("OpenURL http://www.gamestudio.example/aviso-legal-y-condiciones-de-privacidad/", opened);
		}
	}

	[Fact]
	public void Job26_MenuBehaviours()
	{
		// With no lines, the run stays at the sign-in picker, whose authenticated button shows its
		// icon.
		using (Play play = new Play())
		{
			Assert.Contains("image Canvas/IdentityServicesPickerPanel/authenticatedButton/Icon: playGamesIcon", play.Show());
			play.Run(Guest);
			play.Run(ToMenu);
			Reporter reporter = GameObject.Find("Reporter").GetComponent<Reporter>();
			// Draw count taken now, to check at the end that the reporter kept drawing through the
			// scene changes.
			int draws = reporter.drawCount;
			string shown = play.Show();
			Assert.Contains("text Labels/AchievementsLabel: Achievements", shown);
			Assert.Contains("text Labels/TrophiesLabel: Trophies", shown);
			play.Run("call MainMenuController.ShowTrophies");
			Transform trophy = GameObject.Find("Trophy").transform;
			float y = trophy.eulerAngles.y;
			play.Run("wait 0.1");
			// The trophy turns +10 degrees about y in 0.1 s, i.e. 100 per second. The spinner
			// turns -50 about z in 0.1 s. Both are checked to 2 decimal places.
			Assert.Equal(y + 10f, trophy.eulerAngles.y, 2);
			play.Run("call PriledexUtils.ShowLoadingPanel true");
			Assert.Contains("text LoadingCanvas/LoadingPanel/Text: Loading", play.Show());
			Transform spinner = GameObject.Find("Spinner").transform;
			float z = spinner.eulerAngles.z;
			play.Run("wait 0.1");
			Assert.Equal(z - 50f, spinner.eulerAngles.z, 2);
			// Hitting the roulette pin must start the click sound.
			play.Run("call MainMenuController.ShowRoulette", "hit Pin");
			Assert.True(UnityEngine.Object.FindObjectOfType<RouletteSoundController>().rouletteClick.isPlaying);
			Assert.True(reporter && reporter.drawCount > draws + 10);
		}
	}

	[Fact]
	public void Job26_LevelBehaviours()
	{
		using (Play play = Play.ToMenu("call Cheats.Give10OfEachPowerUp", "call MainMenuController.ChooseLevel 1", "call MainMenuController.PlayButton", "wait 1"))
		{
			// The fire trail sits at the scene root, with no parent.
			Assert.Null(GameObject.Find("trailFire").transform.parent);
			Transform player = GameObject.Find("Player").transform;
			Quaternion start = player.rotation;
			// The player is turned away by hand. The special shoot must put its rotation back to
			// the start value and set the super-shoot particles playing and emitting.
			player.rotation = Quaternion.Euler(0, 90, 0);
			play.Run("call LevelsController.OnclickDiscountSpecialShoots");
			Assert.Equal(start, player.rotation);
			ParticleSystem particles = GameObject.Find("superShootParticles").GetComponentInChildren<ParticleSystem>();
			Assert.True(particles.isPlaying && particles.enableEmission);
		}
	}

	// ------------------------------------------------------------------ rules

	/// <summary>
	/// The phone build reads the server's iOS fields (the Android ones are set otherwise here) and
	/// parses its decimals the same in a comma-decimal locale; a support not marked for iOS is removed.
	/// </summary>
	[Fact]
	public void AdsManagerFollowsServerPrioritiesCooldownsAndAdsFree()
	{
		// The ads URL is swapped for a temp file holding an edited server answer, and the finally
		// block puts it back and deletes the file.
		string url = Scenes.AdsInfoUrl;
		string answer = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N") + ".json");
		JObject json = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "AdsServer", "getAppData.json")));
		// The iOS interstitial wait is the string "30.5", which must parse as 30.5 under a
		// comma-decimal culture. The Android waits of 1000 and the Android priorities of 10 minus
		// the iOS ones would change every assertion if the Android fields were read.
		json["wait_time_interstitial_ios"] = "30.5";
		json["wait_time_interstitial_android"] = json["wait_time_videos_android"] = "1000";
		foreach (JToken platform in json["adsplatforms"])
		{
			foreach (string type in new[] { "banner", "interstitial", "video" }) platform["android_" + type + "_priority"] = (10 - (int)platform["ios_" + type + "_priority"]).ToString();
		}
		Directory.CreateDirectory(Path.GetDirectoryName(answer));
		File.WriteAllText(answer, json.ToString());
		Scenes.AdsInfoUrl = answer;
		try
		{
			using (Play play = new Play())
			{
				// The German culture is in effect only while Guest runs.
				CultureInfo.CurrentCulture = new CultureInfo("de-DE");
				play.Run(Guest);
				CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
				AdsManager ads = AdsManager.Instance;
				Assert.Equal(new[] { "UnityAds", "AdColony", "Foo" }, Names(ads.VideoAdsSupports));
				Assert.Equal(new[] { "Admob", "PriledexNative", "Foo", "StartApp", "MobFox", "Facebook" }, Names(ads.InterstitialSupports));
				Assert.Equal(new[] { "PriledexNative", "Admob", "Foo", "StartApp", "MobFox", "Facebook" }, Names(ads.BannerSupports));

				// After 61 seconds a video and an interstitial are shown. At 29 seconds neither is
				// available. At 31, past the 30.5-second wait, the interstitial is back. The video
				// returns only between 59 and 61 seconds.
				play.Run("wait 61");
				ads.ShowAvailableVideoAd();
				ads.ShowAvailableInterstitial();
				play.Run("wait 29");
				Assert.False(ads.IsInterstitialAvailable() || ads.IsVideoAdAvailable());
				play.Run("wait 2");
				Assert.True(ads.IsInterstitialAvailable());
				Assert.False(ads.IsVideoAdAvailable());
				play.Run("wait 28");
				Assert.False(ads.IsVideoAdAvailable());
				play.Run("wait 2");
				Assert.True(ads.IsVideoAdAvailable());

				// The banner shows as a native banner. Ads-free removes it, blocks new banners,
				// interstitials and videos, and leaves rewarded videos available. Disabling
				// ads-free brings interstitials and videos back.
				ads.ShowAvailableBanner();
				Assert.NotNull(GameObject.Find("NativeBanner(Clone)"));
				ads.EnableAdsFree();
				Assert.Null(GameObject.Find("NativeBanner(Clone)"));
				ads.ShowAvailableBanner();
				Assert.Null(GameObject.Find("NativeBanner(Clone)"));
				Assert.False(ads.IsInterstitialAvailable() || ads.IsVideoAdAvailable());
				Assert.True(ads.IsRewardedVideoAdAvailable());
				ads.DisableAdsFree();
				Assert.True(ads.IsInterstitialAvailable() && ads.IsVideoAdAvailable());

				// The components are added while the object is inactive, so their setup runs on
				// SetActive(true). The one marked only for Android is removed; the one marked for
				// iOS stays.
				GameObject supports = new GameObject("Supports");
				supports.SetActive(false);
				supports.AddComponent<FooBannerSupport>().supportForAndroid = true;
				supports.AddComponent<FooInterstitialSupport>().supportForIOS = true;
				supports.SetActive(true);
				Assert.True(supports.GetComponent<FooBannerSupport>() == null);
				Assert.True(supports.GetComponent<FooInterstitialSupport>() != null);
			}
		}
		finally
		{
			Scenes.AdsInfoUrl = url;
			File.Delete(answer);
		}
	}

	[Fact]
	public void PlayerDataRoundTripResultCodesAndDelete()
	{
		using (Play play = new Play(Guest))
		{
			// Code starts at -1, so the assertion proves the callback set it. On a fresh folder
			// the answer is Empty.
			int code = -1;
			PlayerDataManager.Instance.LoadPlayerData(c => code = c);
			Assert.Equal(PlayerDataManager.ResultCodeEmpty, code);
			play.Run(ToMenu);
			// A save, a restart and a load bring back level 2 and one spin, and loading then
			// answers Ok.
			play.Run("call Cheats.UnlockNextLevel", "call Cheats.GiveRouletteCount", "call Cheats.SaveGame");
			Play.Restart();
			play.Run(Guest);
			Assert.Contains("scene InitialScene", play.Show());
			Assert.Equal(2, PlayerController.playerController.levelCount);
			Assert.Equal(1, PlayerController.playerController.rouletteCount);
			PlayerDataManager.Instance.LoadPlayerData(c => code = c);
			Assert.Equal(PlayerDataManager.ResultCodeOk, code);

			// Text that is not valid JSON makes the load answer Error.
			PlayerPrefs.SetString("PlayerData", "{not a saved game");
			PlayerDataManager.Instance.LoadPlayerData(c => code = c);
			Assert.Equal(PlayerDataManager.ResultCodeError, code);

			play.Run(ToMenu);
			// Deleting the save file returns everything to defaults: 10 energy, 1000 coins, 10
			// cash, level 1 and no spins, undoing the coins and energy changes just made.
			play.Run("call Cheats.Give1000Coins", "call Cheats.Consume1Energy", "call Cheats.DeleteGameFile");
			Assert.Contains("Energy 10/10 Coins 1000 Cash 10", play.Show());
			Assert.Equal(new[] { 1, 0 }, new[] { PlayerController.playerController.levelCount, PlayerController.playerController.rouletteCount });
		}
	}

	[Fact]
	public void ClosedTimeRechargeStopsAtMax()
	{
		// Four spent leave 6. 3000 closed seconds hold ten 300-second periods, but only 4 are
		// missing, so LoadGame shows +4 and 10/10 without a Restart.
		using (Play play = Play.ToMenu(Times(4, "call Cheats.Consume1Energy")))
		{
			play.Run("call Cheats.SaveGame");
			CloseFor(3000);
			play.Run("call Cheats.LoadGame");
			string shown = play.Show();
			Assert.Contains("text Canvas/energyAnim/Text: +4", shown);
			Assert.Contains("Energy 10/10", shown);
		}
	}
}
