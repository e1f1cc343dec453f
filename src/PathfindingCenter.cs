using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level's paths (the PathMarks under the level), found once the level is loaded and
/// answered by id. Heroes' ways are found over the paths' points: the road is the union of the
/// paths' road bands, and two paths join where their points lie within a road's width.
/// </summary>
public class PathfindingCenter : MonoBehaviour
{
    public static PathfindingCenter instance;

    /// <summary>
    /// Steps a straight line is checked at, in scene units, when testing it against the road.
    /// </summary>
    public const float LINE_CHECK_STEP = 20f;
    /// <summary>
    /// Ring positions tried around a target when attackers spread out around it.
    /// </summary>
    public const int POSITIONING_SLOTS = 12;

    public List<PathMark> pathList = new List<PathMark>();

    void Awake()
    {
        instance = this;
        InitPaths();
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public void InitPaths()
    {
        pathList.Clear();
        pathList.AddRange(GetComponentsInChildren<PathMark>(true));
        foreach (PathMark path in pathList)
        {
            path.InitPath();
        }
    }

    static List<PathMark> Paths
    {
        get { return instance != null ? instance.pathList : new List<PathMark>(); }
    }

    public static PathMark GetEnemyPathData(int pathID)
    {
        foreach (PathMark path in Paths)
        {
            if (path.pathID == pathID)
            {
                return path;
            }
        }
        return null;
    }

    /// <summary>
    /// The path whose point at the walked distance dist lies nearest to pos; -1 with no paths.
    /// </summary>
    public static int GetClosestPathId(float dist, Vector3 pos)
    {
        int id = -1;
        float best = float.MaxValue;
        foreach (PathMark path in Paths)
        {
            float d = Vector3.Distance(path.InterpPathByDistance(dist), pos);
            if (d < best)
            {
                best = d;
                id = path.pathID;
            }
        }
        return id;
    }

    public static bool IsPointInRoadArea(Vector3 pos)
    {
        foreach (PathMark path in Paths)
        {
            if (path.IsPointInRoad(pos))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Whether the straight line from a to b leaves the road and comes back onto it, that is,
    /// crosses the road's edge to another part of the road. A line that starts or ends beside
    /// the road without coming back does not count.
    /// </summary>
    public static bool IsCrossRoadEdge(Vector3 a, Vector3 b)
    {
        a.y = b.y = 0f;
        int steps = Mathf.Max(1, Mathf.CeilToInt(Vector3.Distance(a, b) / LINE_CHECK_STEP));
        bool wasInRoad = false;
        bool leftRoad = false;
        for (int i = 0; i <= steps; i++)
        {
            bool inRoad = IsPointInRoadArea(Vector3.Lerp(a, b, (float)i / steps));
            if (inRoad && leftRoad)
            {
                return true;
            }
            if (!inRoad && wasInRoad)
            {
                leftRoad = true;
            }
            wasInRoad = inRoad;
        }
        return false;
    }

    /// <summary>
    /// Fills list with the points to walk from from to to, over the road. A straight line is used
    /// when it stays on the road; otherwise the way goes over the paths' points by the shortest
    /// route. to must lie on the road.
    /// </summary>
    public static EmPathfindingError CalculatePath(Vector3 from, Vector3 to, List<Vector3> list)
    {
        list.Clear();
        from.y = to.y = 0f;
        if (Paths.Count == 0)
        {
            return EmPathfindingError.failed_unsupported;
        }
        if (!IsPointInRoadArea(to))
        {
            return EmPathfindingError.failed_outOfRoad;
        }
        if (!IsCrossRoadEdge(from, to))
        {
            list.Add(to);
            return EmPathfindingError.success;
        }

        // Nodes: every point of every path, joined along each path and to the points of any path
        // within a road's width.
        List<Vector3> nodes = new List<Vector3>();
        List<float> widths = new List<float>();
        List<int> pathStart = new List<int>();
        foreach (PathMark path in Paths)
        {
            pathStart.Add(nodes.Count);
            nodes.AddRange(path.pathPointList);
            for (int i = 0; i < path.pathPointList.Count; i++)
            {
                widths.Add(path.roadWidth);
            }
        }
        int n = nodes.Count;
        int start = n, end = n + 1;
        nodes.Add(from);
        nodes.Add(to);

        float[] cost = new float[n + 2];
        int[] prev = new int[n + 2];
        bool[] done = new bool[n + 2];
        for (int i = 0; i < cost.Length; i++)
        {
            cost[i] = float.MaxValue;
            prev[i] = -1;
        }
        cost[start] = 0f;
        while (true)
        {
            int cur = -1;
            for (int i = 0; i < cost.Length; i++)
            {
                if (!done[i] && cost[i] < float.MaxValue && (cur < 0 || cost[i] < cost[cur]))
                {
                    cur = i;
                }
            }
            if (cur < 0 || cur == end)
            {
                break;
            }
            done[cur] = true;
            for (int next = 0; next < cost.Length; next++)
            {
                if (done[next] || !IsLinked(cur, next, n, nodes, widths, pathStart))
                {
                    continue;
                }
                float c = cost[cur] + Vector3.Distance(nodes[cur], nodes[next]);
                if (c < cost[next])
                {
                    cost[next] = c;
                    prev[next] = cur;
                }
            }
        }
        if (prev[end] < 0)
        {
            return EmPathfindingError.failed_inaccessible;
        }
        for (int i = end; i != start; i = prev[i])
        {
            list.Insert(0, nodes[i]);
        }
        return EmPathfindingError.success;
    }

    static bool IsLinked(int a, int b, int n, List<Vector3> nodes, List<float> widths, List<int> pathStart)
    {
        if (a == b)
        {
            return false;
        }
        if (a >= n || b >= n)
        {
            // The start and end points join any point they reach by a line on the road.
            return !IsCrossRoadEdge(nodes[a], nodes[b]);
        }
        if (Mathf.Abs(a - b) == 1 && PathIndex(a, pathStart) == PathIndex(b, pathStart))
        {
            return true;
        }
        return Vector3.Distance(nodes[a], nodes[b]) <= Mathf.Min(widths[a], widths[b]);
    }

    static int PathIndex(int node, List<int> pathStart)
    {
        int index = 0;
        for (int i = 0; i < pathStart.Count; i++)
        {
            if (pathStart[i] <= node)
            {
                index = i;
            }
        }
        return index;
    }

    /// <summary>
    /// A free spot at distance from the target, on the ring around it, nearest to the attacker
    /// at myPos; a spot is free when it keeps myRadius plus the other attacker's radius from every
    /// spot already taken in list. The spot is taken (added to list) and returned; null when the
    /// attacker already stands within reach or every spot is taken.
    /// </summary>
    public static PositioningData EnemyPositioning(PositioningDataList list, Vector3 targetPos, Vector3 myPos, float myRadius, float distance)
    {
        targetPos.y = myPos.y = 0f;
        Vector3 dir = myPos - targetPos;
        if (dir.magnitude <= distance)
        {
            return null;
        }
        float baseAngle = Mathf.Atan2(dir.z, dir.x);
        for (int k = 0; k < POSITIONING_SLOTS; k++)
        {
            // Try the nearest spot first, then alternate to either side.
            int side = (k + 1) / 2 * (k % 2 == 0 ? -1 : 1);
            float angle = baseAngle + side * 2f * Mathf.PI / POSITIONING_SLOTS;
            Vector3 pos = targetPos + new Vector3(Mathf.Cos(angle), 0f, Mathf.Sin(angle)) * distance;
            bool free = true;
            foreach (PositioningData data in list.dataList)
            {
                if (Vector3.Distance(data.pos, pos) < data.radius + myRadius)
                {
                    free = false;
                    break;
                }
            }
            if (free)
            {
                PositioningData taken = new PositioningData(pos, myRadius);
                list.Add(taken);
                return taken;
            }
        }
        return null;
    }

    /// <summary>
    /// Draws the spots taken around an actor, joined to it, in the editor.
    /// </summary>
    public static void DrawPosingList(PositioningDataList list, Vector3 pos)
    {
        Gizmos.color = Color.green;
        foreach (PositioningData data in list.dataList)
        {
            Gizmos.DrawLine(pos, data.pos);
            Gizmos.DrawWireSphere(data.pos, data.radius);
        }
    }

    /// <summary>
    /// Shows the paths' lines while the player places the heroes.
    /// </summary>
    public static void UpdateShowPathLine()
    {
        foreach (PathMark path in Paths)
        {
            for (int i = 1; i < path.pathPointList.Count; i++)
            {
                if (i - 1 != path.portalIndex)
                {
                    Debug.DrawLine(path.pathPointList[i - 1], path.pathPointList[i], Color.yellow);
                }
            }
        }
    }
}
