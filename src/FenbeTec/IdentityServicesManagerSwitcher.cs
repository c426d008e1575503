using UnityEngine;

namespace FenbeTec
{
	/// <summary>
	/// Holds the guest and the authenticated services and makes one of them active.
	/// </summary>
	public class IdentityServicesManagerSwitcher : Singleton<IdentityServicesManagerSwitcher> {

		public PlatformServicesPacket guestServices;
		public PlatformServicesPacket authenticatedServices;

		public void PickGuestServices()
		{
			IdentityServicesManager.Instance.SetServices(guestServices);
		}

		public void PickAuthenticatedServices()
		{
			IdentityServicesManager.Instance.SetServices(authenticatedServices);
		}
	}
}
