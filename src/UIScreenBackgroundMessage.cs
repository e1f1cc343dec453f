using UnityEngine;

/// <summary>
/// Sits on the full-screen background that takes the touches on the scene; backgroundGo is that
/// object while it exists, so guide pointers can bind to it. Each touch it takes goes on to
/// InputManager with the touch's screen position.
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

    void OnClick()
    {
        InputManager.OnClick(UICamera.currentTouch.pos);
    }

    void OnPress(bool isDown)
    {
        InputManager.OnPress(UICamera.currentTouch.pos, isDown);
    }

    void OnDragStart()
    {
        InputManager.OnDragStart();
    }

    void OnDrag(Vector2 delta)
    {
        InputManager.OnDrag(delta);
    }

    void OnDragEnd()
    {
        InputManager.OnDragEnd();
    }

    void OnDragOut(GameObject go)
    {
        InputManager.OnDragOut();
    }
}
