// Stand-in for the Audience Network (Facebook) banner view: loading and disposing only log.
using UnityEngine;

namespace AudienceNetwork
{
	public class AdView
	{
		public readonly string placementId;
		public readonly AdSize size;

		public AdView(string placementId, AdSize size)
		{
			this.placementId = placementId;
			this.size = size;
		}

		public void Register(GameObject owner) { }

		public void LoadAd() { Debug.Log("Audience Network banner " + placementId); }

		public void Dispose() { Debug.Log("Audience Network banner disposed"); }
	}
}
