/*
 * Covers level flow: a BlinkingLight's timing, a loading screen whose camera shows only while a
 * level loads with the screen asked for, and the splash handing over to the main menu after a
 * delay.
 */
using RageTek;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void BlinkingLightSwitchesEveryHalfSecond()
    {
        GameObject go = new GameObject("Beacon");
        Light light = go.AddComponent<Light>();
        go.AddComponent<BlinkingLight>();

        // The steps add up to 0.5, 0.7 and 1.3 seconds, where the light must be on, off, then on
        // again.
        Engine.Step(0.1f);
        Engine.Step(0.4f);
        Assert.True(light.enabled);
        Engine.Step(0.2f);
        Assert.False(light.enabled);
        Engine.Step(0.6f);
        Assert.True(light.enabled);
    }

    [Fact]
    public void LoadingScreenShowsOnlyWhileItsLevelLoads()
    {
        GameObject loading = new GameObject("LoadingScreen");
        GameObject child = new GameObject("LoadingCamera");
        child.transform.parent = loading.transform;
        Camera camera = child.AddComponent<Camera>();
        child.AddComponent<SlaveCameraController>();
        MainBrain brain = new GameObject("MainBrain").AddComponent<MainBrain>();
        brain.loadingScreen = loading.AddComponent<LoadingScreenController>();
        // The camera under the loading screen starts disabled.
        Assert.False(camera.enabled);

        // Passing true turns the camera on at once; one frame later the load is done, the camera
        // is off and Terrain is the active build index. With false the camera never turns on.
        MainBrain.instance.LoadLevel(Level.Terrain, true);
        Assert.True(camera.enabled);
        Engine.Step(0.1f);
        Assert.False(camera.enabled);
        Assert.Equal((int)Level.Terrain, SceneManager.GetActiveScene().buildIndex);

        MainBrain.instance.LoadLevel(Level.MainMenu, false);
        Assert.False(camera.enabled);
        Engine.Step(0.1f);
        Assert.False(camera.enabled);
        Assert.Equal((int)Level.MainMenu, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SplashLoadsTheMainMenuAfterSplashTime()
    {
        new GameObject("MainBrain").AddComponent<MainBrain>();
        LevelManager levels = new GameObject("LevelManager").AddComponent<LevelManager>();
        new GameObject("Splash").AddComponent<SplashController>();

        Engine.Step(0.1f);
        // At 2.0 seconds the splash is still loaded; by 2.2 seconds the main menu has replaced it.
        Engine.Step(1.9f);
        Assert.True(levels.IsLoadedLevel(Level.Splash));
        Engine.Step(0.2f);
        Assert.True(levels.IsLoadedLevel(Level.MainMenu));
        Assert.False(levels.IsLoadedLevel(Level.Splash));
    }
}
