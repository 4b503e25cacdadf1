/*
 * Turns an ordered set of road point marks into a smooth Catmull-Rom curve, and answers distance
 * and position queries along it. InitData must run first. It builds pathPointList, which is the
 * road points plus one extra control point at each end. It then samples the curve to fill
 * pathLengthList with the arc length up to each road point. InterpPathByDistance, GetNextPathPoint
 * and the closest-point queries all read those two arrays with matching indices. The class also
 * sweeps a trail renderer along the curve to show the route, lays out a polygon of pathWidth
 * around the straight road segments as child points, and answers portal interval and speed
 * questions.
 */
using UnityEngine;
using PelsaVia.StaticData;
using GameResource;

public enum EmPathType
{
    NONE,
    STAGE,//线段
    TOWER,//塔防
    MAP//世界地图
}

public class PathMark : InstanceMark
{
    /// <summary>
    /// Each curve section between two neighbouring road points is sampled this many times. Every
    /// SAMPLE_NUMBER-th sample lands exactly on a road point, and that is where PathLength records
    /// a cumulative length.
    /// </summary>
    public const int SAMPLE_NUMBER = 30;    //平滑部分点与点间的采样数量

    public bool showPathLine = false;
    // 一些路径的属性
    public EmPathType pathType = EmPathType.NONE;//路径类型
    [HideInInspector]
    public PathPointMark[] roadPoints;//路径点
    [HideInInspector]
    public Vector3[] pathPointList = null;//带头尾控制点的路径点列表
    [HideInInspector]
    public float[] pathLengthList;//各个点的路径长度列表

    public float pathLength = 0;//线段类型怪兽路径长度
    public PathPolygonAreaMark polygonArea;//路径多边形
    public float pathWidth = 0;//路径宽度

    public float startPos = 0;// 怪兽开始位置
    public float endPos;// 传送位结束位置
    public float transferTime = 0; // 传送所用时间
    public float startDistance = 0;// 传送起点离从头开始走的距离
    public float endDistance = 0;// 传送终点离从头开始走的距离
    public Vector3 startPosVec3;//传送起点
    public Vector3 endPosVec3;//传送的终点

    public PathPortalMark portalStart;
    public PathPortalMark portalEnd;

    public float loopDistance;//怪兽最大可以走多远的距离
    /// <summary>
    /// Set by InitData as pathLength * loopDistance. For example, loopDistance 1.5 on a 200-long
    /// path gives 300.
    /// </summary>
    public float loopDistanceReal;//怪兽最大可以走多远的距离
    public Vector3 loopEndPos;//走到最大距离的位置
    public Vector3 segmentViewer;//判断怪物往那个路线走的位置

    [HideInInspector]
    public bool isMapRoadPath = false;//是否地图路径
    private float trailTime = 0;
    private bool showTrail = false;
    private TrailRenderer trailRenderer = null;
    private const float SHOW_LINE_DURATION = 3;
    private const float SHOWTRAIL_START = -0.2f;
    private const float SHOWTRAIL_END = 1.2f;
    /// <summary>
    /// This value is shared by every PathMark. Each newly shown path starts its sweep here and then
    /// moves the shared start back by 0.2, wrapping by +1 once it drops below -1.2. As a result,
    /// paths shown together sweep out of step with each other.
    /// </summary>
    private static float startPercent = 0;
    /// <summary>
    /// This is the sweep position as a fraction of pathLength. It runs from -0.2 to 1.2, and the
    /// drawn position is clamped to 0..1, so the trail pauses briefly at each end.
    /// </summary>
    private float showPercent = SHOWTRAIL_START;

    /// <summary>
    /// Turns the trail on or off. When turning it on, it picks the staggered start fraction and
    /// restores the prefab's trail time, which a finished sweep had set to 0.
    /// </summary>
    public void ShowPathLine(bool show)
    {
        showTrail = show;
        if (show)
        {
            showPercent = startPercent;
            startPercent += SHOWTRAIL_START;
            if (startPercent < -SHOWTRAIL_END)
            {
                startPercent += 1;
            }
            if (trailRenderer != null)
            {
                trailRenderer.enabled = true;
                trailRenderer.time = trailTime;
            }
        }
        else
        {
            if (trailRenderer != null)
            {
                trailRenderer.enabled = false;
            }
        }
    }

