// Stand-in for the SIS billing plug-in's DBManager: funds and purchases kept in PlayerPrefs.
using UnityEngine;

namespace SIS
{
	public static class DBManager
	{
		const string fundsKey = "SIS.funds.";
		const string purchasedKey = "SIS.purchased.";

		public static int GetFunds(string currency) { return PlayerPrefs.GetInt(fundsKey + currency); }

		public static void SetFunds(string currency, int value) { PlayerPrefs.SetInt(fundsKey + currency, value); }

		public static bool isPurchased(string id) { return PlayerPrefs.GetInt(purchasedKey + id) == 1; }

		internal static void SetPurchased(string id) { PlayerPrefs.SetInt(purchasedKey + id, 1); }

		public static void Save() { PlayerPrefs.Save(); }
	}
}
