using UnityEngine;

/// <summary>
/// Holds the players in the scene.
/// </summary>
public class MajoorManager : MonoBehaviour
{
    /// <summary>
    /// The players in the scene.
    /// </summary>
    public PlayerObject[] activePlayers;

    private static MajoorManager _instance;
    /// <summary>
    /// The MajoorManager in the scene.
    /// </summary>
    public static MajoorManager instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<MajoorManager>();
            return _instance;
        }
    }
}