    /// <summary>
    /// Advances the sweep by one step each time it is called. A show request starts the trail if it
    /// is hidden. A hide request does not cut the trail at once: the sweep keeps running until it
    /// wraps back to -0.2, and only then is the trail hidden. Nothing happens at all unless
    /// showPathLine is set.
    /// </summary>
    public void UpdatePathLineShow(bool show)
    {
        if (!showPathLine)
        {
            return;
        }
        //需要显示
        if (show)
        {
            if (!showTrail)
            {
                ShowPathLine(true);
            }
        }
        else
        {
            if (showTrail)
            {
                // The value -0.2 is only reached exactly at the start of a sweep, either right
                // after a wrap or at the initial value. This is the point where hiding does not
                // clip a trail that is partway across.
                if (showPercent == -0.2f)
                {
                    ShowPathLine(false);
                    return;
                }
            }
            else
            {
                return;
            }
        }
        float per = showPercent;
        if (per < 0)
        {
            per = 0;
        }
        else if (per > 1)
        {
            per = 1;
        }
        Vector3 pos = InterpPathByDistance(pathLength * per);
        // The trail object is created on the first call from the PathTrail resource and parented
        // to this path. Its prefab trail time is kept in trailTime so it can be restored later.
        if (trailRenderer == null)
        {
            GameObject prefabGo = Resources.Load("PathTrail") as GameObject;
            GameObject trailGo = Object.Instantiate(prefabGo, pos, Quaternion.identity) as GameObject;
            trailGo.transform.parent = transform;
            trailRenderer = trailGo.GetComponent<TrailRenderer>();
            trailTime = trailRenderer.time;
        }
        else
        {
            trailRenderer.transform.position = pos;
        }
        if (showPercent == -0.2f)
        {
            trailRenderer.time = trailTime;
        }
        // The step is capped at 0.033 s, so a slow frame cannot jump the sweep forward. At the
        // normal rate the fraction grows by 1/3 per second, so a full -0.2..1.2 cycle takes about
        // 4.2 s.
        float delta = Time.deltaTime;
        if (delta > 0.033f)
        {
            delta = 0.033f;
        }
        showPercent += (delta / SHOW_LINE_DURATION);
        // After the wrap, the trail time is set to 0 so the old trail points expire immediately
        // and the jump back to the start leaves no line.
        if (showPercent > 1.2f)
        {
            showPercent = -0.2f;
            trailRenderer.time = 0f;
        }
    }

    /// <summary>
    /// The order of steps matters. PathLength evaluates the curve through pathPointList, and
    /// InterpPathByDistance reads the pathLengthList that PathLength fills.
    /// </summary>
    public void InitData()
    {
        PathControlPointGenerator();
        pathLength =  PathLength(roadPoints.Length);
        loopDistanceReal = pathLength * loopDistance;
        // Only the fractional part of loopDistance places loopEndPos along one pass of the path.
        // For example, 2.25 puts it at a quarter of pathLength. A whole number, including 0, uses
        // 0.999 instead, which puts the point near the path's end rather than its start.
        int loopCount = (int)loopDistance;
        float loopT = loopDistance - loopCount;
        if (loopT == 0)
        {
            loopT = 0.999f;
        }
        loopEndPos = InterpPathByDistance(loopT * pathLength);
    }

