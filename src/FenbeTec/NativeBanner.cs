/*
 * Holds references to a banner's image and button for a Unity UI view.
 */
namespace FenbeTec
{
	using UnityEngine;
	using UnityEngine.UI;

public class NativeBanner : MonoBehaviour
{
	public Image image;
	public Button bannerButton;
}
}
