using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡地图路径: the straight path through the level marks in order. pathLengthList[j] is the length
/// of the path from the first mark to mark j.
/// </summary>
public class PathUtil
{
    public static List<float> pathLengthList = new List<float>();

    private static List<Vector3> pathPoints = new List<Vector3>();

    public static void InitPath(FbLevelItemMark[] marks)
    {
        pathPoints.Clear();
        pathLengthList.Clear();
        float length = 0;
        for (int i = 0; i < marks.Length; i++)
        {
            Vector3 point = marks[i].transform.position;
            if (i > 0)
            {
                length += Vector3.Distance(pathPoints[i - 1], point);
            }
            pathPoints.Add(point);
            pathLengthList.Add(length);
        }
    }

    /// <summary>
    /// The point at distance t along segment seg (from mark seg to mark seg + 1).
    /// </summary>
    public static Vector3 GetPathPosition(int seg, float t)
    {
        Vector3 from = pathPoints[seg];
        Vector3 to = pathPoints[seg + 1];
        float segLength = pathLengthList[seg + 1] - pathLengthList[seg];
        if (segLength <= 0)
            return from;
        return Vector3.Lerp(from, to, t / segLength);
    }

    public static void DrawPathGizmos(Color color)
    {
        Gizmos.color = color;
        for (int i = 1; i < pathPoints.Count; i++)
        {
            Gizmos.DrawLine(pathPoints[i - 1], pathPoints[i]);
        }
    }
}