    // 根据路点列表生成头尾额外控制的控制点列表
    public void PathControlPointGenerator()
    {
        int listLength = roadPoints.Length + 2;

        // The array is only reallocated when the number of road points changes. Otherwise the
        // existing array is overwritten in place.
        if (pathPointList ==null || listLength != pathPointList.Length)
        {
            pathPointList = new Vector3[listLength];    //初始化长路径数据大小
        }
        
        for (int i = 1; i < pathPointList.Length-1; i++)
        {
            pathPointList[i] = roadPoints[i-1].transform.position;

        }
        // 如果是闭合曲线，首位两个控制点就是pathNodes[n-2]和pathNodes[1]
        if (pathPointList[1] == pathPointList[listLength - 2])
        {
            // When the first and last road points coincide, the end control points wrap around the
            // loop. The start control point takes the second-to-last road point and the end
            // control point takes the second road point, so the curve stays smooth across the
            // join.
            pathPointList[0] = pathPointList[listLength - 3];
            pathPointList[listLength - 1] = pathPointList[2];
        }   
        else
        {
            // For an open path, each end point is mirrored through its neighbour. For example,
            // road points (0,0,0) and (10,0,0) give a start control point of (-10,0,0).
            pathPointList[0] = pathPointList[1] + (pathPointList[1] - pathPointList[2]);
            pathPointList[listLength - 1] = pathPointList[listLength - 2] + (pathPointList[listLength - 2] - pathPointList[listLength - 3]);
        }
    }
    
    // 每两个路点之间有SAMPLE_NUMBER个采样点
    //有几个路点就有几段距离
    public float PathLength( int pathPoints)
    {
        // Needs the pathPointList built by PathControlPointGenerator. It steps t uniformly over
        // (pathPoints-1)*SAMPLE_NUMBER samples and sums the chord lengths between them as the arc
        // length.
        pathLengthList = new float[pathPoints + 2];

        int countLength = 2;
        float lengthTotal = 0.0f;
        Vector3 start = InterpPath(0);
        int iterations = (pathPoints - 1) * SAMPLE_NUMBER;    //总采样数量大于实际路点数*采样数
        for (int i = 1; i <= iterations; ++i)
        {
            float t = i / (float)iterations;
            //插入路点
            Vector3 end = InterpPath(t);
            lengthTotal += Vector3.Distance(start, end);
            // Sample i = 30k is the end of section k, which is road point k. Its total is stored
            // at index k+1, the same index that point has in pathPointList.
            if (i % SAMPLE_NUMBER == 0)
            {
                pathLengthList[countLength] = lengthTotal;
                countLength++;
            }
            start = end;
        }
        //计算起始点和结束点的路径长度
        pathLengthList[0] = -pathLengthList[2];
        pathLengthList[1] = 0.0f;
        // The entry for the end control point extends the last segment's length once more. For
        // example, totals of 40 and 55 give 70.
        pathLengthList[countLength] = pathLengthList[countLength - 1] + pathLengthList[countLength - 1] - pathLengthList[countLength - 2];
        return lengthTotal; //实际路径总长度
    }

