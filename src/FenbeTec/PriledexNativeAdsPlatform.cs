/*
 * Platform with an empty startup step; nothing is initialized here.
 */
using UnityEngine;

namespace FenbeTec
{
	public class PriledexNativeAdsPlatform : BaseAdsPlatform
	{
		protected override void InitializePlatform()
		{
		}
	}
}
