/*
 * Counts printed click-sound lines while toggling the settings' sound and music buttons and reads
 * the music source's mute flag; sound off silences taps, and restoring both brings back one click.
 */
using UnityEngine;
using Xunit;

// The click sound and the music.
public class SoundTests : Play
{
    [Fact]
    public void ClicksPlayUnlessSoundIsOffAndMusicIsMutedWhileOff()
    {
        Begin();
        AudioSource music = GameObject.Find("music").GetComponent<AudioSource>();
        Assert.Equal(1, Count(Run("tap SettingBtn"), "(sound click)"));
        Run("tap SoundBtn");
        Assert.Equal(0, Count(Run("tap MusicBtn", "tap TransmissionNext"), "(sound click)"));
        Assert.True(music.mute);
        Run("tap MusicBtn", "tap SoundBtn");
        Assert.False(music.mute);
        Assert.Equal(1, Count(Run("tap TransmissionNext"), "(sound click)"));
    }
}