    /// <summary>
    /// A linear scan finds the first road point whose cumulative length exceeds dist, and the curve
    /// section just before that point is used. The fraction of that section's arc length then
    /// serves as the spline parameter. For example, with lengths {-10,0,10,25,40}, dist 12 stops at
    /// index 3, uses section 2, and gives a fraction of (12-10)/(25-10) ≈ 0.13.
    /// </summary>
    public Vector3 InterpPathByDistance(float dist)
    {
        int arrayCount = 1;
        for (; arrayCount < pathLengthList.Length-1; arrayCount++)
        {
            if (dist < pathLengthList[arrayCount])
            {
                break;
            }
        }
        int tempIndex = arrayCount - 1;//取在该距离位置的前一个路点
        // The index is clamped so that tempIndex-1 through tempIndex+2 are always valid control
        // point indices.
        tempIndex = Mathf.Clamp(tempIndex, 1, pathPointList.Length - 3);
        // Computed after clamping, so distances below 0 or beyond the path give a fraction
        // outside 0..1 on the end segment and the curve is extrapolated.
        float lerpTemp = (dist - pathLengthList[tempIndex]) / (pathLengthList[tempIndex + 1] - pathLengthList[tempIndex]);
        Vector3 p0 = pathPointList[tempIndex - 1];//路点索引-1开始取最近的4个路点
        Vector3 p1 = pathPointList[tempIndex];
        Vector3 p2 = pathPointList[tempIndex + 1];
        Vector3 p3 = pathPointList[tempIndex + 2];
        return 0.5f * ((-p0 + 3f * p1 - 3f * p2 + p3) * (lerpTemp * lerpTemp * lerpTemp)
            + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (lerpTemp * lerpTemp)
            + (-p0 + p2) * lerpTemp
            + 2f * p1);
    }
    /// <summary>
    /// Catmull-Rom曲线公式,p为末位置列表,t是比例参数range(0.0f, 1.0f) 
    /// </summary>
    /// <param name="t"></param>
    /// <returns></returns>
    public Vector3 InterpPath(float t)
    {
        // Here t runs from 0 to 1 over the whole path, and each section gets an equal share of t
        // whatever its length. For example, with 4 road points there are 3 sections, so t = 0.5
        // gives section 1 with a local fraction of 0.5.
        int numSections = pathPointList.Length - 3;
        // The section index is capped so that t = 1 evaluates the last section at a local fraction
        // of 1, instead of reading past the last control point.
        int curPoint = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
        float curLerp = t * numSections - curPoint;

        Vector3 p0 = pathPointList[curPoint + 0];
        Vector3 p1 = pathPointList[curPoint + 1];
        Vector3 p2 = pathPointList[curPoint + 2];
        Vector3 p3 = pathPointList[curPoint + 3];

        return 0.5f * ((-p0 + 3f * p1 - 3f * p2 + p3) * (curLerp * curLerp * curLerp)
            + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (curLerp * curLerp)
            + (-p0 + p2) * curLerp
            + 2f * p1);
    }

    /// <summary>
    /// 得到路径上，我还要走多远才到下一个路点
    /// </summary>
    /// <param name="curDist">点相对于路径的运动距离</param>
    /// <param name="curPos">点相对于路径的位置</param>
    /// <param name="nextPoint">下一个要去的路点先后（1something, 2something...)</param>
    public float GetMyPathDistance(float curDist, Vector3 curPos, out int nextPoint)
    {
        nextPoint = GetNextPathPoint(curDist);
        // The result approximates the walked distance: it is the cumulative length at the next
        // road point minus the straight-line distance from curPos to that point.
        return pathLengthList[nextPoint] - (curPos - pathPointList[nextPoint]).magnitude;
    }

    public int GetNextPathPoint(float curDist)
    {
        // This default is returned when curDist is at or beyond every road point's length. It is
        // the index of the last road point.
        int nextPoint = pathLengthList.Length - 2;
        int index = 1;
        for (; index < pathLengthList.Length-2; index++)
        {
            // A strict comparison is used, so curDist 0 skips index 1, whose length is 0, and
            // returns 2, the second road point. Any negative curDist returns 1.
            if (pathLengthList[index] - curDist > 0)
            {
                nextPoint = index;
                break;
            }
        }
        return nextPoint;
    }

    /// <summary>
    /// Returns a squared distance. While a road point follows the next one, the result is the
    /// smaller of the squared x-z distances to the straight segments either side of the next road
    /// point. Near the end it falls back to the full 3D squared distance to the next road point.
    /// </summary>
    public float GetDistance2ToPath(float curDist, Vector3 pos)
    {
        int nextIndex = GetNextPathPoint(curDist);
        if (nextIndex < pathLengthList.Length - 3)
        {
            float d1 = PointSegmentDist(pos, pathPointList[nextIndex - 1], pathPointList[nextIndex]);
            float d2 = PointSegmentDist(pos, pathPointList[nextIndex], pathPointList[nextIndex+1]);
            if (d1 > d2)
            {
                return d2;
            }
            else
            {
                return d1;
            }
        }
        return (pos-pathPointList[nextIndex]).sqrMagnitude;
    }

