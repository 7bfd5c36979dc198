using UnityEngine;

public class CameraResize : MonoBehaviour
{
    public Renderer target;

    void OnEnable()
    {
        ResizeCamera();
    }

    /// <summary>
    /// Fits the camera to the target's width.
    /// </summary>
    void ResizeCamera()
    {
        var rendererSize = target.bounds.size;
        var width = rendererSize.x;
        float height = width / Camera.main.aspect;
        Camera.main.orthographicSize = height / 2;
    }
}
