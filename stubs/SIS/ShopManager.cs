// Stand-in for the SIS billing plug-in's ShopManager: the live shop, its items found in the scene,
// and messages logged.
using UnityEngine;

namespace SIS
{
	public class ShopManager : MonoBehaviour
	{
		static ShopManager instance;

		void Awake() { instance = this; }

		public static ShopManager GetInstance() { return instance != null ? instance : null; }

		public static IAPItem GetIAPItem(string id)
		{
			foreach (IAPItem item in FindObjectsOfType<IAPItem>())
			{
				if (item.productId == id) return item;
			}
			return null;
		}

		public static void ShowMessage(string text) { Debug.Log(text); }
	}
}
