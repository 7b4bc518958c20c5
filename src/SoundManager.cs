using UnityEngine;

/// <summary>
/// Plays the click sound unless sound is off and keeps the music muted while music is off
/// (PlayerPrefs "sound" and "music" are 1 when off).
/// </summary>
public class SoundManager : MonoBehaviour
{
    public AudioSource clickSound;
    public AudioSource music;

    void OnEnable()
    {
        EventManager.ClickSoundEvent += PlayClick;
    }

    void OnDisable()
    {
        EventManager.ClickSoundEvent -= PlayClick;
    }

    void Update()
    {
        music.mute = PlayerPrefs.GetInt("music") == 1;
    }

    void PlayClick()
    {
        if (PlayerPrefs.GetInt("sound") != 1)
            clickSound.Play();
    }
}
