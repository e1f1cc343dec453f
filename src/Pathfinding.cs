using UnityEngine;

/// <summary>
/// A walker's place on one PathMark: the walked distance, the position, and the next point it
/// heads for. MoveOnPath advances it by a speed in units per second over this frame's time.
/// </summary>
public class Pathfinding
{
    public PathMark myPathMark;
    public float pathLength;

    public float myDistance;       //当前距离
    public Vector3 myPosition;
    public int nextIndex;
    public float nextDistance;
    public Vector3 nextPosition;
    public float myPosToNextPosDistance;
    /// <summary>
    /// Set while the walker waits at its path's portal start point.
    /// </summary>
    public bool inPortal;

    /// <summary>
    /// Puts the walker at the start of the path with this id.
    /// </summary>
    public void SetPath(int pathId)
    {
        SetPath(pathId, 0f, Vector3.zero);
        if (myPathMark != null)
        {
            myPosition = myPathMark.InterpPathByDistance(0f);
            GetMyPath(0, myPosition);
        }
    }

    /// <summary>
    /// Puts the walker on the path with this id at the walked distance pathDist, standing at
    /// curPos (a summoned walker may start beside the path).
    /// </summary>
    public void SetPath(int pathId, float pathDist, Vector3 curPos)
    {
        myPathMark = PathfindingCenter.GetEnemyPathData(pathId);
        if (myPathMark == null)
        {
            Debug.LogError("Pathfinding: no path " + pathId);
            return;
        }
        pathLength = myPathMark.pathLength;
        myDistance = pathDist;
        if (curPos == Vector3.zero)
        {
            curPos = myPathMark.InterpPathByDistance(pathDist);
        }
        GetMyPath(0, curPos);
    }

    /// <summary>
    /// Sets the position and finds the next point to head for from the walked distance, looking
    /// from road point startIndex on.
    /// </summary>
    public void GetMyPath(int startIndex, Vector3 pos)
    {
        myPosition = pos;
        inPortal = false;
        nextIndex = myPathMark.GetNextIndex(myDistance);
        if (nextIndex < startIndex)
        {
            nextIndex = startIndex;
        }
        if (nextIndex < 0)
        {
            nextIndex = 0;
        }
        nextPosition = myPathMark.pathPointList.Count > 0 ? myPathMark.pathPointList[nextIndex] : pos;
        nextDistance = myPathMark.pointDistanceList.Count > 0 ? myPathMark.pointDistanceList[nextIndex] : 0f;
        myPosToNextPosDistance = Vector3.Distance(myPosition, nextPosition);
    }

    /// <summary>
    /// Walks speed * deltaTime along the path, point by point. Past the last point the walked
    /// distance keeps growing beyond pathLength, which tells the walker it has reached the end.
    /// At a portal's start point the walker stops and waits for MoveToEndPortal.
    /// </summary>
    public void MoveOnPath(float speed)
    {
        float step = speed * Time.deltaTime;
        while (step > 0f)
        {
            if (IsInPortal())
            {
                return;
            }
            myPosToNextPosDistance = Vector3.Distance(myPosition, nextPosition);
            if (step < myPosToNextPosDistance)
            {
                myPosition = Vector3.MoveTowards(myPosition, nextPosition, step);
                myDistance = nextDistance - (myPosToNextPosDistance - step);
                myPosToNextPosDistance -= step;
                return;
            }
            step -= myPosToNextPosDistance;
            myPosition = nextPosition;
            myDistance = nextDistance;
            myPosToNextPosDistance = 0f;
            if (myPathMark.HasPortal() && nextIndex == myPathMark.portalIndex)
            {
                inPortal = true;
                return;
            }
            if (nextIndex + 1 >= myPathMark.pathPointList.Count)
            {
                // End of the path: the rest of the step only counts as distance.
                myDistance += step;
                return;
            }
            nextIndex++;
            nextPosition = myPathMark.pathPointList[nextIndex];
            nextDistance = myPathMark.pointDistanceList[nextIndex];
        }
    }

    /// <summary>
    /// Back on the path after leaving it (a fight, a push): the walker goes on from the point of the
    /// path nearest to pos, never behind the distance it had already walked.
    /// </summary>
    public void BackToPath(Vector3 pos, float walkedDistance)
    {
        float offset;
        float dist = myPathMark.GetNearestDistance(pos, out offset);
        myDistance = Mathf.Max(dist, walkedDistance);
        pos.y = 0f;
        GetMyPath(0, pos);
    }

    /// <summary>
    /// The point of the walker's path at a walked distance.
    /// </summary>
    public Vector3 PointOnPath(float distance)
    {
        return myPathMark != null ? myPathMark.InterpPathByDistance(distance) : myPosition;
    }

    public bool IsPointInPathArea(Vector3 pos)
    {
        return myPathMark != null && myPathMark.IsPointInRoad(pos);
    }

    /// <summary>
    /// Whether the walker stands at the start point of its path's portal.
    /// </summary>
    public bool IsInPortal()
    {
        return inPortal;
    }

    /// <summary>
    /// Carries the walker through the portal at speed units per second; speed 0 puts it at the exit
    /// at once. Returns true once it is at the exit, where it goes on along the path.
    /// </summary>
    public bool MoveToEndPortal(float speed)
    {
        if (myPathMark == null || !myPathMark.HasPortal())
        {
            return true;
        }
        Vector3 end = myPathMark.endPosVec3;
        if (speed > 0f)
        {
            myPosition = Vector3.MoveTowards(myPosition, end, speed * Time.deltaTime);
        }
        else
        {
            myPosition = end;
        }
        if (myPosition != end)
        {
            return false;
        }
        myDistance = myPathMark.pointDistanceList[myPathMark.portalIndex + 1];
        GetMyPath(myPathMark.portalIndex + 1, end);
        return true;
    }
}
