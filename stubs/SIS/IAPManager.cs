// Stand-in for the SIS billing plug-in's IAPManager: virtual_ and free_ products and "restore"
// succeed at once; real-money products go to the store stand-in (UnityEngine.Purchasing.Store).
using System;
using UnityEngine;
using UnityEngine.Purchasing;

namespace SIS
{
	public class IAPManager : MonoBehaviour
	{
		public static event Action<string> purchaseSucceededEvent;
		public static event Action<string> purchaseFailedEvent;
		public static bool isDebug;

		public static void PurchaseProduct(string id)
		{
			if (isDebug) Debug.Log("IAPManager.PurchaseProduct " + id);
			if (id.StartsWith("virtual_") || id.StartsWith("free_") || id == "restore") Succeeded(id);
			else Store.Buy(id);
		}

		internal static void Succeeded(string id)
		{
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(id);
		}

		internal static void Failed(string error)
		{
			if (purchaseFailedEvent != null) purchaseFailedEvent(error);
		}
	}
}
