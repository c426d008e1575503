using UnityEngine;

namespace FenbeTec
{
	public abstract class BaseAdsSupport : MonoBehaviour
	{
		/// <summary>
		/// Hidden from the inspector because ConfigureSupports fills these from server data.
		/// </summary>
		[HideInInspector] public string code;
		[HideInInspector] public int priority;
		public bool supportForAndroid;
		public bool supportForIOS;

		private void Awake()
		{
#if UNITY_IOS
			if (!supportForIOS)
#else
			if (!supportForAndroid)
#endif
			{
				// Removed at once, so CaptureSupports never finds this support.
				DestroyImmediate(this);
			}
		}

		public abstract void Initialize();
		public abstract bool IsAvailable();
	}
}