    /// <summary>
    /// 得到离点curPos最近的路点距离
    /// </summary>
    /// <param name="curPos"></param>
    /// <param name="curDist"></param>
    /// <returns></returns>
    public float GetClosestPathPoint(Vector3 curPos, float curDist)
    {
        int nextIndex = GetNextPathPoint(curDist);
        if (nextIndex < pathLengthList.Length - 3)
        {
            float d1 = PointSegmentDist(curPos, pathPointList[nextIndex - 1], pathPointList[nextIndex]);
            float d2 = PointSegmentDist(curPos, pathPointList[nextIndex], pathPointList[nextIndex + 1]);
            if (d1 > d2)
            {
                nextIndex++;
            }
        }
        //希望转4次后的长度误差几乎不存在，可以转小一点
        float n1 = pathLengthList[nextIndex - 1];
        float n2 = pathLengthList[nextIndex];
        Vector3 p1 = pathPointList[nextIndex - 1];
        Vector3 p2 = pathPointList[nextIndex];
        float v1 = (curPos - p1).sqrMagnitude;
        float v2 = (curPos - p2).sqrMagnitude;
        for (int i = 0; i < 4; ++i)
        {
            float mid = (n1 + n2) * 0.5f;
            Vector3 pmid = InterpPathByDistance(mid);
            float vmid = (curPos - pmid).sqrMagnitude;
            if (v1 > v2)
            {
                v1 = vmid;
                p1 = pmid;
                n1 = mid;
            }
            else
            {
                v2 = vmid;
                p2 = pmid;
                n2 = mid;
            }
        }
        float ret = Mathf.Sqrt(v2);
        return n2 + ret;
    }

    /// <summary>
    /// Treats the line through point1 and point2 as Ax + By + C = 0 in the x-y plane. It returns
    /// the signed value at point divided by A*A + B*B, the squared length of point1 to point2.
    /// </summary>
    public static float PointLineDist(Vector3 point, Vector3 point1, Vector3 point2)
    {
        float A = point1.y - point2.y;
        float B = point2.x - point1.x;
        float C = point1.x * point2.y - point2.x * point1.y;
        return (A * point.x + B * point.y + C) / (A * A + B * B);
    }

    /// <summary>
    /// Returns the squared x-z distance from p to the segment p1-p2. Here r is the dot product of
    /// (p2-p1) and (p-p1). For example, p1 = (0,0,0), p2 = (10,0,0) and p = (4,0,3) give r = 40 and
    /// r1 = 100, so the foot point is at fraction 0.4, which is (4,0), and the result is 9.
    /// </summary>
    public static float PointSegmentDist(Vector3 p, Vector3 p1, Vector3 p2)
    {
        float r = (p2.x - p1.x) * (p.x - p1.x) + (p2.z - p1.z) * (p.z - p1.z);
        if (r <= 0)
        {
            return (p.x - p1.x) * (p.x - p1.x) + (p.z - p1.z) * (p.z - p1.z);
        }
        float r1 = (p2.x - p1.x) * (p2.x - p1.x) + (p2.z - p1.z) * (p2.z - p1.z);
        if (r >= r1)
        {
            return (p.x - p2.x) * (p.x - p2.x) + (p.z - p2.z) * (p.z - p2.z);
        }
        float s = r / r1;
        float x = p1.x + (p2.x - p1.x) * s;
        float y = p1.z + (p2.z - p1.z) * s;
        return (p.x - x) * (p.x - x) + (p.z - y) * (p.z - y);
    }

