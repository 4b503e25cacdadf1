/*
 * Base for scene marks that describe a placement in a level: a template id plus the asset bundle
 * names it needs, one of which can be marked main. In the editor, the mark is kept on the ground
 * plane.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 场景关卡mark点.执行关卡的站位,资源等
/// </summary>
public class InstanceMark : MonoBehaviour 
{
    public const float SCREEN_WIDTH = 1024f;
    public const float SCREEN_HEIGHT = 720f;
    public const float PLAYER_WIDTH= 100f;
    public const float PLAYER_HEIGHT = 100f;

    public int id = 0;

    public string mainAsset =null;

    public List<string> assetNames = new List<string>();

    public bool needLoad = true;

    /// <summary>
    /// Ignores null, empty and already listed names, so a duplicate passed with isMain does not
    /// become main. For example, adding "a" and then "a" with isMain true leaves mainAsset
    /// unchanged.
    /// </summary>
    public void AddAsset(string name, bool isMain = false)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        for (int i = 0; i < assetNames.Count; ++i)
        {
            if (assetNames[i] == name)
            {
                return;
            }
        }
        assetNames.Add(name);
        if (isMain)
        {
            mainAsset = name;
        }
    }

    void DrawQuad(Rect position, Color color)
    {
        Texture2D texture = new Texture2D(1, 1);
        texture.SetPixel(0, 0, color);
        texture.Apply();
        GUI.skin.box.normal.background = texture;
        GUI.Box(position, GUIContent.none);
    }

    void OnDrawGizmos()
    {
        // Runs while gizmos are drawn in the editor, so a mark moved off the ground is snapped
        // back to y = 0.
        if (transform.position.y != 0f)
        {
            transform.position = new Vector3(transform.position.x, 0, transform.position.z);
        }
    }
}
