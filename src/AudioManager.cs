using UnityEngine;
/// <summary>
/// Controls music and sound effects.
/// </summary>
public class AudioManager : MonoBehaviour {

    public static AudioManager SP;  //the singleton / staticly accessible audio manager
    public AudioClip[] SFX, Music;  //references to the audio files that the game will utilized
    public string[] musicInfo;      // the names of the songs that will be displayed as the currently playing song
    public string[] musicLink;      // the links to their soundcloud page to let other listen
    private int songPlaying;        // the song currently playing

    public bool enableSFX = true;   //used to mute sound effects 
    public bool enableMusic = true; // used to mute music

    public MusicBox musicBox;       // the ui child object for displaying music information
    private AudioSource audioSource;
    private AudioHighPassFilter filter;
    void Awake()
    {
        // The last AudioManager to wake replaces SP.
        SP = this;  //static refrence thats easier to call under some circumstances
        audioSource = this.GetComponent<AudioSource>();
        filter = this.GetComponent<AudioHighPassFilter>();
    }

    /// <summary>
    /// toggles whether music should be muted or not
    /// </summary>
    /// <param name="toggle">toggle</param>
    public void ToggleMusic(bool toggle)
    {
        // Muting only affects audioSource. enableMusic is what stops new songs from starting.
        audioSource.mute = !toggle;
    }

    void Update()
    {
        if(LevelManager.instance.IsLoadedLevel(RageTek.Level.MainMenu) || LevelManager.instance.IsLoadedLevel(RageTek.Level.Terrain))
        {
            // A new song only starts when the last one ends, so songs play in order and loop.
            if (!audioSource.isPlaying)
            {
                // normal background music for the main menu scene and the underwater scene;
                if (enableMusic)
                {
                    audioSource.clip = Music[songPlaying];
                    audioSource.Play();
                    // musicInfo and musicLink must be at least as long as Music, or this index
                    // throws.
                    if(!audioSource.mute) musicBox.ShowMusicBox("Current song:\n" + musicInfo[songPlaying] + "\n" + musicLink[songPlaying]);
                    songPlaying++;
                    // Wraps around to the first song. An empty Music array throws at the indexing
                    // above.
                    songPlaying %= Music.Length;
                }
            }
        }
        if(LevelManager.instance.IsLoadedLevel(RageTek.Level.Terrain) )
        {// continuous music while in the underwater scene
            float averageY = 0;
            foreach(PlayerObject tempPlayer in MajoorManager.instance.activePlayers)
            {
                averageY += tempPlayer.transform.position.y;// get the average height of the players
            }
            // With no active players this divides by zero and gives NaN.
            averageY /= MajoorManager.instance.activePlayers.Length;
            // Example: an average height of 400 or less gives 0 Hz, 700 gives 6000 Hz, and 1000 or
            // more gives 12000 Hz.
            float cutOff = 12000f * Mathf.InverseLerp(400f, 1000f, averageY);// the amount of desirved muffling based on the average height
            filter.cutoffFrequency = cutOff;
            // The filter is turned off at 0 because a 0 Hz high-pass cutoff would do nothing.
            if (cutOff > 0f && !filter.enabled)
                filter.enabled = true;
            if (cutOff == 0f && filter.enabled)
                filter.enabled = false;
        }
    }

    /// <summary>
    /// Play a sound effect: optionally specify it should loop (attaches a script 
    /// to destroy a non-looping audio source after it's done) or that it should be a child object
    /// </summary>
    /// <param name="FXname">name of the sound effect</param>
    /// <param name="looping">should it loop?</param>
    /// <param name="parent">should it be a child object?</param>
    /// <returns></returns>
    public AudioSource PlaySFX(string FXname, bool looping = false, Transform parent = null)
    {
        // When sound effects are turned off this returns null, so callers must check for null.
        if (!enableSFX) return null;

        AudioClip SFXToPlay = null;

        // Finds the first clip with this exact name. An unknown name also returns null.
        foreach (AudioClip clip in SFX)
        {
            if (clip.name == FXname)
            {
                SFXToPlay = clip;
                break;
            }
        }

        if (SFXToPlay == null)
        {
            return null;
        }
        GameObject go = new GameObject("SFX: " + SFXToPlay.name);
        AudioSource source = go.AddComponent<AudioSource>();

        source.clip = SFXToPlay;
        source.loop = looping;
        source.Play();

        if (!looping)
        {
            DestroyAfter component = go.AddComponent<DestroyAfter>();
            // The half-second of extra time keeps the clip from being cut off before it ends.
            component.timeLeft = SFXToPlay.length + 0.5f;
        }
        if (parent != null)
        {
            // The new object is created at the world origin. It only follows a position when a
            // parent is given.
            go.transform.parent = parent;
            go.transform.localPosition = Vector3.zero;
        }

        return source;
    }
}
