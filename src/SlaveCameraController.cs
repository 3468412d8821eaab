using UnityEngine;

/// <summary>
/// Gives the camera on its GameObject.
/// </summary>
public class SlaveCameraController : MonoBehaviour
{
    /// <summary>
    /// The Camera on this GameObject.
    /// </summary>
    public Camera Cam { get { return GetComponent<Camera>(); } }
}
