using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Selection arcade GUI controller.
/// </summary>
public class selectionArcadeGUIController : MonoBehaviour
{
	/// <summary>
	/// The select menu music clip.
	/// </summary>
	public AudioClip selectMenuMusicClip;
	/// <summary>
	/// The animator normal mode.
	/// </summary>
	public Animator animatorNormalMode;
	/// <summary>
	/// The animator wall mode.
	/// </summary>
	public Animator animatorWallMode;
	/// <summary>
	/// The animator boxes mode.
	/// </summary>
	public Animator animatorBoxesMode;
	/// <summary>
	/// The animator targets mode.
	/// </summary>
	public Animator animatorTargetsMode;
	/// <summary>
	/// The animator pole mode.
	/// </summary>
	public Animator animatorPoleMode;

	// Use this for initialization
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		// Playback is restarted only if a different clip is playing, so music carries on without a
		// break when moving between menus.
		if (MusicSoundManager.instance.musicSource.clip != selectMenuMusicClip) {
			MusicSoundManager.instance.PlayMusic (selectMenuMusicClip);
		}
	}

	/// <summary>
	/// Goes the normal mode.
	/// </summary>
	public void GoNormalMode ()
	{
		if (animatorNormalMode.GetBool ("ClickBar")) {
			SceneManager.LoadScene ("NormalMode");
		} else {
			animatorNormalMode.SetBool ("ClickBar", true);
			animatorWallMode.SetBool ("ClickBar", false);
			animatorBoxesMode.SetBool ("ClickBar", false);
			animatorTargetsMode.SetBool ("ClickBar", false);
			animatorPoleMode.SetBool ("ClickBar", false);
		}
	}

	/// <summary>
	/// Goes the wall mode.
	/// </summary>
	public void GoWallMode ()
	{
		if (animatorWallMode.GetBool ("ClickBar")) {
			SceneManager.LoadScene ("WallMode");
		} else {
			animatorWallMode.SetBool ("ClickBar", true);
			animatorNormalMode.SetBool ("ClickBar", false);
			animatorBoxesMode.SetBool ("ClickBar", false);
			animatorTargetsMode.SetBool ("ClickBar", false);
			animatorPoleMode.SetBool ("ClickBar", false);
		}
	}

	/// <summary>
	/// Goes the boxes mode.
	/// </summary>
	public void GoBoxesMode ()
	{
		if (animatorBoxesMode.GetBool ("ClickBar")) {
			SceneManager.LoadScene ("BoxesMode");
		} else {
			animatorWallMode.SetBool ("ClickBar", false);
			animatorNormalMode.SetBool ("ClickBar", false);
			animatorBoxesMode.SetBool ("ClickBar", true);
			animatorTargetsMode.SetBool ("ClickBar", false);
			animatorPoleMode.SetBool ("ClickBar", false);
		}
	}

	/// <summary>
	/// Goes the targets mode.
	/// </summary>
	public void GoTargetsMode ()
	{
		if (animatorTargetsMode.GetBool ("ClickBar")) {
			SceneManager.LoadScene ("TargetsMode");
		} else {
			animatorWallMode.SetBool ("ClickBar", false);
			animatorNormalMode.SetBool ("ClickBar", false);
			animatorBoxesMode.SetBool ("ClickBar", false);
			animatorTargetsMode.SetBool ("ClickBar", true);
			animatorPoleMode.SetBool ("ClickBar", false);
		}
	}

	/// <summary>
	/// Goes the post mode.
	/// </summary>
	public void GoPostMode ()
	{
		if (animatorPoleMode.GetBool ("ClickBar")) {
			// The Pole animator leads to the scene named "PostMode".
			SceneManager.LoadScene ("PostMode");
		} else {
			animatorWallMode.SetBool ("ClickBar", false);
			animatorNormalMode.SetBool ("ClickBar", false);
			animatorBoxesMode.SetBool ("ClickBar", false);
			animatorTargetsMode.SetBool ("ClickBar", false);
			animatorPoleMode.SetBool ("ClickBar", true);
		}
	}

	/// <summary>
	/// Goes the back to main menu.
	/// </summary>
	public void GoBackToMainMenu ()
	{
		SceneManager.LoadScene("SelectionMenuScene");
	}
}
