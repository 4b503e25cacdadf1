using UnityEngine;

/// <summary>
/// Keeps the particle renderers of this object and its children drawn relative to an NGUI widget:
/// their render queue is the widget's (the UI's starting queue plus its depth) plus renderQueue, so
/// a positive offset draws the particles over the widget. Re-applied whenever that changes.
/// </summary>
public class ParticleLayerControl : MonoBehaviour
{
    /// <summary>
    /// NGUI's first render queue
    /// </summary>
    private const int UI_START_RENDER_QUEUE = 3000;

    /// <summary>
    /// 依赖的控件
    /// </summary>
    public UIWidget dependRenderObj;

    /// <summary>
    /// 相对控件的渲染顺序偏移
    /// </summary>
    public int renderQueue = 1;

    private int curRenderQueue = -1;

    void LateUpdate()
    {
        if (dependRenderObj == null)
            return;

        int rq = UI_START_RENDER_QUEUE + dependRenderObj.depth + renderQueue;
        if (rq == curRenderQueue)
            return;

        foreach (Renderer rd in GetComponentsInChildren<Renderer>(true))
        {
            rd.material.renderQueue = rq;
        }
        curRenderQueue = rq;
    }
}
