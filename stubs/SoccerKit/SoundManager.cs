// Stand-in for the soccer kit's sound effects player: keeps the SFX switch; plays nothing.
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager share;
	public bool IsSFXOn = true;

	void Awake()
	{
		share = this;
	}

	public void playSoundSFX(SOUND_NAME soundName)
	{
	}
}
