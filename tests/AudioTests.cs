/*
 * Drives an AudioManager from the level flow: which music plays in which level, the music box
 * label, a depth-driven high-pass filter in Terrain, and one-shot or looping sound effects. The
 * constructor builds the managers and the audio object that every case uses, after the base
 * constructor has reset the engine and state, since a base constructor runs first.
 */
using RageTek;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AudioTests : SceneTest
{
    readonly AudioManager audio;
    readonly AudioSource music;
    readonly AudioHighPassFilter filter;
    readonly GameObject box;
    readonly PlayerObject[] players;

    public AudioTests()
    {
        // The managers carry MainBrain, LevelManager and a MajoorManager whose two active players
        // are the depths the filter case moves.
        GameObject managers = new GameObject("Managers");
        managers.AddComponent<MainBrain>();
        managers.AddComponent<LevelManager>();
        players = new[] { new GameObject("P1").AddComponent<PlayerObject>(), new GameObject("P2").AddComponent<PlayerObject>() };
        managers.AddComponent<MajoorManager>().activePlayers = players;

        GameObject go = new GameObject("Audio");
        music = go.AddComponent<AudioSource>();
        filter = go.AddComponent<AudioHighPassFilter>();
        audio = go.AddComponent<AudioManager>();
        // AudioClip.Create takes samples, channels and frequency, so Tide is 1000 samples at 1000
        // Hz, one second long, and Drift is two seconds.
        audio.Music = new[] { AudioClip.Create("Tide", 1000, 2, 1000, false), AudioClip.Create("Drift", 2000, 2, 1000, false) };
        audio.musicInfo = new[] { "Tide", "Drift" };
        audio.musicLink = new[] { "link/tide", "link/drift" };
        audio.SFX = new[] { AudioClip.Create("Bubble", 1000, 1, 1000, false) };
        box = new GameObject("MusicBox");
        // The music box starts inactive, so seeing it active shows that the manager switched it
        // on.
        box.SetActive(false);
        audio.musicBox = box.AddComponent<MusicBox>();
        audio.musicBox.text = box.AddComponent<Text>();
    }

    [Fact]
    public void MainMenuPlaysSongsInOrderAndShowsThem()
    {
        MainBrain.instance.LoadLevel(Level.MainMenu, false);

        Engine.Step(1f);
        Assert.Equal("Tide", music.clip.name);
        Assert.True(box.activeSelf);
        Assert.Equal("Current song:\nTide\nlink/tide", audio.musicBox.text.text);
        // At 2.5 seconds in total the one-second Tide is over and Drift shows; at 5 seconds Drift
        // is over too and the list has wrapped back to Tide.
        Engine.Step(1.5f);
        Assert.Equal("Drift", music.clip.name);
        Assert.Equal("Current song:\nDrift\nlink/drift", audio.musicBox.text.text);
        Engine.Step(2.5f);
        Assert.Equal("Tide", music.clip.name);
    }

    [Fact]
    public void MutedMusicShowsNoMusicBox()
    {
        MainBrain.instance.LoadLevel(Level.MainMenu, false);
        // With music muted the box stays hidden and its text is never set, so it stays null.
        audio.ToggleMusic(false);

        Engine.Step(1f);

        Assert.True(music.mute);
        Assert.False(box.activeSelf);
        Assert.Null(audio.musicBox.text.text);
    }

    [Fact]
    public void NothingPlaysInTheSplashOrWithMusicOff()
    {
        // Before any level load nothing plays, and with enableMusic off even the main menu leaves
        // the clip null.
        Engine.Step(1f);
        Assert.Null(music.clip);

        audio.enableMusic = false;
        MainBrain.instance.LoadLevel(Level.MainMenu, false);
        Engine.Step(1f);
        Assert.Null(music.clip);
    }

    [Fact]
    public void PlayersDepthMufflesTheMusicInTerrain()
    {
        MainBrain.instance.LoadLevel(Level.Terrain, false);
        // Players at heights 600 and 800 must give a 6000 Hz cutoff and switch the disabled filter
        // on; both at 400 must give 0 and switch it off.
        players[0].transform.position = new Vector3(0f, 600f, 0f);
        players[1].transform.position = new Vector3(0f, 800f, 0f);
        filter.enabled = false;

        Engine.Step(0.1f);
        Assert.Equal(6000f, filter.cutoffFrequency, 1);
        Assert.True(filter.enabled);

        players[0].transform.position = new Vector3(0f, 400f, 0f);
        players[1].transform.position = new Vector3(0f, 400f, 0f);
        Engine.Step(0.1f);
        Assert.Equal(0f, filter.cutoffFrequency);
        Assert.False(filter.enabled);
    }

    [Fact]
    public void SoundEffectPlaysUnderItsParentUntilItEnds()
    {
        Transform parent = new GameObject("Diver").transform;
        parent.position = new Vector3(1f, 2f, 3f);

        // Bubble is one second long, so at 1.4 s the source still exists and at 1.6 s it compares
        // equal to null, Unity's sign of a destroyed object.
        AudioSource source = audio.PlaySFX("Bubble", false, parent);

        Assert.Equal("Bubble", source.clip.name);
        Assert.True(source.isPlaying);
        Assert.Equal(parent, source.transform.parent);
        Assert.Equal(parent.position, source.transform.position);
        Engine.Step(1.4f);
        Assert.True(source != null);
        Engine.Step(0.2f);
        Assert.True(source == null);
    }

    [Fact]
    public void LoopingSoundEffectStays()
    {
        // A looping effect must still exist and play after ten seconds, well past its one-second
        // clip.
        AudioSource source = audio.PlaySFX("Bubble", true);

        Engine.Step(10f);

        Assert.True(source != null);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void UnknownOrDisabledSoundEffectGivesNull()
    {
        // A name with no matching clip and enableSFX off each make PlaySFX return null.
        Assert.Null(audio.PlaySFX("Splash"));

        audio.enableSFX = false;
        Assert.Null(audio.PlaySFX("Bubble"));
    }
}
