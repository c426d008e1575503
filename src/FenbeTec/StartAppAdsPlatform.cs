/*
 * Starts the StartApp SDK with the platform's app code.
 */
using UnityEngine;

namespace FenbeTec
{
	public class StartAppAdsPlatform : BaseAdsPlatform
	{
		protected override void InitializePlatform()
		{
			StartApp.StartAppWrapper.init(appCode, false);
		}
	}
}
