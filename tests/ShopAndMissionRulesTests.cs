/*
 * Checks the shop and mission rules through Play sessions: mission progress caps and single
 * claims, store answers, free products tied to rewarded videos, max-energy packs opening by level,
 * and real-money items locked for guests. Store.AnswerPaid switches the store between declining
 * and paying. Each test that turns paying on turns it off in finally, so later tests see declines
 * again. Shown text has its carriage returns removed so the Block suffix matches.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// The rules jobs 11 and 14 rest on: mission caps and claim-once, the store's unpaid answer, the
/// rewarded free products, the max-energy packs and real-money buying for signed-in players only.
/// </summary>
public class ShopAndMissionRulesTests
{
	/// <summary>
	/// With its newline, the suffix matches an item's block panel line itself and not child lines
	/// such as BlockPanel/Lock.
	/// </summary>
	const string Block = "/BlockPanel\n";

	/// <summary>
	/// Signs in with Game Center (not as guest) and goes on to the menu of levels.
	/// </summary>
	static Play SignedInToMenu(params string[] lines)
	{
		// Unlike Play.ToMenu, this does not call Cheats.ShowOrHide.
		Play play = new Play("call IdentityServicesPickerPanel.OnAuthenticatedClick", "wait 0.1", "call PlayerController.InitialPlayButton", "call selectionMenuGUIController.GoHistoryMode");
		play.Run(lines);
		return play;
	}

	static string Show(Play play)
	{
		// Removing "\r" lets the "\n" in Block match whatever line ending the output uses.
		return play.Show().Replace("\r", "");
	}

	[Fact]
	public void MissionProgressIsCappedAtItsGoalAndItsRewardIsPaidOnce()
	{
		using (Play play = Play.ToMenu("call MainMenuController.ShowEquipment"))
		{
			// 5000 coins pay for the two team purchases that follow.
			play.Run(Enumerable.Repeat("call Cheats.Give1000Coins", 5).ToArray());
			play.Run("call grid/TeamButton(Clone)[2]/Button.OnPointerClick", "call TeamController.SelectOrPurchaseTeam");
			play.Run("call grid/TeamButton(Clone)[3]/Button.OnPointerClick", "call TeamController.SelectOrPurchaseTeam");
			// Three teams in all, including the starting one. The mission at index 4 counts bought
			// teams and stays at its goal of 2.
			Assert.Equal(3, PlayerController.playerController.teamsPurchased.Count);
			play.Run("call MainMenuController.ShowMissions");
			Mission teams = MissionsController.instance.missionList[4];
			Assert.Equal(2, teams.actualQuantity);
			Assert.True(teams.completed);
			Assert.Contains("quantityText: 2/2", Show(play));
			string claim = "call Grid/MissionPanel(Clone)[4]/MissionPanelScript.ReclaimMissionReward";
			// The reward is claimed twice, then the list is reopened and it is claimed again. Cash
			// of 20 and reclaimed set show the reward was paid once.
			play.Run(claim, claim, "call MainMenuController.ExitMissions", "call MainMenuController.ShowMissions", claim);
			Assert.Equal(20, ResourcesManager.Cash);
			Assert.Equal(2, teams.actualQuantity);
			Assert.True(teams.reclaimed);
		}
	}

	[Fact]
	public void StoreAnswersUnpaidUnlessTheTestMakesItPaid()
	{
		try
		{
			// The pack is clicked while the store declines, and HandleSuccessfulPurchase is called
			// directly as well. Coins still stay at 1000, and the product is not marked purchased.
			using (Play play = SignedInToMenu("call MainMenuController.ShowCoinsShop", "wait 0.1", "call coins_pack_1/Button.OnPointerClick", "call ResourcesManager.HandleSuccessfulPurchase coins_pack_1"))
			{
				Assert.Contains("Payment declined", play.Output);
				Assert.DoesNotContain("panel LoadingCanvas/LoadingPanel", Show(play));
				Assert.Equal(1000, ResourcesManager.Coins);
				Assert.False(SIS.DBManager.isPurchased("coins_pack_1"));
				// Once paid, each pack grants its amount: coins 1000 + 5000 = 6000, cash 10 + 1000
				// = 1010, energy 10 + 30 = 40. The loading panel ends hidden.
				Store.AnswerPaid(true);
				play.Run("call coins_pack_1/Button.OnPointerClick");
				play.Run("call IAPManager.PurchaseProduct cash_pack_1", "call IAPManager.PurchaseProduct energy_pack_1");
				Assert.DoesNotContain("panel LoadingCanvas/LoadingPanel", Show(play));
				Assert.Equal(6000, ResourcesManager.Coins);
				Assert.Equal(1010, ResourcesManager.Cash);
				Assert.Equal(40, ResourcesManager.Energy);
			}
		}
		finally
		{
			Store.AnswerPaid(false);
		}
	}

	[Fact]
	public void FreeProductsPayOnlyAfterTheirRewardedVideo()
	{
		// Before the start has initialized the ads no video can be shown: the purchase handlers the
		// shop sets up on opening answer a free product with a failed video.
		using (Play play = new Play("call ResourcesManager.InitPurchases", "call IAPManager.PurchaseProduct free_cash", "call IAPManager.PurchaseProduct free_energy", "call IAPManager.PurchaseProduct free_coins"))
		{
			// The free products print a message but grant nothing: values stay 10, 1000, 10.
			Assert.Contains("Free coins", play.Output);
			Assert.Contains("Energy 10/10 Coins 1000 Cash 10", Show(play));
			play.Run("call IdentityServicesPickerPanel.OnGuestClick", "wait 0.1", "call PlayerController.InitialPlayButton", "call selectionMenuGUIController.GoHistoryMode");
			// The spin video gives one roulette spin but no resources.
			play.Run("call MainMenuController.GetMoreSpinCountWithVideo");
			Assert.Equal(1, PlayerController.playerController.rouletteCount);
			Assert.Contains("Energy 10/10 Coins 1000 Cash 10", Show(play));
			// After the cash shop opens, each free product pays: energy 10 to 11, coins 1000 to
			// 1900, cash 10 to 80.
			play.Run("call MainMenuController.ShowCashShop", "call IAPManager.PurchaseProduct free_cash", "call IAPManager.PurchaseProduct free_energy", "call IAPManager.PurchaseProduct free_coins");
			Assert.Contains("Energy 11/10 Coins 1900 Cash 80", Show(play));
		}
	}

	[Fact]
	public void MaxEnergyPacksAreLockedOpenOrRemovedByLevel()
	{
		try
		{
			using (Play play = SignedInToMenu("call MainMenuController.ShowEnergyShop", "wait 0.1"))
			{
				string shown = Show(play);
				// Pack 1 has no block panel, while packs 2 and 3 show a lock.
				Assert.DoesNotContain("max_energy_pack_1" + Block, shown);
				Assert.Contains("max_energy_pack_2/BlockPanel/Lock: Lock", shown);
				Assert.Contains("max_energy_pack_3/BlockPanel/Lock: Lock", shown);
				Store.AnswerPaid(true);
				// Each purchase removes its pack and opens the next: max energy goes 10 to 11,
				// then 14 at level 2, then 24, and no pack is left.
				play.Run("call IAPManager.PurchaseProduct max_energy_pack_1", "wait 0.1");
				shown = Show(play);
				Assert.Equal(11, ResourcesManager.MaxEnergy);
				Assert.DoesNotContain("max_energy_pack_1", shown);
				Assert.DoesNotContain("max_energy_pack_2" + Block, shown);
				Assert.Contains("max_energy_pack_3/BlockPanel/Lock: Lock", shown);
				play.Run("call IAPManager.PurchaseProduct max_energy_pack_2", "wait 0.1");
				shown = Show(play);
				Assert.Equal(14, ResourcesManager.MaxEnergy);
				Assert.Equal(2, ResourcesManager.MaxEnergyLevel);
				Assert.DoesNotContain("max_energy_pack_2", shown);
				Assert.DoesNotContain("max_energy_pack_3" + Block, shown);
				play.Run("call IAPManager.PurchaseProduct max_energy_pack_3", "wait 0.1");
				Assert.DoesNotContain("max_energy_pack", Show(play));
				Assert.Equal(24, ResourcesManager.MaxEnergy);
			}
		}
		finally
		{
			Store.AnswerPaid(false);
		}
	}

	[Fact]
	public void RealMoneyItemsOpenOnlyToASignedInNonGuest()
	{
		using (Play guest = Play.ToMenu("call MainMenuController.ShowCoinsShop", "wait 0.1"))
		{
			string shown = Show(guest);
			// For a guest the coins pack is blocked without a lock, the free coins item is not
			// blocked, and a click never reaches the store.
			Assert.Contains("coins_pack_1" + Block, shown);
			Assert.DoesNotContain("coins_pack_1/BlockPanel/Lock", shown);
			Assert.DoesNotContain("free_coins" + Block, shown);
			guest.Run("call coins_pack_1/Button.OnPointerClick");
			Assert.DoesNotContain("Payment declined", guest.Output);
		}
		using (Play player = SignedInToMenu("call MainMenuController.ShowCoinsShop", "wait 0.1"))
		{
			// Signed in, the same pack has no block panel and its status is open.
			Assert.DoesNotContain("coins_pack_1" + Block, Show(player));
			Assert.Equal(ShopItemStatus.Status.open, GameObject.Find("coins_pack_1").GetComponent<ShopItemStatus>().actualStatus);
		}
	}
}
