/// <summary>
/// 路点，即地图上路径节点
/// </summary>
using UnityEngine;

public class PathPointMark : MonoBehaviour {
    public static float pointSize = 15;
    /// <summary>
    /// Each gizmo pass flattens the point's local y to 0, so while editing, road points stay level
    /// with their parent.
    /// </summary>
    void OnDrawGizmos()
    {
        Vector3 locPos = transform.localPosition;
        if (locPos.y != 0)
        {
            locPos.y = 0;
            transform.localPosition = locPos;
        }
        Gizmos.color = Color.grey;
        Gizmos.DrawSphere(transform.position, pointSize);
    }

    /// <summary>
    /// An in-place bubble sort by the number found in each name. This puts point_2 before point_10,
    /// which a plain string order would reverse. Names with no digits count as 0.
    /// </summary>
    public static void SortPathPointByName(PathPointMark[] pathPoints)
    {
        int n = pathPoints.Length;
        for (int k = 0; k < n - 1; k++)
        {
            for (int i = 0; i < n - 1 - k; i++)
            {
                if (IntFromString(pathPoints[i].name) > IntFromString(pathPoints[i + 1].name))
                {
                    PathPointMark tmp = pathPoints[i];
                    pathPoints[i] = pathPoints[i + 1];
                    pathPoints[i + 1] = tmp;
                }
            }
        }
    }

    /// <summary>
    /// Reads only the first run of digits and ignores any text after it. For example, "p12a3" gives
    /// 12, and a string with no digits gives 0.
    /// </summary>
    public static int IntFromString(string str)
    {
        int v = 0;
        bool vFlag = false;
        for (int i = 0; i < str.Length; ++i)
        {
            if (str[i] >= '0' && str[i] <= '9')
            {
                vFlag = true;
                v = v * 10 + str[i] - '0';
            }
            else if (vFlag)
            {
                break;
            }
        }
        return v;
    }
}
