/*
 * SceneUIMark tags a position with an id and draws a sphere gizmo at it. SceneUIMarkList stores
 * the most recently awakened list in a static field and clears it on destroy. While editing, it
 * refreshes its array of child marks during the gizmo pass. GetSceneUIMark searches that array in
 * order and returns the first mark with the given id, or null when no list exists or no mark
 * matches.
 */
using UnityEngine;

public class SceneUIMark : MonoBehaviour 
{
    public int id = 0;

    void OnDrawGizmos()
    {
        Gizmos.DrawSphere(transform.position, 20);
    }
}

public class SceneUIMarkList : MonoBehaviour
{
    public SceneUIMark[] markList;
    public static SceneUIMarkList instance = null;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void OnDrawGizmos()
    {
        if (Application.isPlaying)
        {
            return;
        }
        markList = gameObject.GetComponentsInChildren<SceneUIMark>();
    }

    public static SceneUIMark GetSceneUIMark(int markId)
    {
        if (instance == null)
        {
            return null;
        }
        for (int i = 0; i < instance.markList.Length; ++i )
        {
            if (instance.markList[i].id == markId)
            {
                return instance.markList[i];
            }
        }
        return null;
    }
}
