using UnityEngine;

public class selectionMenuGUIController : MonoBehaviour
{

    public AudioClip selectMenuMusicClip;

	/// <summary>
	/// Same guard as the arcade menu, so the shared menu music is not restarted.
	/// </summary>
	void Start(){
		if (MusicSoundManager.instance.musicSource.clip != selectMenuMusicClip) {
			MusicSoundManager.instance.PlayMusic (selectMenuMusicClip);
		}
	}
	/// <summary>
	/// Manage the actions on traditional trophy value.
	/// </summary>
	public void GoHistoryMode(){
		// These methods load scenes through the older Application.LoadLevel call, by scene name.
		Application.LoadLevel ("MenuScene");
	}
	/// <summary>
	/// Manage the action on arcade trophy value.
	/// </summary>
	public void GoArcadeMode(){
		Application.LoadLevel ("ArcadeMenuScene");
	}
	/// <summary>
	/// Manage the action on one versus one trophy value.
	/// </summary>
	public void Go1vs1Mode(){
		Application.LoadLevel ("1vs1");
	}

	/// <summary>
	/// Manage the action on privacy terms.
	/// </summary>
	public void PrivacyTerms(){
		Application.OpenURL ("http://www.gamestudio.example/aviso-legal-y-condiciones-de-privacidad/");
	}
}
