using UnityEngine;

/// <summary>
/// The ground strip drawn under a road: a mesh of the given width along the mark's child points
/// (in name order, as path points), laid at the ground layer's render queue.
/// </summary>
public class RoadMapMark : InstanceMark
{
    public float width = 200f;
    //景层
    public int depth = 1;

    /// <summary>
    /// Builds the strip: two vertices per point, one each side of the road, and two triangles
    /// per segment.
    /// </summary>
    public void InitMesh()
    {
        PathPointMark[] points = GetComponentsInChildren<PathPointMark>(true);
        System.Array.Sort(points, (a, b) => PathPointMark.IntFromString(a.name).CompareTo(PathPointMark.IntFromString(b.name)));
        if (points.Length < 2)
        {
            return;
        }

        Vector3[] vertices = new Vector3[points.Length * 2];
        Vector2[] uv = new Vector2[points.Length * 2];
        int[] triangles = new int[(points.Length - 1) * 6];
        float length = 0f;
        for (int i = 0; i < points.Length; i++)
        {
            Vector3 pos = transform.InverseTransformPoint(points[i].transform.position);
            Vector3 dir = points[Mathf.Min(i + 1, points.Length - 1)].transform.position - points[Mathf.Max(i - 1, 0)].transform.position;
            dir.y = 0f;
            Vector3 side = new Vector3(-dir.z, 0f, dir.x).normalized * width * 0.5f;
            if (i > 0)
            {
                length += Vector3.Distance(points[i - 1].transform.position, points[i].transform.position);
            }
            vertices[i * 2] = pos - side;
            vertices[i * 2 + 1] = pos + side;
            uv[i * 2] = new Vector2(0f, length / width);
            uv[i * 2 + 1] = new Vector2(1f, length / width);
            if (i > 0)
            {
                int t = (i - 1) * 6;
                int v = (i - 1) * 2;
                triangles[t] = v;
                triangles[t + 1] = v + 1;
                triangles[t + 2] = v + 2;
                triangles[t + 3] = v + 1;
                triangles[t + 4] = v + 3;
                triangles[t + 5] = v + 2;
            }
        }

        MeshFilter filter = GetComponent<MeshFilter>();
        if (filter == null)
        {
            filter = gameObject.AddComponent<MeshFilter>();
        }
        if (GetComponent<MeshRenderer>() == null)
        {
            gameObject.AddComponent<MeshRenderer>();
        }
        Mesh mesh = new Mesh();
        mesh.name = name;
        mesh.vertices = vertices;
        mesh.uv = uv;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
        filter.mesh = mesh;
        isLoaded = true;
    }

    public void SetRenderQueue()
    {
        SetRenderQueue(DEFAULT_RENDER_QUEUE + depth);
    }
}
