using UnityEngine;

/// <summary>
/// Builds the flat mesh of a sector-shaped skill range on the ground (the x-z plane), opening
/// along +x from the centre: its outer arc at maxRadius spans maxAngleDegree, its inner arc at
/// minRadius spans minAngleDegree, each arc split into segments. Radii and angles are rounded to
/// 1/radiusPrecision and 1/angleDegreePrecision first.
/// </summary>
public class SectorMeshCreator
{
    public Mesh CreateMesh(float maxRadius, float minRadius, float maxAngleDegree, float minAngleDegree, int segments, int angleDegreePrecision, int radiusPrecision)
    {
        if (segments <= 0 || maxRadius <= 0)
        {
            return null;
        }
        maxRadius = Round(maxRadius, radiusPrecision);
        minRadius = Mathf.Clamp(Round(minRadius, radiusPrecision), 0, maxRadius);
        maxAngleDegree = Round(maxAngleDegree, angleDegreePrecision);
        minAngleDegree = Round(minAngleDegree, angleDegreePrecision);

        // Two vertices per step: the inner one, then the outer one.
        Vector3[] vertices = new Vector3[(segments + 1) * 2];
        Vector2[] uv = new Vector2[vertices.Length];
        for (int i = 0; i <= segments; i++)
        {
            float t = (float)i / segments;
            float innerAngle = (t - 0.5f) * minAngleDegree * Mathf.Deg2Rad;
            float outerAngle = (t - 0.5f) * maxAngleDegree * Mathf.Deg2Rad;
            vertices[i * 2] = new Vector3(Mathf.Cos(innerAngle) * minRadius, 0, Mathf.Sin(innerAngle) * minRadius);
            vertices[i * 2 + 1] = new Vector3(Mathf.Cos(outerAngle) * maxRadius, 0, Mathf.Sin(outerAngle) * maxRadius);
            uv[i * 2] = new Vector2(t, 0);
            uv[i * 2 + 1] = new Vector2(t, 1);
        }

        // Two triangles per segment, wound to face up (+y).
        int[] triangles = new int[segments * 6];
        for (int i = 0; i < segments; i++)
        {
            int inner = i * 2;
            triangles[i * 6] = inner;
            triangles[i * 6 + 1] = inner + 3;
            triangles[i * 6 + 2] = inner + 1;
            triangles[i * 6 + 3] = inner;
            triangles[i * 6 + 4] = inner + 2;
            triangles[i * 6 + 5] = inner + 3;
        }

        Mesh mesh = new Mesh();
        mesh.vertices = vertices;
        mesh.uv = uv;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
        return mesh;
    }

    private static float Round(float value, int precision)
    {
        if (precision <= 0)
        {
            return value;
        }
        return Mathf.Round(value * precision) / precision;
    }
}
