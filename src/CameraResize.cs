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
        var height = rendererSize.y;
        float width1 = width;
        float height1 = width1 / Camera.main.aspect;
        Camera.main.orthographicSize = height1 / 2;
    }
}
