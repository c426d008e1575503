/*
 * Replaces itself with a copy of the identity services prefab registered under a given name. The
 * copy is placed under this object's parent, and then this object is destroyed.
 */
using UnityEngine;

namespace FenbeTec
{
	public class IdentityServicesManagerPicker : Singleton<IdentityServicesManagerPicker> {

		[System.Serializable]
		public struct IdentityServicesManagerInfo
		{
			public string servicesManagerName;
			public IdentityServicesManager prefab;
		}

		public IdentityServicesManagerInfo[] servicesManagerInfos;

		public void PickIdentityServicesManager(string servicesManagerName)
		{
			IdentityServicesManager identityServicesManagerSource = FindServicesManagerByName(servicesManagerName);
			IdentityServicesManager identityServicesManagerCopy = Instantiate(identityServicesManagerSource).GetComponent<IdentityServicesManager>();
			identityServicesManagerCopy.transform.SetParent(this.transform.parent);
			Destroy(gameObject);
		}


		private IdentityServicesManager FindServicesManagerByName(string servicesManagerName)
		{
			// When several entries share the name, the last one wins; with no match the result is
			// null.
			IdentityServicesManager identityServicesManager = null;
			foreach (IdentityServicesManagerInfo identityServicesManagerInfo in servicesManagerInfos)
			{
				if (identityServicesManagerInfo.servicesManagerName == servicesManagerName)
				{
					identityServicesManager = identityServicesManagerInfo.prefab;
				}
			}
			return identityServicesManager;
		}
	}
}
