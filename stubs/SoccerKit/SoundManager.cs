// Stand-in for the soccer kit's sound effects player: keeps the SFX switch and the last sound.
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager share;
	public bool IsSFXOn = true;
	public SOUND_NAME lastPlayed = SOUND_NAME.None;

	void Awake()
	{
		share = this;
	}

	public void playSoundSFX(SOUND_NAME soundName)
	{
		if (IsSFXOn)
		{
			lastPlayed = soundName;
		}
	}
}
