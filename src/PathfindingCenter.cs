/*
 * Keeps the scene's path data in static state and answers two kinds of query: routes between
 * ground points, and spawn spots for enemies around the hero. Awake sets the instance. Init then
 * gathers PathMark children and sorts polygon area marks into road, moveable and inaccessible
 * lists, which every query reads. CalculatePath tests the straight segment against those polygons
 * and, when it crosses a boundary, detours along the crossed polygon's vertices. EnemyPositioning
 * gives each actor an angular arc around the hero and tries basic, inserted, then random placement
 * against the arcs already in a PositioningDataList, checking each candidate against the road
 * area.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PathfindingCenter : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. Init reads children through it, and
    /// UpdateShowPathLine and GetEnemyPathData return early while it is null.
    /// </summary>
    public static PathfindingCenter instance;

    /// <summary>
    /// Part of the two neighbouring arcs' summed range that must stay free, beyond the new arc's
    /// own range, before StandBetween or InsertedPositioning will centre an actor between them.
    /// </summary>
    public const float INSERT_POSITIONING_RESERVE = 0.49f;
    public const float POSITIONING_RANGE = 180f;

    /// <summary>
    /// Filled by Init from the component's children and set to null by Clear, so path-mark queries
    /// need Init to have run.
    /// </summary>
    public static PathMark[] pathMarks = null;

    /// <summary>
    /// These lists are shared by all queries. CalculatePath, IsPointInRoadArea and IsCrossRoadEdge
    /// use only element 0 of roadArea, and CalculatePath uses only element 0 of moveableArea.
    /// </summary>
    public static List<PathPolygonAreaMark> roadArea = new List<PathPolygonAreaMark>();
    public static List<PathPolygonAreaMark> moveableArea = new List<PathPolygonAreaMark>();
    public static List<PathPolygonAreaMark> inaccessibleArea = new List<PathPolygonAreaMark>();
    /// <summary>
    /// Polygon vertices gathered by FindPathViaCrossedEdges for the detour being built. The list is
    /// cleared at the start of each call and reused.
    /// </summary>
    public static List<Vector3> capturedEdges = new List<Vector3>();
    /// <summary>
    /// Shared scratch list. CalculatePath and CrossInaccessibleArea pass it to SegmentCross, and
    /// FindPathViaCrossedEdges then reads its first two entries as edge indices.
    /// </summary>
    static List<int> crossedEdges = new List<int>(); //存储穿过可移动无障碍区域的边线id    

    /// <summary>
    /// Reset by each EnemyPositioning call and incremented by every IsPosAvailable call, so
    /// afterwards it holds that call's attempt count.
    /// </summary>
    public static int tryedPosCount = 0;    //调整出生点的尝试次数
    public static string userName=string.Empty;

    /// <summary>
    /// The instance must be assigned before Init, which reads the children through it.
    /// </summary>
    void Awake()
    {
        instance = this;
        Init();

        FastMath.Init();
    }

    void OnDestroy()
    {
        // The static lists outlive this component, so they are emptied here before the instance
        // goes away.
        Clear();
        instance = null;
    }

    /// <summary>
    /// Appends to the static lists without clearing them, so Clear has to run between two Init
    /// calls. Area marks whose type is not road, moveable or inaccessible are left out of every
    /// list.
    /// </summary>
    public static void Init() 
    {
        
        pathMarks = instance.GetComponentsInChildren<PathMark>();
        foreach (PathMark pathmark in pathMarks)
        {
            pathmark.InitData();
        }

        PathPolygonAreaMark[] tempArray = instance.GetComponentsInChildren<PathPolygonAreaMark>();
        foreach (PathPolygonAreaMark areaMark in tempArray)
        {
            if (areaMark.areaType == EmPolygonAreaType.road)
            {
                roadArea.Add(areaMark);
            }
            else if (areaMark.areaType == EmPolygonAreaType.moveable)
            {
                moveableArea.Add(areaMark);
            }
            else if (areaMark.areaType == EmPolygonAreaType.inaccessible)
            {
                inaccessibleArea.Add(areaMark);
            }
        }
    }

    public static void Clear() 
    {
        pathMarks = null;
        roadArea.Clear();
        moveableArea.Clear();
        inaccessibleArea.Clear();
    }

    /// <summary>
    /// Forwards the show flag to every path mark, and does nothing while no instance exists.
    /// </summary>
    public static void UpdateShowPathLine(bool show)
    {
        if (instance == null) return;
        for (int i = 0; i < pathMarks.Length; i++)
        {
            pathMarks[i].UpdatePathLineShow(show);
        }
    }

    //获得地图类型的路点
    public static PathMark GetEnemyPathData(int id)
    {
        // Returns the first mark that has the id and whose isMapRoadPath is false. A flagged mark
        // is skipped even when its id matches, and null comes back when no mark qualifies.
        if (instance == null) return null;
        for (int i = 0; i < pathMarks.Length; i++)
        {
            if (pathMarks[i].id == id && !pathMarks[i].isMapRoadPath)
                return pathMarks[i];
        }
        return null;
    }

    // 在出怪路点中找到离玩家当前位置最近路点的id
    public static int GetClosestPathId(float curDist, Vector3 pos)
    {
        // Keeps the mark with the smallest GetDistance2ToPath value. The strict comparison keeps
        // the earliest mark on a tie, and 0 is returned when pathMarks is empty.
        float nearestDistance = float.MaxValue;
        int nearestId = 0;

        foreach (PathMark path in pathMarks)
        {
            float fTempDis = path.GetDistance2ToPath(curDist, pos);

            if (nearestDistance > fTempDis)
            {
                nearestDistance = fTempDis;
                nearestId = path.id;
            }
        }

        return nearestId;
    }

    
    /// <summary>
    /// Returns a status and, only on success, replaces outPath with a polyline from start to
    /// target. Every failure returns before outPath is touched.
    /// </summary>
    public static EmPathfindingError CalculatePath(Vector3 startPos, Vector3 targetPos, List<Vector3> outPath)
    {
        // Only the first road polygon counts, and a target outside it fails before any crossing
        // test.
        if (!roadArea[0].IsPointInside(targetPos))
        {
            TDDebug.LogPath("CalculatePath: target pos(" + targetPos + ") is not in road area.");
            return EmPathfindingError.failed_outOfRoad;
        }

        // Counts the edges of the first moveable polygon that the segment crosses. A count of 1 is
        // rejected as inaccessible and more than 2 as unsupported, so only 0 or 2 reach the
        // routing below.
        int surroundingCount = moveableArea[0].SegmentCross(startPos, targetPos, crossedEdges);
        if (surroundingCount == 1)
        {
            TDDebug.LogPath("CalculatePath: target pos is out of road.");
            return EmPathfindingError.failed_inaccessible;
        }
        else if (surroundingCount > 2)
        {
            TDDebug.LogPath("CalculatePath: the path to target pos has too many barrier.");
            return EmPathfindingError.failed_unsupported;
        }

        
        // This runs after the crossing count, so a target inside any inaccessible polygon fails
        // even when the straight segment is clear.
        if (IsPointInInaccessibleArea(targetPos))
        {
            return EmPathfindingError.failed_inaccessible;
        }
        if (surroundingCount == 0)
        {
            // With no moveable-boundary crossing, the first inaccessible polygon the segment
            // crosses is routed around, reusing crossedEdges for its edge indices. If no polygon
            // is crossed, the path is just the two endpoints.
            PathPolygonAreaMark inaccessiblePolygon = CrossInaccessibleArea(startPos, targetPos, crossedEdges);
            if (inaccessiblePolygon != null)
            {
                FindPathViaCrossedEdges(startPos, targetPos, crossedEdges, inaccessiblePolygon, outPath);
            }
            else
            {
                if (outPath.Count > 0) outPath.Clear();
                outPath.Add(startPos);
                outPath.Add(targetPos);
            }
        }
        else
        {
            // Two crossings: the detour follows the moveable polygon between the two crossed
            // edges.
            FindPathViaCrossedEdges(startPos, targetPos, crossedEdges, moveableArea[0], outPath);
        }
               
        return EmPathfindingError.success;
    }

    /// <summary>
    /// Builds the detour from the first two entries of inCrossedEdges, read as indices into
    /// PolygonArea.vec3PointList, where edge k runs from point k to point k + 1.
    /// </summary>
    static void FindPathViaCrossedEdges(Vector3 startPos, Vector3 targetPos, List<int> inCrossedEdges, PathPolygonAreaMark PolygonArea, List<Vector3> outPath)
    {
        int indexBegin = inCrossedEdges[0];
        int indexEnd = inCrossedEdges[1];
        bool CorrectOrder = false;
        bool IsReversed= false;

        if (indexBegin > indexEnd)
        {
            // Swaps the pair by addition and subtraction so indexBegin is the smaller. For begin 7
            // and end 3: begin becomes 10, end becomes 7, then begin becomes 3.
            indexBegin += indexEnd;
            indexEnd = indexBegin - indexEnd;
            indexBegin -= indexEnd;
        }

        // Compares the number of edges walked forward from indexBegin to indexEnd with the number
        // walked the other way round; the two counts add up to Length - 1. With 11 points, edges 3
        // and 7 give 4 against 6, so the forward walk is taken. Edges 1 and 8 give 7 against 3, so
        // the wrap-around walk is taken.
        CorrectOrder = indexEnd - indexBegin < PolygonArea.vec3PointList.Length - 1 - indexEnd + indexBegin;

        capturedEdges.Clear();

        if (CorrectOrder)
        {
            // Takes points indexBegin through indexEnd + 1, which covers both ends of each crossed
            // edge and every point between them. Edges 3 and 7 yield points 3 to 8.
            for (int i = indexBegin; i <= indexEnd; i++)
            {
                capturedEdges.Add(PolygonArea.vec3PointList[i]);
            }
            capturedEdges.Add(PolygonArea.vec3PointList[indexEnd + 1]);
        }
        else
        {
            // Walks from indexEnd to the last point, restarts at index 1 and ends at indexBegin +
            // 1, so index 0 is never taken here. With 11 points and edges 1 and 8, this yields
            // points 8, 9, 10, 1 and 2.
            for (int i = indexEnd; i < PolygonArea.vec3PointList.Length; i++)
            {
                capturedEdges.Add(PolygonArea.vec3PointList[i]);
            }
            for (int i = 1; i <= indexBegin; i++)
            {
                capturedEdges.Add(PolygonArea.vec3PointList[i]);
            }
            capturedEdges.Add(PolygonArea.vec3PointList[indexBegin + 1]);
        }

        // When the chain's first-to-last direction opposes start-to-target, the endpoints are
        // swapped so the start-side trimming works from the chain's first end. The output below is
        // written backwards, so outPath still begins at the caller's start.
        IsReversed = Vector3.Dot(capturedEdges[capturedEdges.Count - 1] - capturedEdges[0], targetPos - startPos) < 0f;
        if (IsReversed)
        {
            Vector3 inTemp = startPos;
            startPos = targetPos;
            targetPos = inTemp;
        }
        //投射3点一线;起始目标两点组成的线段，与其他障碍线段是否相交;如果不相交则认为是要获得的点
        int iLeft = 1;
        int iRight = capturedEdges.Count - 2;
        // The first and last chain points are the outer ends of the crossed edges, and they never
        // enter the path. From the start side, iLeft advances to each point i whose sight line
        // from startPos crosses none of the chain edges before edge i - 1, stopping at the first
        // blocked point. iRight does the same from the target side against later edges. With 6
        // chain points, iLeft starts at 1, iRight at 4, and points 2 to 4 are tested.
        for (int i = 2; i < capturedEdges.Count - 1; ++i)
        {
            bool isNearest = false;
            for (int j = 0; j < i - 1; ++j)
            {
                if (PathPolygonAreaMark.intersect3(startPos, capturedEdges[i], capturedEdges[j], capturedEdges[j + 1]))
                {
                    isNearest = true;
                    break;
                }                
            }

            if (isNearest) break;
            iLeft = i;
        }

        for (int i = capturedEdges.Count - 2; i > 0; --i)
        {
            bool isNearest = false;
            for (int j = i + 1; j < capturedEdges.Count - 1; ++j)
            {
                if (PathPolygonAreaMark.intersect3(targetPos, capturedEdges[i], capturedEdges[j], capturedEdges[j + 1]))
                {
                    isNearest = true;
                    break;
                }
            }

            if (isNearest) break;
            iRight = i;
        }

        // If iLeft ends above iRight, neither loop adds a point and the path is only the two
        // endpoints.
        outPath.Clear();
        // After the swap, targetPos holds the caller's start, so writing from it and walking down
        // from iRight restores start-to-target order.
        if (IsReversed)
        {
            outPath.Add(targetPos);
            for (int i = iRight; i >= iLeft; i--)
            {
                outPath.Add(capturedEdges[i]);
            }
            outPath.Add(startPos);
        }
        else
        {
            outPath.Add(startPos);
            for (int i = iLeft; i <= iRight; ++i)
            {
                outPath.Add(capturedEdges[i]);
            }
            outPath.Add(targetPos);
        }
    }

    /// <summary>
    /// Returns the first inaccessible polygon, in Init order, that the segment crosses. The same
    /// list is passed to each SegmentCross call in turn, and the detour reads it after the polygon
    /// that returned.
    /// </summary>
    static PathPolygonAreaMark CrossInaccessibleArea(Vector3 startPos, Vector3 targetPos, List<int> outCrossedEdges)
    {        
        foreach (PathPolygonAreaMark inaccessibleArea in inaccessibleArea)
        {
            if (inaccessibleArea.SegmentCross(startPos, targetPos, outCrossedEdges) > 0)
            {
                return inaccessibleArea;
            }
        }
       
        return null;
    }


    #region Util
 
    /// <summary>
    /// True if any moveable polygon contains the point, unlike the road checks below, which consult
    /// only roadArea[0].
    /// </summary>
    public static bool IsPointInMoveableArea(Vector3 point)
    {
        foreach (PathPolygonAreaMark polygon in moveableArea)
        {
            if (polygon.IsPointInside(point))
            {
                return true;
            }
        }
        return false;
    }

    static bool IsPointInInaccessibleArea(Vector3 point)
    {
        foreach (PathPolygonAreaMark polygon in inaccessibleArea)
        {
            if (polygon.IsPointInside(point))
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsPointInRoadArea(Vector3 point)
    {
        return roadArea[0].IsPointInside(point);
    }

    /// <summary>
    /// True when the segment crosses the first road polygon's boundary at least once. Null is
    /// passed because the crossed edge indices are not needed.
    /// </summary>
    public static bool IsCrossRoadEdge(Vector3 begin, Vector3 end)
    {
        return roadArea[0].SegmentCross(begin, end, null) > 0;
    }

    #endregion Util


    #region Positioning

    /// <summary>
    /// Places the actor with its arc computed at maxActorDist. If the actor already stands closer
    /// than that, it is pulled in to its current distance, never below minActorDist, keeping the
    /// chosen angle; halfRange and range keep their maxActorDist values. With min 2 and max 5, an
    /// actor 3 away ends at 3, one 1 away ends at 2, and one 6 away stays at 5.
    /// </summary>
    public static PositioningData EnemyPositioning(PositioningDataList posingList, Vector3 heroPos, Vector3 actorPos, float actorSize, float minActorDist, float maxActorDist)
    {
        PositioningData result = EnemyPositioning(posingList, heroPos, actorPos, actorSize, maxActorDist);
        if (result != null)
        {
            float curHeroActorDistSqr = (heroPos - actorPos).sqrMagnitude;
            if (curHeroActorDistSqr < maxActorDist * maxActorDist)
            {
                if (curHeroActorDistSqr < minActorDist * minActorDist)
                {
                    result.dist = minActorDist;
                }
                else
                {
                    result.dist = Mathf.Sqrt(curHeroActorDistSqr);
                }
                result.pos = CaculateRotatedPos(result, 0f, heroPos);
            }
        }
        return result;
    }

    /// <summary>
    /// Builds arc data for the actor's current bearing at actorDist, then tries the placement
    /// strategies in turn. The first non-null result is added to posingList and returned. Null
    /// means no spot was found and nothing was added.
    /// </summary>
    public static PositioningData EnemyPositioning(PositioningDataList posingList, Vector3 heroPos, Vector3 actorPos, float actorSize, float actorDist)
    {
        Vector3 heroActorDir = actorPos - heroPos;

        //写入新怪物的数据
        PositioningData posData = new PositioningData();
        // Scales the hero-to-actor direction to length actorDist, so the first candidate keeps the
        // actor's bearing.
        posData.pos = heroActorDir * actorDist / heroActorDir.magnitude + heroPos;
        posData.size = actorSize;
        posData.dist = actorDist;
        //从英雄的右方为出现点,0度开始逆时针转360度
        posData.polarPos = FastMath.facos(Vector3.Dot(heroActorDir.normalized, Vector3.right));
        // The acos result only covers 0 to 180, so a bearing with negative z is mapped to 360
        // minus that value: 90 with z < 0 becomes 270.
        if (heroActorDir.z < 0)
        {
            posData.polarPos = 360f - posData.polarPos;
        }

        // halfActorIndu is the half-angle that a chord of length actorSize subtends at radius
        // actorDist. halfRange doubles it and range doubles it again. With size 2 and dist 2,
        // asin(0.5) is 30, so halfRange is 60, range is 120, and the arc runs from polarPos - 60
        // to polarPos + 60.
        float halfActorIndu = FastMath.fasin(actorSize / (2 * actorDist));
        posData.halfRange = halfActorIndu * 2f;
        posData.range = posData.halfRange + posData.halfRange;
        posData.left = posData.polarPos + posData.halfRange;
        posData.right = posData.polarPos - posData.halfRange;
        CorrectLeftRight(posData);

        // Every candidate must keep its centre within 90 degrees either side of this first
        // bearing. x is the upper limit and y the lower; IsPosAvailable checks both.
        Vector2 posingRange = new Vector2(posData.polarPos + 90f, posData.polarPos - 90f);

        tryedPosCount = 0;
        PositioningData newPosData = null;
        //base positioning
        newPosData = BasicPositioning(posingList, posData, heroPos, posingRange);
        // Inserted placement runs only when there are at least two entries to pair up. Random
        // placement runs only when that also fails.
        if (newPosData == null)
        {
            //inserted positioning
            if (posingList.dataList.Count > 1)
            {
                newPosData = InsertedPositioning(posingList, posData, heroPos, posingRange);
            }
            if (newPosData == null)
            {
                //random positioning
                newPosData = RandomPositioning(posData, heroPos, posData.polarPos + 90f, posData.polarPos - 90f, posingRange);
            }
        }

        if (newPosData != null)
        {
            posingList.AddOrderly(newPosData);
        }
 
        return newPosData;
    }

    /// <summary>
    /// Works on a copy so that _posData keeps the first bearing and position, which serve as the
    /// road-crossing origin for every attempt. IsPosAvailable changes the copy only when it accepts
    /// a shift, so a failed try leaves it intact for computing the next offset.
    /// </summary>
    static PositioningData BasicPositioning(PositioningDataList posingList, PositioningData _posData, Vector3 heroPos, Vector2 posingRange)
    {
        PositioningData posData = new PositioningData();
        PositioningData.Copy(_posData, posData);
        float curRange = 0f;
        float curOffset = 0f;
        float tempOffset1 = 0f;
        float tempOffset2 = 0f;
        LinkedList<PositioningData> dataList = posingList.dataList;
        PositioningData first = null;
        PositioningData last = null;

        // With an empty list, the actor's own bearing is the only try.
        if (dataList.Count == 0)
        {
            if (IsPosAvailable(posData, 0f, heroPos, _posData.pos, posingRange))
            {
                return posData;
            }
        }
        else if (dataList.Count == 1)
        {
            first = dataList.First.Value;
            last = dataList.Last.Value;
            // An arc that does not overlap the single entry is tried in place. Otherwise two
            // shifts are computed: one puts the new right edge on the entry's left edge, the other
            // puts the new left edge on its right edge, and the smaller in magnitude is tried
            // first. An entry from 80 to 100 and a new arc from 90 to 110 give +10 and -30, so 100
            // to 120 is tried first, then 60 to 80.
            if (posData.right >= first.left || posData.left <= first.right)
            {
                if (IsPosAvailable(posData, 0f, heroPos, _posData.pos, posingRange))
                {
                    return posData;
                }
            }
            else
            {
                tempOffset1 = first.left - posData.right;
                tempOffset2 = first.right - posData.left;
                if (Mathf.Abs(tempOffset1) < Mathf.Abs(tempOffset2))
                {
                    curOffset = tempOffset1;
                    tempOffset1 = tempOffset2;
                    tempOffset2 = curOffset;
                }
                if (IsPosAvailable(posData, tempOffset2, heroPos, _posData.pos, posingRange))
                {
                    return posData;
                }
                if (IsPosAvailable(posData, tempOffset1, heroPos, _posData.pos, posingRange))
                {
                    return posData;
                }
            }
        }
        else
        {
            first = dataList.First.Value;
            last = dataList.Last.Value;
            // Tests whether each edge of the new arc falls within first.right to last.left. Both
            // inside goes straight to the gap search. Neither inside tries the arc in place.
            // Exactly one inside tries the gap that wraps past 360 between last and first. Any
            // failure falls through to the gap search.
            bool isNewBeyondLeft = posData.left >= first.right && posData.left <= last.left;
            bool isNewBeyondRight = posData.right >= first.right && posData.right <= last.left;
            if (isNewBeyondLeft && isNewBeyondRight)
            {
                //finding range in middle
                //do nothing
            }
            else 
            {
                if (!isNewBeyondLeft && !isNewBeyondRight)
                {
                    //data are beyond end arena, it is in the middle, positioning is ok.
                    if (IsPosAvailable(posData, 0f, heroPos, _posData.pos, posingRange))
                    {
                        return posData;
                    }
                }
                else
                {
                    if (BasicPositioningTryEndBeginArena(ref posData, first, last, heroPos, _posData.pos, posingRange))
                    {
                        return posData;
                    }
                }
            }
            //binarySearching
            LinkedListNode<PositioningData> preNode = posingList.GetImmediatelyInsertPos(posData);
            // The gap before preNode runs from its predecessor's left edge to its own right edge.
            // The second node is used when GetImmediatelyInsertPos returns null.
            if (preNode == null) preNode = posingList.dataList.First.Next;

            curRange = preNode.Value.right - preNode.Previous.Value.left;
            // A gap wide enough for the arc gets one try: in place if the arc already lies within
            // it, otherwise shifted by the smaller of the two offsets that bring an arc edge onto
            // a gap edge.
            if (curRange > posData.range)
            {
                if (preNode.Value.right >= posData.left && posData.right >= preNode.Previous.Value.left)
                {
                    if (IsPosAvailable(posData, 0f, heroPos, _posData.pos, posingRange))
                    {
                        return posData;
                    }
                }
                else
                {
                    tempOffset1 = preNode.Value.right - posData.left;
                    tempOffset2 = preNode.Previous.Value.left - posData.right;
                    if (Mathf.Abs(tempOffset2) > Mathf.Abs(tempOffset1))
                    {
                        tempOffset2 = tempOffset1;
                    }
                    if (IsPosAvailable(posData, tempOffset2, heroPos, _posData.pos, posingRange))
                    {
                        return posData;
                    }
                }
            }
            else
            {
                // Otherwise gaps are scanned forward from the node after preNode, then backward
                // from preNode's predecessor down to the gap after the first node. In each
                // direction only the first gap wider than the arc is tried, using the smaller of
                // its two shifts.
                LinkedListNode<PositioningData> tempData = preNode.Next;
                while (tempData != null)
                {
                    curRange = tempData.Value.right - tempData.Previous.Value.left;
                    if (curRange > posData.range)
                    {
                        tempOffset1 = tempData.Previous.Value.left - posData.right;
                        tempOffset2 = tempData.Value.right - posData.left;
                        if (Mathf.Abs(tempOffset1) > Mathf.Abs(tempOffset2))
                        {
                            tempOffset1 = tempOffset2;
                        }
                        if (IsPosAvailable(posData, tempOffset1, heroPos, _posData.pos, posingRange))
                        {
                            return posData;
                        }
                        else
                        {
                            break;
                        }
                    }
                    tempData = tempData.Next;
                }

                tempData = preNode.Previous;
                while (tempData.Previous != null)
                {
                    curRange = tempData.Value.right - tempData.Previous.Value.left;
                    if (curRange > posData.range)
                    {
                        tempOffset1 = tempData.Value.right - posData.left;
                        tempOffset2 = tempData.Previous.Value.left - posData.right;
                        if (Mathf.Abs(tempOffset1) > Mathf.Abs(tempOffset2))
                        {
                            tempOffset1 = tempOffset2;
                        }
                        if (IsPosAvailable(posData, tempOffset1, heroPos, _posData.pos, posingRange))
                        {
                            return posData;
                        }
                        else
                        {
                            break;
                        }
                    }
                    tempData = tempData.Previous;
                }
            }
 

            // The wrap-around gap is the last try for every case with several entries.
            if (BasicPositioningTryEndBeginArena(ref posData, first, last, heroPos, _posData.pos, posingRange))
            {
                return posData;
            }
        }

        return null;
    }

    /// <summary>
    /// Measures the gap from the last entry's left edge round through 360 to the first entry's
    /// right edge; last.left 300 and first.right 20 give 80. If the arc fits, two shifts are tried,
    /// smaller magnitude first: one puts its right edge on last.left, the other puts its left edge
    /// on first.right.
    /// </summary>
    static bool BasicPositioningTryEndBeginArena(ref PositioningData posData, PositioningData first, PositioningData last, Vector3 heroPos, Vector3 orgActorPos, Vector2 posingRange) 
    {
        float curOffSet = 0f;
        float tempOffSet = 0f;


        float curRange = first.right + 360 - last.left;
        if (curRange >= posData.range)
        {
            curOffSet = first.right - posData.left;
            tempOffSet = last.left - posData.right;
            if (Mathf.Abs(curOffSet) < Mathf.Abs(tempOffSet))
            {
                float tempFloat = curOffSet;
                curOffSet = tempOffSet;
                tempOffSet = tempFloat;
            }
            if (IsPosAvailable(posData, tempOffSet, heroPos, orgActorPos, posingRange))
            {
                return true;
            }
            if (IsPosAvailable(posData, curOffSet, heroPos, orgActorPos, posingRange))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Tries to centre the actor midway between two neighbours, allowing overlap with their
    /// reserved arcs as long as the INSERT_POSITIONING_RESERVE margin holds. It starts at the gap
    /// found for the actor's bearing, walks forward, then backward, and stops a direction once a
    /// wide-enough pair rejects its midpoint. Finally it tries the pair that wraps past 360.
    /// </summary>
    static PositioningData InsertedPositioning(PositioningDataList posingList, PositioningData _posData, Vector3 heroPos, Vector2 posingRange)
    {
        PositioningData posData = new PositioningData();
        PositioningData.Copy(_posData, posData);

        float curRange = 0f;
        float range = 0f;
        PositioningData first = posingList.dataList.First.Value;
        PositioningData last = posingList.dataList.Last.Value;
        bool shouldBreak = false;

        LinkedListNode<PositioningData> preNode = posingList.GetImmediatelyInsertPos(posData);
        if (preNode == null) preNode = posingList.dataList.First.Next;

        //try immediate positioning            first position contiguously right
        if (StandBetween(posingList, preNode, posData, heroPos, _posData.pos, posingRange, out shouldBreak))
        {
            return posData;
        }

        for (LinkedListNode<PositioningData> node = preNode.Next; node != null; node = node.Next)
        {
            if (StandBetween(posingList, node, posData, heroPos, _posData.pos, posingRange, out shouldBreak))
            {
                return posData;
            }
            if (shouldBreak)
            {
                break;
            }
        }
        for (LinkedListNode<PositioningData> node = preNode.Previous; node.Previous != null; node = node.Previous)
        {
            if (StandBetween(posingList, node, posData, heroPos, _posData.pos, posingRange, out shouldBreak))
            {
                return posData;
            }
            if (shouldBreak)
            {
                break;
            }
        }

        //try range positioning
        float surplusRange = 0;
        LinkedListNode<PositioningData> iterPosData = posingList.dataList.First.Next;
        // The span across the wrap runs from last.right to first.left + 360, shortened by any
        // overlap of first with the second entry and of last with the second-to-last; first.left
        // 30 and last.right 310 give 80.
        range = first.left + 360 - last.right;
        if (iterPosData != null)
        {
            surplusRange = first.left - iterPosData.Value.right;
            if (surplusRange > 0)
            {
                range -= surplusRange;
            }
        }
        iterPosData = posingList.dataList.Last.Previous;
        if (iterPosData != null)
        {
            surplusRange = last.right - iterPosData.Value.left;
            if (surplusRange < 0)
            {
                range += surplusRange;
            }
        }

        // Puts the centre midway between last.right - 360 and first.left; the values above give
        // -10.
        if (range - posData.range >= (first.range + last.range) * INSERT_POSITIONING_RESERVE)
        {
            curRange = (first.left + last.right - 360) * 0.5f - posData.polarPos;
            if (IsPosAvailable(posData, curRange, heroPos, _posData.pos, posingRange))
            {
                return posData;
            }
        }

        return null;
    }

    static PositioningData StaggeredPositioning(PositioningDataList posingList, PositioningData posData, Vector3 heroPos)
    {
        return null;
    }

    /// <summary>
    /// Picks a random bearing between lowerSide and upperSide and returns it if IsPosAvailable
    /// accepts it. On rejection it gives up if the tried arc covers the actor's own bearing.
    /// Otherwise it moves the bound on the far side past the tried arc, keeping the part of the
    /// window that holds the actor's bearing, and recurses. A window narrower than twice halfRange
    /// returns null.
    /// </summary>
    static PositioningData RandomPositioning(PositioningData posData, Vector3 heroPos, float upperSide, float lowerSide, Vector2 posingRange)
    {
        if (upperSide - lowerSide < posData.halfRange * 2)
        {
            return null;
        }

        PositioningData newPos = new PositioningData();
        PositioningData.Copy(posData, newPos);

        float curAngle = UnityEngine.Random.Range(lowerSide, upperSide);
        newPos.polarPos = curAngle;
        newPos.left = curAngle + newPos.halfRange;
        newPos.right = curAngle - newPos.halfRange;
        // newPos.pos is set here so the zero-offset check in IsPosAvailable uses the random
        // bearing. posData.pos stays the road-crossing origin.
        newPos.pos = CaculateRotatedPos(newPos, 0f, heroPos);

        if (!IsPosAvailable(newPos, 0f, heroPos, posData.pos, posingRange))
        {
            if(newPos.right < posData.polarPos && posData.polarPos < newPos.left)
            {
                return null;
            }
            //continue try
            if(posData.polarPos > newPos.left)
            {
                lowerSide = newPos.left;
            }
            if(posData.polarPos < newPos.right)
            {
                upperSide = newPos.right;
            }
            PositioningData retVal = RandomPositioning(posData, heroPos, upperSide, lowerSide, posingRange);
            if (retVal != null)
            {
                return retVal;
            }
        }
        else
        {
            return newPos;
        }
        return null;
    }

    /// <summary>
    /// Commits an accepted shift: the position and all three angles move together, and are then
    /// wrapped.
    /// </summary>
    static void UpdatePosData(PositioningData data, float offset, Vector3 newPos)
    {
        data.pos = newPos;
        data.polarPos += offset;
        data.left += offset;
        data.right += offset;
        CorrectLeftRight(data);

    }

    /// <summary>
    /// Shifts the arc by 360 only as a whole, so an arc crossing 0 keeps a negative right edge.
    /// Right 350 and left 370 become -10 and 10, while -10 and 10 stay as they are.
    /// </summary>
    static void CorrectLeftRight(PositioningData data)
    {
        if (data.left > 360f || data.right > 360f)
        {
            data.left -= 360f;
            data.right -= 360f;
            data.polarPos -= 360f;
        }
        if (data.left < 0f && data.right < 0f)
        {
            data.left += 360f;
            data.right += 360f;
            data.polarPos += 360f;
        }
    }

    /// <summary>
    /// Judges the pair preNode.Previous and preNode, so preNode must have a predecessor. The outer
    /// span, from the predecessor's right edge to preNode's left edge, is shortened by any overlap
    /// with the entries beyond them. If what is left after the new arc's range reaches 0.49 of the
    /// pair's summed range, the actor is tried at the mean of their bearings. shouldBreak reports a
    /// wide-enough pair whose midpoint was rejected.
    /// </summary>
    static bool StandBetween(PositioningDataList posingList, LinkedListNode<PositioningData> preNode, PositioningData posData, Vector3 heroPos, Vector3 orgActorPos, Vector2 posingRange, out bool shouldBreak)
    {
        float curRange = 0f;
        float curOffSet = 0f;
        float offsetPlusCheck = 0f;
        LinkedListNode<PositioningData> tempPreNode = preNode.Previous.Previous;

        shouldBreak = false;


        curRange = preNode.Value.left - preNode.Previous.Value.right;
        if (tempPreNode != null)
        {
            offsetPlusCheck = preNode.Previous.Value.right - tempPreNode.Value.left;
            if (offsetPlusCheck < 0f)
            {
                curRange += offsetPlusCheck;
            }
        }

        tempPreNode = preNode.Next;
        if (tempPreNode != null)
        {
            offsetPlusCheck = preNode.Value.left - tempPreNode.Value.right;
            if (offsetPlusCheck > 0f)
            {
                curRange -= offsetPlusCheck;
            }
        }

        // Neighbours centred at 40 and 80, each with range 20, span 30 to 90, which is 60. A new
        // range of 10 leaves 50, above the required 19.6, so the actor is tried at 60.
        if (curRange - posData.range >= (preNode.Value.range + preNode.Previous.Value.range) * INSERT_POSITIONING_RESERVE)
        {
            curOffSet = (preNode.Value.polarPos + preNode.Previous.Value.polarPos) * 0.5f - posData.polarPos;
            if (IsPosAvailable(posData, curOffSet, heroPos, orgActorPos, posingRange))
            {
                return true;
            }
            else
            {
                shouldBreak = true;
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Counts the try and rejects a shifted centre outside posingRange. Otherwise it accepts only a
    /// point inside the first road polygon whose segment from the actor's original position crosses
    /// no road edge. Only an accepted try changes data.
    /// </summary>
    static bool IsPosAvailable(PositioningData data, float offset, Vector3 heroPos, Vector3 actorOrgPos, Vector2 posingRange)
    {
        tryedPosCount++;
        if (data.polarPos + offset < posingRange.y || data.polarPos + offset > posingRange.x)
        {
            return false;
        }

        Vector3 pos = data.pos;
        // A zero offset reuses data.pos, keeping that point's y. Rotated points get y 0 from
        // CaculateRotatedPos.
        if (offset != 0)
        {
            pos = CaculateRotatedPos(data, offset, heroPos);
        }
        
        if (IsPointInRoadArea(pos) && !IsCrossRoadEdge(actorOrgPos, pos))
        {
            UpdatePosData(data, offset, pos);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns the point at data.dist from the hero on the XZ plane at bearing polarPos + offset,
    /// with y left at 0 rather than taken from heroPos.
    /// </summary>
    static Vector3 CaculateRotatedPos(PositioningData data, float offset, Vector3 heroPos)
    {
        float angle = data.polarPos + offset;
        Vector3 pos = Vector3.zero;
        pos.x = FastMath.fcos(angle) * data.dist + heroPos.x;
        pos.z = FastMath.fsin(angle) * data.dist + heroPos.z;
        return pos;
    }

    #endregion Positioning

    /// <summary>
    /// Draws each entry's arc edges as yellow lines from the hero out to the entry's distance, with
    /// a green line extending the left edge to 1.5 times that distance. Unity's Gizmos only draw
    /// when called from a gizmo callback such as OnDrawGizmos.
    /// </summary>
    public static void DrawPosingList(PositioningDataList posingList, Vector3 heroPos)
    {
        Gizmos.color = Color.yellow;
        Vector3 pos = Vector3.zero;
        foreach (PositioningData item in posingList.dataList)
        {
            Gizmos.color = Color.yellow;

            pos.x = Mathf.Cos(item.left * Mathf.Deg2Rad) * item.dist;
            pos.z = Mathf.Sin(item.left * Mathf.Deg2Rad) * item.dist;
            Gizmos.DrawLine(pos + heroPos, heroPos); 

           
            Gizmos.color = Color.green;
            Gizmos.DrawLine(pos + heroPos, pos * 1.5f + heroPos);

            Gizmos.color = Color.yellow;
            pos.x = Mathf.Cos(item.right * Mathf.Deg2Rad) * item.dist;
            pos.z = Mathf.Sin(item.right * Mathf.Deg2Rad) * item.dist;
            Gizmos.DrawLine(pos + heroPos, heroPos);
        }
    }
}
