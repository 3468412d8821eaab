using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using RageTek;

/// <summary>
/// Loads levels, behind the loading screen when asked.
/// </summary>
public class MainBrain : MonoBehaviour
{
    /// <summary>
    /// The loading screen shown while a level loads.
    /// </summary>
    public LoadingScreenController loadingScreen;

    private static MainBrain _instance;
    /// <summary>
    /// The MainBrain in the scene.
    /// </summary>
    public static MainBrain instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<MainBrain>();
            return _instance;
        }
    }

    /// <summary>
    /// Loads the level, showing the loading screen until it has loaded when showLoadingScreen is set.
    /// </summary>
    public void LoadLevel(Level level, bool showLoadingScreen)
    {
        StartCoroutine(Load(level, showLoadingScreen));
    }

    IEnumerator Load(Level level, bool showLoadingScreen)
    {
        if (showLoadingScreen)
            loadingScreen.Enable();
        yield return SceneManager.LoadSceneAsync((int)level);
        if (showLoadingScreen)
            loadingScreen.Disable();
    }
}