    /// <summary>
    /// Needs a child PathPolygonAreaMark. Each pair of neighbouring road points becomes four
    /// corners offset by half of pathWidth on either side. Left-side corners fill outList from the
    /// front and right-side corners fill it from the back. The list therefore runs out along one
    /// side and back along the other, as a closed outline.
    /// </summary>
    public void GeneratePolygon()
    {
        polygonArea = gameObject.GetComponentInChildren<PathPolygonAreaMark>();
        if (polygonArea == null)
        {
            Debug.LogError("只节点中缺少PolygonAreaMark节点");
            return;
        }
        Vector3[] outList = new Vector3[(roadPoints.Length - 1) * 4];
        int left = 0;
        int right = outList.Length - 1;
        for (int i = 0; i < roadPoints.Length - 1; i++)
        {
            Vector3 v1 = roadPoints[i].transform.position;
            Vector3 v2 = roadPoints[i + 1].transform.position;

            Vector3[] v = new Vector3[4];
            // The corners are built relative to the first point of the pair and moved back by v1
            // after the offsets are applied.
            v2 -= v1;
            v[0] = Vector3.zero;
            v[1] = Vector3.zero;
            v[2] = v2;
            v[3] = v2;

            bool isSame = v1.z - v2.z > -0.000001f && v1.z - v2.z < 0.000001f;
            float k = v2.x / v2.z;
            float sinA = 1 / Mathf.Sqrt(1 + k * k);
            float cosA = k / Mathf.Sqrt(1 + k * k);
            float w = pathWidth / 2;
            // These quadrant sign changes make (sinA, cosA) the unit perpendicular to the segment
            // in the x-z plane. For example, a direction of (dx > 0, dz ≥ 0) gives (-dz, dx) /
            // length.
            if (cosA < 0)
            {
                cosA = -cosA;
            }
            if (v2.x > 0 && v2.z >= 0)
            {
                sinA = -sinA;
            }
            else if (v2.x <= 0 && v2.z > 0)
            {
                sinA = -sinA;
                cosA = -cosA;
            }
            else if (v2.x < 0 && v2.z <= 0)
            {
                cosA = -cosA;
            }
            // When |dx/dz| is above 50, the segment runs almost along x. In that case the offset
            // is applied purely along z, with its sign taken from dx. This also covers dz = 0,
            // where k is infinite.
            isSame = System.Math.Abs(k) > 50;
            if (isSame)
            {
                if (v2.x < 0)
                {
                    w = -w;
                }
                v[0].z += w;
                v[1].z -= w;

                v[2].z += w;
                v[3].z -= w;
            }
            else
            {
                v[0].x += w * sinA;
                v[0].z += w * cosA;
                v[1].x -= w * sinA;
                v[1].z -= w * cosA;

                v[2].x += w * sinA;
                v[2].z += w * cosA;
                v[3].x -= w * sinA;
                v[3].z -= w * cosA;
            }
            v1 = roadPoints[i].transform.position;
            v[0] += v1;
            v[1] += v1;
            v[2] += v1;
            v[3] += v1;
            outList[left] = v[0];
            left++;
            outList[left] = v[2];
            left++;
            outList[right] = v[1];
            right--;
            outList[right] = v[3];
            right--;
        }
        for (int i = 0; i < outList.Length; i++)
        {
            GameObject go = new GameObject();
            go.AddComponent<PathPointMark>();
            go.transform.parent = polygonArea.transform;
            go.transform.position = outList[i];
            // The numbered names matter: PathPolygonAreaMark orders its points by the number in
            // each name.
            go.name = "point_" + (i + 1).ToString();
        }
    }

    public bool IsInPortal(float p)
    {
        // An endPos of zero or less turns the portal off entirely.
        if (endPos <= 0)
        {
            return false;
        }
        // The interval is half-open: startDistance is inside the portal, and endDistance is not.
        if (p >= startDistance && p < endDistance)
        {
            return true;
        }
        return false;
    }

    public float GetPortalSpeed()
    {
        // A transferTime of 0 is treated as a near-instant jump and returns a very large speed,
        // instead of dividing by zero.
        if (transferTime == 0)
        {
            return 100000f;
        }
        // Returns the portal's length covered per unit of transferTime.
        return (endDistance - startDistance) / transferTime;
    }

    public void ShowStartEffect()
    {
        if (portalStart != null)
        {
            portalStart.ShowEffect();
        }
    }

    public void ShowEndEffect()
    {
        if (portalEnd != null)
        {
            portalEnd.ShowEffect();
        }
    }
}
