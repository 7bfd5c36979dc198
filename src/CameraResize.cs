using UnityEngine;

public class CameraResize : MonoBehaviour
{
    public Renderer target;

    void OnEnable()
    {
        ResizeCamera();
    }

    /// <summary>
    /// Works out a camera fit from the target width, but the results are never applied.
    /// </summary>
    void ResizeCamera()
    {
        var rendererSize = target.bounds.size;
        var width = rendererSize.x;
        var height = rendererSize.y;
        float width1 = width;
        float height1 = width1 / Camera.main.aspect;
    }
}
