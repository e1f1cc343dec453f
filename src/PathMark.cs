using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A path the enemies walk, made of its child PathPointMarks in name order. The road is the
/// band of roadWidth around the path's segments. A path may hold a portal: on reaching road point
/// portalIndex the walker is carried to the next point (endPosVec3) in transferTime seconds,
/// and the walked distance skips the portal's length.
/// </summary>
public class PathMark : MonoBehaviour
{
    public int pathID;
    /// <summary>
    /// Width of the road along this path, in scene units.
    /// </summary>
    public float roadWidth = 200f;
    /// <summary>
    /// Road point where the portal starts; -1 for a path with no portal.
    /// </summary>
    public int portalIndex = -1;
    public PortalType portalType = PortalType.Invisible;
    public float transferTime = 0f;
    /// <summary>
    /// Effect object shown when a walker enters the portal.
    /// </summary>
    public GameObject startEffect;

    [HideInInspector]
    public List<PathPointMark> roadPoints = new List<PathPointMark>();
    [HideInInspector]
    public List<Vector3> pathPointList = new List<Vector3>();
    /// <summary>
    /// Walked distance at each point; the portal's own length does not count.
    /// </summary>
    [HideInInspector]
    public List<float> pointDistanceList = new List<float>();
    [HideInInspector]
    public float pathLength;

    public Vector3 startPosVec3 { get { return HasPortal() ? pathPointList[portalIndex] : Vector3.zero; } }
    public Vector3 endPosVec3 { get { return HasPortal() ? pathPointList[portalIndex + 1] : Vector3.zero; } }

    void Awake()
    {
        InitPath();
    }

    /// <summary>
    /// Reads the child points, in name order, and measures the path.
    /// </summary>
    public void InitPath()
    {
        roadPoints.Clear();
        roadPoints.AddRange(GetComponentsInChildren<PathPointMark>(true));
        roadPoints.Sort((a, b) => PathPointMark.IntFromString(a.name).CompareTo(PathPointMark.IntFromString(b.name)));

        pathPointList.Clear();
        pointDistanceList.Clear();
        pathLength = 0f;
        for (int i = 0; i < roadPoints.Count; i++)
        {
            Vector3 pos = roadPoints[i].transform.position;
            pos.y = 0f;
            if (i > 0 && i - 1 != portalIndex)
            {
                pathLength += Vector3.Distance(pathPointList[i - 1], pos);
            }
            pathPointList.Add(pos);
            pointDistanceList.Add(pathLength);
        }
    }

    public bool HasPortal()
    {
        return portalIndex >= 0 && portalIndex + 1 < pathPointList.Count;
    }

    public float GetPortalDistance()
    {
        return HasPortal() ? Vector3.Distance(startPosVec3, endPosVec3) : 0f;
    }

    public void ShowStartEffect()
    {
        if (startEffect != null)
        {
            startEffect.SetActive(false);
            startEffect.SetActive(true);
        }
    }

    /// <summary>
    /// Index of the point a walker at this distance heads for: the first point farther along than
    /// the distance, or the last point at or past the end.
    /// </summary>
    public int GetNextIndex(float distance)
    {
        for (int i = 1; i < pointDistanceList.Count; i++)
        {
            if (pointDistanceList[i] > distance)
            {
                return i;
            }
        }
        return pointDistanceList.Count - 1;
    }

    /// <summary>
    /// The position at a walked distance; clamped to the path's ends.
    /// </summary>
    public Vector3 InterpPathByDistance(float distance)
    {
        if (pathPointList.Count == 0)
        {
            return Vector3.zero;
        }
        if (distance <= 0f || pathPointList.Count == 1)
        {
            return pathPointList[0];
        }
        if (distance >= pathLength)
        {
            return pathPointList[pathPointList.Count - 1];
        }
        int next = GetNextIndex(distance);
        float from = pointDistanceList[next - 1];
        float len = pointDistanceList[next] - from;
        if (len <= 0f)
        {
            return pathPointList[next];
        }
        return Vector3.Lerp(pathPointList[next - 1], pathPointList[next], (distance - from) / len);
    }

    /// <summary>
    /// The walked distance of the point of the path nearest to pos, and how far pos is from it.
    /// The portal's jump is not part of the road.
    /// </summary>
    public float GetNearestDistance(Vector3 pos, out float offset)
    {
        pos.y = 0f;
        float best = 0f;
        offset = float.MaxValue;
        if (pathPointList.Count == 1)
        {
            offset = Vector3.Distance(pos, pathPointList[0]);
        }
        for (int i = 1; i < pathPointList.Count; i++)
        {
            if (i - 1 == portalIndex)
            {
                continue;
            }
            Vector3 a = pathPointList[i - 1];
            Vector3 ab = pathPointList[i] - a;
            float len = ab.magnitude;
            float t = len > 0f ? Mathf.Clamp(Vector3.Dot(pos - a, ab) / (len * len), 0f, 1f) : 0f;
            float d = Vector3.Distance(pos, a + ab * t);
            if (d < offset)
            {
                offset = d;
                best = pointDistanceList[i - 1] + len * t;
            }
        }
        return best;
    }

    /// <summary>
    /// Whether pos lies on this path's road: within half the road's width of a segment.
    /// </summary>
    public bool IsPointInRoad(Vector3 pos)
    {
        float offset;
        GetNearestDistance(pos, out offset);
        return offset <= roadWidth * 0.5f;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        for (int i = 1; i < pathPointList.Count; i++)
        {
            Gizmos.DrawLine(pathPointList[i - 1], pathPointList[i]);
        }
    }
}
