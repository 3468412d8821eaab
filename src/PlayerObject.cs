using UnityEngine;

/// <summary>
/// A player in the scene.
/// </summary>
public class PlayerObject : MonoBehaviour
{
}
