using UnityEngine;

//Class of the sounds toogle
public class SoundTooglePanel : MonoBehaviour {
	public UnityEngine.UI.Toggle musicToggle;
	public UnityEngine.UI.Toggle soundFXToggle;
    //Set the music and the sounds True or False
	public void Awake(){
		musicToggle.isOn = !MusicSoundManager.instance.MuteMusic;
		soundFXToggle.isOn = !MusicSoundManager.instance.MuteFXSound;
	}
    //Change and save the music toogle
	public void MusicToggleChange(bool value){
		// Each change is saved at once, so the setting persists even if the game closes without
		// another save.
		MusicSoundManager.instance.MuteMusic = !value;
        Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();

        if (value)
			Debug.Log("Music Enabled");
		else
			Debug.Log("Music Disabled");
	}
    //Change and save the sound fx toogle
    public void SoundFXToggleChange(bool value){
		MusicSoundManager.instance.MuteFXSound = !value;
        Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();

        if (value)
			Debug.Log("Sound Enabled");
		else
			Debug.Log("Sound Disabled");	
	}
}
