/*
 * Shows the guide's tip text beside the pointer. tipText packs a slot code in the ten-thousands
 * and a dialogue template id below that. Set parents the tip group under the chosen slot and loads
 * the localized text. For the top and bottom slots it also shifts this object sideways to keep the
 * tip on screen with a 10-unit margin.
 */
using UnityEngine;

public class GuideTipTextCtrl : MonoBehaviour
{
    public GameObject    tipGroup;
    public UILabel      tipText;

    public Transform    guidePointer;
    public Transform    leftSlot;
    public Transform    rightSlot;
    public Transform    topSlot;
    public Transform    bottomSlot;


    public void Set(BeginnersGuideTemplateVO tmpl)
    {
        if (tmpl == null)
        {
            tipGroup.SetActive(false);
            return;
        }

        if (tmpl.tipText <= 0)
        {
            tipGroup.SetActive(false);
            return;
        }

        //index from 1
        Transform slot = null;
        // Example: tipText 20015 gives sign 2, which is the right slot, and dialogue template 15.
        int sign = tmpl.tipText / 10000;
        if (sign == 1)
        {
            slot = leftSlot;
        }
        if (sign == 2)
        {
            slot = rightSlot;
        }
        if (sign == 3)
        {
            slot = topSlot;
        }
        if (sign == 4)
        {
            slot = bottomSlot;
        }

        //位置设置
        tipGroup.transform.parent           = slot;
        tipGroup.transform.localPosition    = Vector3.zero;
        tipGroup.gameObject.SetActive(true);
        // The local offset is reset before the bounds check, so shifts from earlier calls do not
        // add up.
        transform.localPosition             = Vector3.zero;

        DialogueTemplateVO tipTemplate = DialogueTemplateVODataCenter.GetTemplateVO(tmpl.tipText - sign * 10000, true);
        if (tipTemplate != null)
        {
            tipText.text = StormLocalization.Get(tipTemplate.textID);
        }
        else
        {
            tipText.text = string.Empty;
        }

        //边界修正
        var bounds = NGUIMath.CalculateRelativeWidgetBounds(tipGroup.transform);
        // Half the UI height in UIRoot units, and half the width worked out from the screen's
        // aspect ratio.
        float ch = UIRoot.list[0].activeHeight * 0.5f;
        float cw = ch * Screen.width / Screen.height;

        if (sign == 3 || sign == 4)
        {
            var pos = transform.localPosition;
            float tipCenterX = bounds.center.x + slot.localPosition.x + guidePointer.localPosition.x + pos.x;
            // dx is how far the tip must move right to clear the left limit; when it is negative,
            // it becomes the shift needed for the right limit, or 0 if that is clear too. Example:
            // cw 640, tipCenterX -650 and extents 50 give dx = -630 - (-700) = 70.
            float dx = (-cw + 10) - (tipCenterX - bounds.extents.x);
            if (dx < 0)
            {
                //左边界已超
                dx = (cw - 10) - (tipCenterX + bounds.extents.x);
                if (dx > 0)
                {
                    //右边界没超，偏移值不用做修改
                    dx = 0;
                }
            }

            if (dx != 0)
            {
                var newPos = transform.localPosition;
                newPos.x += dx;
                transform.localPosition = newPos;
            }
        }
    }
}
