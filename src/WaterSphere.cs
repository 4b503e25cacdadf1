/*
 * Sets the material's _WaterLevel from a fill value clamped to 0 to 1, with any positive value
 * below 0.1 set to 0.08; for example, 0.05 becomes 0.08.
 */
using UnityEngine;

public class WaterSphere : MonoBehaviour
{

    public MeshRenderer waterRenderer;

    /// <summary>
    /// 水面高度，[0,1]
    /// </summary>
    /// <param name="lv"></param>

    public void SetWaterLevel(float lv)
    {
        if (lv <= 0f)
        {
            lv = 0f;
        }
        else if (lv < 0.1f)
        {
            lv = 0.08f;
        }
        else if (lv > 1f)
        {
            lv = 1f;
        }

        waterRenderer.material.SetFloat("_WaterLevel", lv);
    }
}
