/*
 * Relays NGUI input events received on this object to msgReceiver through SendMessage, so another
 * object can react to presses, clicks and drags here. A press is split into OnPress when pressed
 * and OnRelease when released. msgReceiver must be assigned.
 */
using UnityEngine;

public class UICustomEventTriger : MonoBehaviour
{
    public GameObject msgReceiver;

    void OnPress(bool pressed)
    {
        if (pressed)
        {
            msgReceiver.SendMessage("OnPress", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            msgReceiver.SendMessage("OnRelease", SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnClick()
    {
        msgReceiver.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    void OnDragStart()
    {
        msgReceiver.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
    }
    void OnDragEnd()
    {
        msgReceiver.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
    }
    void OnDrag(Vector2 delta)
    {
        // The drag delta is passed as the message argument.
        msgReceiver.SendMessage("OnDrag", delta);
    }  
}
