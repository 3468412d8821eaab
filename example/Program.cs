// Does Unity's part for the game's scripts: builds the splash scene in code, as the scene file
// would, runs its frames on the stand-in's loop, and plays one short session as the player, the
// UI and physics would, printing what the game's scripts produced.
using RageTek;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        // The loading screen, its camera on a child object.
        GameObject loading = new GameObject("LoadingScreen");
        GameObject loadingCamera = new GameObject("LoadingCamera");
        loadingCamera.transform.parent = loading.transform;
        Camera camera = loadingCamera.AddComponent<Camera>();
        // The loading camera stays off until a level loads with the screen shown.
        loadingCamera.AddComponent<SlaveCameraController>();
        LoadingScreenController loadingScreen = loading.AddComponent<LoadingScreenController>();

        // The managers.
        GameObject managers = new GameObject("Managers");
        // LoadLevel needs this reference to show the loading screen when asked to.
        managers.AddComponent<MainBrain>().loadingScreen = loadingScreen;
        managers.AddComponent<LevelManager>();
        // Heights 600 and 800 set the high-pass cutoff to 6000 Hz in the Terrain level.
        managers.AddComponent<MajoorManager>().activePlayers = new[] { Player("Player 1", 600f), Player("Player 2", 800f) };
        UIManager ui = managers.AddComponent<UIManager>();
        ui.uis = new[] { Panel(GameState.MainMenu), Panel(GameState.Playing), Panel(GameState.Paused) };

        // Music and sound effects, with the music box on a child object.
        GameObject audio = new GameObject("Audio");
        AudioSource music = audio.AddComponent<AudioSource>();
        AudioHighPassFilter filter = audio.AddComponent<AudioHighPassFilter>();
        AudioManager audioManager = audio.AddComponent<AudioManager>();
        // 44100 samples per second times 30 and 40 give songs of 30 s and 40 s.
        audioManager.Music = new[] { AudioClip.Create("Tide", 44100 * 30, 2, 44100, false), AudioClip.Create("Drift", 44100 * 40, 2, 44100, false) };
        audioManager.SFX = new[] { AudioClip.Create("Bubble", 44100, 1, 44100, false) };
        // Names and links pair with the clips in Music by index. The music box shows the pair for
        // the song playing.
        audioManager.musicInfo = new[] { "Tide", "Drift" };
        audioManager.musicLink = new[] { "https://example.com/tide", "https://example.com/drift" };
        GameObject box = new GameObject("MusicBox");
        box.transform.parent = audio.transform;
        audioManager.musicBox = box.AddComponent<MusicBox>();
        audioManager.musicBox.text = box.AddComponent<Text>();
        // The box starts hidden. The audio manager shows it once menu music plays, and step 1
        // prints that.
        box.SetActive(false);

        // The splash scene itself.
        GameObject plane = new GameObject("Airplane");
        Rigidbody body = plane.AddComponent<Rigidbody>();
        // The body is kinematic while the script flies it. The crash in step 6 hands it to
        // physics.
        body.isKinematic = true;
        Airplane airplane = plane.AddComponent<Airplane>();
        GameObject beacon = new GameObject("Beacon");
        Light light = beacon.AddComponent<Light>();
        beacon.AddComponent<BlinkingLight>();
        new GameObject("Splash").AddComponent<SplashController>();

        // 25 frames of 0.1 s make 2.5 s, which is past the splash time, so the main menu is loaded
        // when step 1 prints.
        Run(25);
        // The cast holds because Level values equal the scenes' build indices.
        Print("1. After the splash: level " + (Level)SceneManager.GetActiveScene().buildIndex + "; music box shown " + box.activeSelf + ":\n" + audioManager.musicBox.text.text);

        StateManager.SetNewState(GameState.MainMenu);
        Print("2. Main menu: " + Panels(ui));

        // True shows the loading screen, so the camera stays on until the next frame finishes the
        // load.
        MainBrain.instance.LoadLevel(Level.Terrain, true);
        StateManager.SetNewState(GameState.Playing);
        Print("3. Play: loading camera on " + camera.enabled);
        Run(1);
        Print("   a frame later: loading camera on " + camera.enabled + "; level " + (Level)SceneManager.GetActiveScene().buildIndex
            + "; " + Panels(ui) + "; high-pass " + filter.cutoffFrequency + " Hz, on " + filter.enabled);

        AudioSource effect = audioManager.PlaySFX("Bubble");
        Print("4. Sound effect: '" + effect.gameObject.name + "' playing " + effect.isPlaying);
        // 16 frames make 1.6 s. That is past the one-second Bubble clip and the moment its source
        // is destroyed.
        Run(16);
        // Unity's equality reports a destroyed component as null, so this prints True once the
        // source is gone.
        Print("   after 1.6 s the source is gone: " + (effect == null));

        audioManager.ToggleMusic(false);
        Print("5. Music muted: " + music.mute);

        Vector3 position = plane.transform.position;
        Print("6. Plane at (" + position.x.ToString("F2") + ", " + position.y.ToString("F2") + ", " + position.z.ToString("F2") + "); beacon light on " + light.enabled);
        // Physics would send this message on impact. An empty Collision is enough for the
        // airplane.
        plane.SendMessage("OnCollisionEnter", new Collision());
        Print("   after the crash: kinematic " + body.isKinematic + ", Airplane script enabled " + airplane.enabled);
    }

    static PlayerObject Player(string name, float height)
    {
        PlayerObject player = new GameObject(name).AddComponent<PlayerObject>();
        player.transform.position = new Vector3(0f, height, 0f);
        return player;
    }

    static GameStateUIReference Panel(GameState state)
    {
        GameObject panel = new GameObject(state + " panel");
        // Panels start hidden, so only a state change shows one.
        panel.SetActive(false);
        return new GameStateUIReference { state = state, uiContainer = panel };
    }

    static string Panels(UIManager ui)
    {
        string shown = "panels";
        foreach (GameStateUIReference reference in ui.uis)
            shown += " " + reference.state + "=" + (reference.uiContainer.activeSelf ? "on" : "off");
        return shown;
    }

    static void Run(int frames)
    {
        // Each frame advances 0.1 s, so a frame count is a count of tenths of a second.
        for (int i = 0; i < frames; i++)
            Engine.Step(0.1f);
    }

    static void Print(string line)
    {
        System.Console.WriteLine(line);
    }
}
