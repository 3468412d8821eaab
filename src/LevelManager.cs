using UnityEngine;
using UnityEngine.SceneManagement;
using RageTek;

/// <summary>
/// Tells which level is loaded.
/// </summary>
public class LevelManager : MonoBehaviour
{
    private static LevelManager _instance;
    /// <summary>
    /// The LevelManager in the scene.
    /// </summary>
    public static LevelManager instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<LevelManager>();
            return _instance;
        }
    }

    /// <summary>
    /// True when the active scene is the given level.
    /// </summary>
    public bool IsLoadedLevel(Level level)
    {
        return SceneManager.GetActiveScene().buildIndex == (int)level;
    }
}
