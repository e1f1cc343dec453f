using UnityEngine;

/// <summary>
/// Destroys its object lifetime seconds after it starts; a lifetime of 0 keeps it.
/// </summary>
public class Destroy : MonoBehaviour
{
    public float lifetime;

    void Start()
    {
        if (lifetime > 0f)
        {
            Object.Destroy(gameObject, lifetime);
        }
    }
}
