// Stand-in for the StartApp iOS wrapper: its callbacks (didLoadAd, didShowAd, didCloseAd) are
// messages sent by name to the active scene objects; an ad loads at once, a shown ad closes at
// once; banners only log.
using UnityEngine;

public static class StartAppWrapperiOS
{
	public enum BannerPosition { BOTTOM }

	public class STAInterstitialProperties
	{
	}

	public static void loadAd(STAInterstitialProperties properties) { Send("didLoadAd"); }

	public static void showAd()
	{
		Send("didShowAd");
		Send("didCloseAd");
	}

	public static void addBanner(BannerPosition position) { Debug.Log("StartApp iOS banner " + position); }

	public static void hideBanner() { Debug.Log("StartApp iOS banner hidden"); }

	static void Send(string message)
	{
		foreach (Transform t in Object.FindObjectsOfType<Transform>()) t.gameObject.SendMessage(message);
	}
}
