/*
 * Keeps one audio manager that persists across scenes, plays music through musicSource and mutes
 * either music or sound effects. Muting effects does two things: it flips SoundManager's IsSFXOn
 * flag and drives the mixer's exposed SFXVol parameter.
 */
using UnityEngine;
using UnityEngine.Audio;

public class MusicSoundManager : MonoBehaviour 
{
    public AudioSource musicSource;
    public AudioMixer mixer;

    public static MusicSoundManager instance;

    private bool muteFXSound;

    public bool MuteMusic
    {
        get
        {
            return musicSource.mute;
        }
        set
        {
            musicSource.mute = value;
        }
    }

    public bool MuteFXSound
    {
        get
        {
            return muteFXSound;
        }
        set
        {
            muteFXSound = value;
            SoundManager.share.IsSFXOn = !value;

            if (value)
            {
                // -80 dB is the lowest mixer level and is effectively silent. ClearFloat below
                // returns control of the parameter to the mixer's own setting.
                mixer.SetFloat("SFXVol", -80f);
            }
            else
            {
                mixer.ClearFloat("SFXVol");
            }
        }
    }

    void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
        else if(instance != this)
        {
            Destroy(gameObject);
        }

        // Keeps this game object alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    public void PlayMusic()
    {
        musicSource.Play();
    }

    public void PlayMusic(AudioClip clip)
    {
        musicSource.clip = clip;
        musicSource.Play();
    }
}
