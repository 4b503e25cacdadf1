/*
 * Holds a closed polygon of area points, marked as road, movable or inaccessible. While editing,
 * the gizmo pass gathers the child PathPointMark objects, sorts them by the number in their names,
 * and copies their positions into vec3PointList with the first point repeated at the end. In play
 * mode the stored list is used as it is. IsPointInside and SegmentCross both work on that closed
 * list in the x-z plane.
 */
using UnityEngine;
using System.Collections.Generic;
using GameResource;
using PelsaVia.StaticData;

/// <summary>
/// 生成路,障碍，陷阱等区域
/// </summary>
public class PathPolygonAreaMark : InstanceMark
{
 
    //岛的类型设置
    public EmPolygonAreaType areaType = EmPolygonAreaType.road;
    public PathPointMark[] goPointList = new PathPointMark[0];
    public Vector3[] vec3PointList = new Vector3[0];

    //在这里进行OnDrawGizmos转化成多边形点
    void OnDrawGizmos()
    {
        if (!Application.isPlaying)
        {
            goPointList = gameObject.GetComponentsInChildren<PathPointMark>();
            PathPointMark.SortPathPointByName(goPointList);
            // The extra slot holds a copy of the first point, so edge i always runs from entry i
            // to entry i+1, including the closing edge.
            if (vec3PointList.Length != goPointList.Length+1)
            {
                vec3PointList = new Vector3[goPointList.Length+1];  //位置数组改变
            }
            for (int i = 0; i < goPointList.Length; i++ )
            {
                if (goPointList[i] != null)
                {
                    vec3PointList[i] = goPointList[i].transform.position;
                }
            }
            vec3PointList[goPointList.Length] = vec3PointList[0];
        }

        Color c = Color.green;
        if (areaType == EmPolygonAreaType.road)
        {
            c = Color.green;
        }
        else if (areaType == EmPolygonAreaType.moveable)
        {
            c = Color.yellow;
        }
        else if (areaType == EmPolygonAreaType.inaccessible)
        {
            c = Color.red;
        }
        Gizmos.color = c;
        for (int i = 0; i < vec3PointList.Length; ++i)
        {          
            if (i < vec3PointList.Length - 1)
            {
                Gizmos.DrawLine(vec3PointList[i], vec3PointList[i + 1]);
            }
        }
    }

    /// <summary>
    /// An even-odd ray test in x-z. Each edge that straddles p.z, tested half-open so that shared
    /// vertices count once, toggles the flag if the edge crosses to the right of p. For example,
    /// with the square 0..10 and p = (5, _, 5), only the edge at x = 10 counts, so p is inside. The
    /// straddle check also ensures src.z ≠ dest.z before the division.
    /// </summary>
    public bool IsPointInside(Vector3 p)
    {
        bool Flag = false;
        Vector3 src = Vector3.zero;
        Vector3 dest = Vector3.zero;
        for (int i = 0; i < vec3PointList.Length - 1; i++)
        {
            src = vec3PointList[i];
            dest = vec3PointList[i+1];
            if ((src.z <= p.z && p.z < dest.z) || ((dest.z <= p.z) && (p.z < src.z)))
            {
                if (p.x < (src.x - dest.x) * (p.z - dest.z) / (src.z - dest.z) + dest.x)
                {
                    Flag = !Flag;
                }
            }
        }
        return Flag;
    }

    /// <summary>
    /// The list is cleared first. It collects the index i of each edge from vec3PointList[i] to
    /// [i+1] that the segment crosses, and the return value is the number of such edges.
    /// </summary>
    public int SegmentCross(Vector3 startPos, Vector3 targetPos, List<int> crossedEdges)
    {
        int count = 0;
        if (crossedEdges != null)
        {
            crossedEdges.Clear();
        }
        for (int i = 0; i < vec3PointList.Length - 1; ++i)
        {
            if (intersect3(vec3PointList[i], vec3PointList[i+1], startPos, targetPos))
            {
                count++;
                if (crossedEdges != null)
                {
                    crossedEdges.Add(i);
                }
            }
        }
        return count;
    }

    public static float determinant(float v1, float v2, float v3, float v4) 
    {
        return (v1 * v4 - v2 * v3);
    }
    /// <summary>
    /// Solves aa + namda(bb-aa) = cc + miu(dd-cc) in x-z using Cramer's rule. The segments meet
    /// when both parameters lie in 0..1, with endpoints included. A determinant near zero, meaning
    /// the segments are parallel or collinear, counts as no crossing.
    /// </summary>
    public static bool intersect3(Vector3 aa, Vector3 bb, Vector3 cc, Vector3 dd)
    {
        float delta = determinant(bb.x - aa.x, cc.x - dd.x, bb.z - aa.z, cc.z - dd.z);
        float inv_delta = 1f / delta;
        if ((delta <= 0.000001f) && (delta >= -0.000001f))  
        {
            return false;
        }
        float namda = determinant(cc.x - aa.x, cc.x - dd.x, cc.z - aa.z, cc.z - dd.z) * inv_delta;
        if ((namda > 1) || (namda < 0)) 
        {
            return false;
        }
        double miu = determinant(bb.x - aa.x, cc.x - aa.x, bb.z - aa.z, cc.z - aa.z) * inv_delta;
        if ((miu > 1) || (miu < 0))
        {
            return false;
        }
        return true;
    }
}
