using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A polyline through a row of marks (the level map's nodes): InitPath measures it, then
/// pathLengthList[i] is the length from the first mark to mark i and GetPathPosition gives the
/// point at a distance along one segment.
/// </summary>
public class PathUtil
{
    public static List<float> pathLengthList = new List<float>();
    private static List<Vector3> pathPoints = new List<Vector3>();

    public static void InitPath(Component[] marks)
    {
        pathLengthList.Clear();
        pathPoints.Clear();
        if (marks == null)
        {
            return;
        }
        float length = 0f;
        for (int i = 0; i < marks.Length; i++)
        {
            Vector3 pos = marks[i].transform.position;
            if (i > 0)
            {
                length += Vector3.Distance(pathPoints[i - 1], pos);
            }
            pathPoints.Add(pos);
            pathLengthList.Add(length);
        }
    }

    /// <summary>
    /// The point dist along the segment from mark segment to mark segment + 1.
    /// </summary>
    public static Vector3 GetPathPosition(int segment, float dist)
    {
        if (segment < 0 || segment + 1 >= pathPoints.Count)
        {
            return pathPoints.Count > 0 ? pathPoints[Mathf.Clamp(segment, 0, pathPoints.Count - 1)] : Vector3.zero;
        }
        Vector3 from = pathPoints[segment];
        Vector3 to = pathPoints[segment + 1];
        float len = Vector3.Distance(from, to);
        if (len <= 0f)
        {
            return from;
        }
        return Vector3.Lerp(from, to, dist / len);
    }
}
