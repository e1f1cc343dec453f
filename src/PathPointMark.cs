using UnityEngine;

/// <summary>
/// One point of a path, a child of its PathMark. Points are taken in the order of the number in
/// their names ("1", "2", ... or "point 3"), not in hierarchy order.
/// </summary>
public class PathPointMark : MonoBehaviour
{
    /// <summary>
    /// Radius the path points are drawn with in the editor.
    /// </summary>
    public static float pointSize = 10f;

    /// <summary>
    /// The first run of digits in a name as a number, or 0 when the name has none; e.g. "point12b"
    /// gives 12.
    /// </summary>
    public static int IntFromString(string name)
    {
        int value = 0;
        bool found = false;
        if (name != null)
        {
            foreach (char c in name)
            {
                if (c >= '0' && c <= '9')
                {
                    value = value * 10 + (c - '0');
                    found = true;
                }
                else if (found)
                {
                    break;
                }
            }
        }
        return value;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, pointSize);
    }
}
