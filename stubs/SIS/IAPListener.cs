// Stand-in for the SIS billing plug-in's IAPListener: the base for scripts that handle purchases.
using UnityEngine;

namespace SIS
{
	public class IAPListener : MonoBehaviour
	{
		public virtual void HandleSuccessfulPurchase(string id)
		{
		}
	}
}
