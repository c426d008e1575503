// Stand-in for the SIS billing plug-in's IAPItem: a shop entry naming its product.
using UnityEngine;

namespace SIS
{
	public class IAPItem : MonoBehaviour
	{
		public string productId;
	}
}
