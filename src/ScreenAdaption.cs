using UnityEngine;

/// <summary>
/// 场景屏幕适配: sits on the scene camera. Fits the camera to the screen so its view never shows
/// past the background (perfectWidth x perfectHeight world units, centred where the camera starts)
/// and tells listeners when the screen resolution changes.
/// </summary>
public class ScreenAdaption : MonoBehaviour
{
    public delegate void ScreenResolutionChanged();

    /// <summary>
    /// 分辨率改变
    /// </summary>
    public static event ScreenResolutionChanged onScreenResolutionChanged;

    /// <summary>
    /// 背景的完美尺寸(世界单位): the 960x640 UI at 100 pixels a unit, widened to 16:9
    /// </summary>
    public static float perfectWidth = 11.36f;
    public static float perfectHeight = 6.4f;

    /// <summary>
    /// 场景类型
    /// </summary>
    public EmSceneType sceneType;

    /// <summary>
    /// 背景中心对应的摄像机位置
    /// </summary>
    public Vector2 cameraBgCenterPos;

    private int screenWidth;
    private int screenHeight;

    void Awake()
    {
        cameraBgCenterPos = new Vector2(transform.position.x, transform.position.y);
        Adapt();
    }

    void Update()
    {
        if (screenWidth != Screen.width || screenHeight != Screen.height)
        {
            Adapt();
            if (onScreenResolutionChanged != null)
            {
                onScreenResolutionChanged();
            }
        }
    }

    /// <summary>
    /// The largest orthographic size whose view stays inside the background.
    /// </summary>
    private void Adapt()
    {
        screenWidth = Screen.width;
        screenHeight = Screen.height;
        Camera cam = GetComponent<Camera>();
        if (cam == null || screenWidth <= 0 || screenHeight <= 0)
            return;

        float aspect = (float)screenWidth / screenHeight;
        cam.orthographicSize = Mathf.Min(perfectHeight * 0.5f, perfectWidth * 0.5f / aspect);
    }
}
