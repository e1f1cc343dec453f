using UnityEngine;

/// <summary>
/// Sits on the full-screen background that takes the touches on the scene; backgroundGo is that
/// object while it exists, so guide pointers can bind to it.
/// </summary>
public class UIScreenBackgroundMessage : MonoBehaviour
{
    public static GameObject backgroundGo;

    void Awake()
    {
        backgroundGo = gameObject;
    }

    void OnDestroy()
    {
        if (backgroundGo == gameObject)
        {
            backgroundGo = null;
        }
    }
}
