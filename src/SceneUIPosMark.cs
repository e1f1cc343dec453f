using UnityEngine;

/// <summary>
/// A point in the scene that a UI element follows (SceneUIConnector), found by id.
/// </summary>
public class SceneUIPosMark : MonoBehaviour
{
    public int id;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.cyan;
        Gizmos.DrawSphere(transform.position, 10);
    }
}
