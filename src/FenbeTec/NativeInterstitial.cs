/*
 * Holds an interstitial view's UI references; clicking close or the interstitial itself destroys
 * the whole view object immediately.
 */
namespace FenbeTec
{
	using UnityEngine;
	using UnityEngine.UI;

public class NativeInterstitial : MonoBehaviour
{
	public Image image;
	public Button closeButton;
	public Button interstitialButton;

	public void OnCloseClicked(){
		DestroyImmediate (this.gameObject);
	}

	public void OnInterstitialClicked(){
		DestroyImmediate (this.gameObject);
	}
}
}
