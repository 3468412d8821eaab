using UnityEngine;

/// <summary>
/// The controller of a level.
/// </summary>
public class LevelController : MonoBehaviour
{
}
