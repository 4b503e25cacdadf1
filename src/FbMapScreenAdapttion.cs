/*
 * Resizes the map texture once at Start so that it spans the NGUI root's virtual width, with a
 * height of 3/4 of that width.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FbMapScreenAdapttion : MonoBehaviour
{
    public UITexture mapTex;

    void Start()
    {
        AdapteToScreen();
    }

    void AdapteToScreen()
    {
        UIRoot mRoot = UIRoot.list[0];
        // The product and quotient are integer arithmetic: activeHeight 640 on 1920x1080 gives
        // 1228800/1080 = 1137, so the height is 852.
        float w = mRoot.activeHeight * Screen.width / Screen.height;
        mapTex.width = (int)w;
        mapTex.height = (int)(w * 0.75f);
    }
}
