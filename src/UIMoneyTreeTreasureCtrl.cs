/*
 * Lets the player drag an object sideways within the screen's virtual width, then keeps it sliding
 * for up to half a second at shrinking speed. Dragging works only while
 * MoneyTreeDataCenter.isStartMove is set and a finger is down.
 */
using UnityEngine;

public class UIMoneyTreeTreasureCtrl : MonoBehaviour 
{
    Vector2 dragDir;
    float dragInertiaTime;

    public bool DragTreasureObj( Vector2 delta )
    {
        if( !MoneyTreeDataCenter.isStartMove )
            return false;

        if( !isFingerDown )
            return false;

        Vector3 dragPos = this.transform.localPosition;
        bool isDrag = false;

        float tmpX = dragPos.x + delta.x * 2;
        float desktopHeight = UIRoot.list[0].activeHeight;
        // Virtual width comes from the UI root height and the aspect ratio: height 720 on a
        // 1280x720 screen gives width 1280 and a border of (1280 - 200) / 2 = 540.
        float desktopWidth = desktopHeight * Screen.width / Screen.height;
        float borderDis = ( desktopWidth - 200 ) * 0.5f;

        if( tmpX * tmpX > borderDis * borderDis)
        {
            dragPos.x = tmpX < 0 ? -borderDis : borderDis;
            delta.x = this.transform.localPosition.x - dragPos.x;
        }
        else
        {
            dragPos.x += delta.x * 2;
            isDrag = true;
        }

        this.transform.localPosition = dragPos;
        // True only when the move stayed inside the border, so hitting an edge ends the slide.
        return isDrag;
    }

    void Update()
    {
        if( dragInertiaTime > 0 )
        {
            // Lerp clamps its fraction, so speed is the last drag delta times the remaining time,
            // starting at half.
            Vector2 speed = Vector2.Lerp( Vector2.zero, dragDir, dragInertiaTime );
            dragInertiaTime -= Time.deltaTime;

            bool canDrag = DragTreasureObj( speed );

            if( !canDrag || dragInertiaTime <= 0 )
            {
                dragInertiaTime = 0;
            }
        }
    }


    bool isFingerDown = false;
    void OnDrag( Vector2 delta )
    {
        dragDir = delta;
        isFingerDown = true;

        dragInertiaTime = 0.5f;
    }

    void OnDragEnd()
    {
        isFingerDown = false;
    }
}
