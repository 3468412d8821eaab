using UnityEngine;
using RageTek;

public class LoadingScreenController : RageTeknique
{
    /// <summary>
    /// Starts with the camera off. If the component is disabled in the scene, the camera keeps its
    /// scene setting.
    /// </summary>
    void Awake()
    {
        if (this.enabled == true)
            Disable();
    }
    public SlaveCameraController CameraController
    {
        get {
            // This searches the children on every access. With no SlaveCameraController among
            // them, Enable and Disable throw.
            return transform.GetComponentInChildren<SlaveCameraController>();
        }
    }

    /// <summary>
    /// Enable camera, ready to animate in
    /// </summary>
    public void Enable()
    {
        CameraController.Cam.enabled = true;
    }
    /// <summary>
    /// Disable camera, ready to animate out
    /// </summary>
    public void Disable()
    {
        CameraController.Cam.enabled = false;
    }
}
