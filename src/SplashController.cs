/*
 * Holds the splash screen for splashTime seconds, then asks MainBrain to load the main menu.
 */
using UnityEngine;
using System.Collections;

using RageTek;
using Wenzil.Console;

public class SplashController : LevelController
{
    [SerializeField] public float splashTime = 2.0f;
    bool _loading = false;

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(splashTime);
        MainBrain.instance.LoadLevel(Level.MainMenu, false);
    }
}
