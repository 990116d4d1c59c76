/*
 * Drives one returning game through the shop, a sound component, a delayed voice phrase and a
 * music silence, checking which clip each audio source played last and the volumes that follow.
 * Every step reads the same AudioManager and scene objects, so each depends on the state the
 * earlier steps left.
 */
using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void SoundsLoadByNameOnceAndVoicesAndMusicFollowTheGame()
    {
        var play = new Play(returning: true);
        AudioManager audio = AudioManager.instance;
        play.Do("press Tienda");
        AudioClip appear = audio.uiSource.lastPlayed;
        Assert.Equal("Sounds/UI/Select", appear.name);
        // Reopening Tienda must replay the very same clip object, so the named sound is loaded
        // once and reused.
        play.Do("press Cerrar", "press Tienda");
        Assert.Same(appear, audio.uiSource.lastPlayed);

        PlaySound sound = new GameObject("Sound").AddComponent<PlaySound>();
        sound.type = SoundType.SFX;
        sound.sfx = sfxSound.Baniarse;
        sound.PlayAudio();
        Assert.Equal("Sounds/Sfx/Baniarse", audio.sfxSource.lastPlayed.name);
        audio.PlayVoiceSound(voiceSound.LaPejemonia);
        Assert.Same(audio.pejemonia[0], audio.voiceSource.lastPlayed);

        PejeFrasesManager frases = PejeFrasesManager.instance;
        frases.PlayFrase(PejeFrase.SeAcabo, 1);
        AudioSource voice = frases.GetComponent<AudioSource>();
        // The test expects the 1 passed to PlayFrase to act as a delay in seconds: nothing at 0.9,
        // the clip at 1.0.
        play.Do("wait 0.9");
        Assert.NotSame(frases.SeAcabo[0], voice.lastPlayed);
        play.Do("wait 0.1");
        Assert.Same(frases.SeAcabo[0], voice.lastPlayed);

        CityAmbienceController city = GameManager.instance.cityAmbience;
        city.SilenceMusic(2);
        Assert.Equal(0.1f, city.musicSource.volume);
        play.Do("wait 2");
        Assert.Equal(1, city.musicSource.volume);
        play.GoTo(4);
        play.Do("wait 1");
        Assert.Equal(0.2f, city.source.volume, 3);
    }
}
