/*
 * Forwards NGUI input events on this object to msgReceiver as the OnClickArea messages that
 * GuidePointerCtrl handles, passing on the press state and drag delta. Each uses plain
 * SendMessage, which expects a matching receiver method.
 */
using UnityEngine;

public class GuideUIEventTrigger : MonoBehaviour
{
    public GameObject msgReceiver;

    void OnPress(bool pressed)
    {
        if (pressed)
        {
            msgReceiver.SendMessage("OnClickAreaPress");
        }
        else
        {
            msgReceiver.SendMessage("OnClickAreaRelease");
        }
    }

    void OnClick()
    {
        msgReceiver.SendMessage("OnClickAreaClick");
    }

    void OnDragStart()
    {
        msgReceiver.SendMessage("OnClickAreaDragStart");
    }

    void OnDragEnd()
    {
        msgReceiver.SendMessage("OnClickAreaDragEnd");
    }

    void OnDrag(Vector2 delta)
    {
        msgReceiver.SendMessage("OnClickAreaDrag", delta);
    }
}
