/*
 * Tracks one mover's progress along a PathfindingCenter path as a travelled distance and position
 * plus a look-ahead target, held as both a distance and a point. SetPath loads the path mark and
 * seeds this state, and MoveOnPath then advances it each frame. GetMyPath, BackToPath and
 * MoveToEndPortal reset the state from an outside position or from the path end. The remaining
 * queries are forwarded to the PathMark or to PathfindingCenter.
 */
using System.Collections.Generic;
using UnityEngine;using System.Runtime.CompilerServices;
public class Pathfinding
{
    /// <summary>
    /// Starts at -1 so that the first SetPath always loads path data.
    /// </summary>
    public int pathFindingId = -1;
    public PathMark myPathMark;
	
	/// <summary>
	/// Holds 1 / pathLength, e.g. 0.02 for a length of 50, and is updated whenever pathLength is.
	/// </summary>
	public float reciprocalPathLength;
    public float pathLength;
	
    public float myDistance;
    public Vector3 myPosition;
	
	public float nextDistance;
	public Vector3 nextPosition;
	
	
	public float myPosToNextPosDistance;
	
	public void SetPath(int pathId, float pathDist, Vector3 curPos)
	{
		// Path data is reloaded only when the id changes. The stored id comes from the loaded
		// mark, so a missing id that falls back to pathMarks[0] fails this check and warns on
		// every call.
		if(pathFindingId != pathId)
		{
			myPathMark = PathfindingCenter.GetEnemyPathData(pathId);
			
			if(myPathMark == null)
			{
				Debug.LogWarning(string.Format("Path Id = {0} is not exited", pathId));
				myPathMark = PathfindingCenter.pathMarks[0];
			}
				
	        pathLength = myPathMark.pathLength;
			reciprocalPathLength = 1.0f / pathLength;
	        pathFindingId = myPathMark.id;
		}
		
        // A distance of exactly zero starts at the first road point with the target 1 unit ahead.
        // Any other distance is resolved from curPos.
        if(pathDist == 0.0f)
        {
            myPosition = myPathMark.roadPoints[0].transform.position;
            myDistance = pathDist;
			nextDistance = 1f;
			nextPosition = myPathMark.InterpPathByDistance(nextDistance);
        }
		else
		{
	        GetMyPath(pathDist, curPos);
		}
	}
    
    public void GetMyPath(float pathDist, Vector3 curPos)
    {     
		int segmentCount;
		myDistance = myPathMark.GetMyPathDistance(pathDist, curPos, out segmentCount);
		myPosition = curPos;
		
		// The segmentCount from GetMyPathDistance indexes both the point list and the cumulative
		// length list, making that entry the next target.
		nextPosition = myPathMark.pathPointList[segmentCount];
		nextDistance = myPathMark.pathLengthList[segmentCount];
    }
    
    public void BackToPath(Vector3 curPos, float curDistance)
    {        
		nextDistance = myPathMark.GetClosestPathPoint(curPos, curDistance);
		nextPosition = myPathMark.InterpPathByDistance(nextDistance);
		// The distance is the target's distance minus the straight gap to it: a target at 40 that
		// is 3 units away gives 37.
		myDistance = nextDistance - (curPos - nextPosition).magnitude;
		myPosition = curPos;		
    }

    public void MoveOnPath(float speed)
    {
		float detaMove = speed * Time.deltaTime;
		myDistance += detaMove;
		myPosition = Vector3.MoveTowards(myPosition, nextPosition, detaMove);
		// Once the remaining gap is less than one step, the target jumps two steps ahead. At speed
		// 5 and 0.02 s per frame, each step is 0.1 and the target lands 0.2 past myDistance.
		if(nextDistance - myDistance < detaMove)
		{
			nextDistance = myDistance + detaMove + detaMove;
			nextPosition = PointOnPath(nextDistance);
		}
    }
    
    public void MoveToEndPortal()
    {
        myPathMark.ShowEndEffect();

        myDistance = myPathMark.endDistance;
        myPosition = myPathMark.InterpPathByDistance(myDistance);
        nextDistance = myDistance + 1.0f;
        nextPosition = myPathMark.InterpPathByDistance(nextDistance);
    }
    
    public Vector3 PointOnPath(float passedDistance)
    {
        return myPathMark.InterpPathByDistance(passedDistance);
    }

    public EmPathfindingError FindPathToTargetPosition(Vector3 startPos, Vector3 targetPos, List<Vector3> outPath)
    {
        return PathfindingCenter.CalculatePath(startPos, targetPos, outPath);
    }
    
    public bool IsPointInPathArea(Vector3 point)
    {
		return myPathMark.polygonArea.IsPointInside(point);
    }
    
    public bool IsInPortal()
    {
		return myPathMark.IsInPortal(myDistance);
    }
    
    public void GetPathPointByIndex(int index, ref Vector3 posVec3, ref float posDist)
    {
        // Valid indices run from 1 to Length - 2, skipping both end points (1 to 4 for six
        // points). Outside that range posDist becomes -1 and posVec3 is left untouched.
        if (index < 1 || index > myPathMark.pathPointList.Length - 2)
        {
            posDist = -1;
        }
        else
        {
            posVec3 = myPathMark.pathPointList[index];
            posDist = myPathMark.pathLengthList[index];
        }
    }
}
