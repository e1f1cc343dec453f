/*
 * Pops up a list of buff rows near a clicked transform. The first row in detailsCtrlList is the
 * template and is cloned until there is one row per buff. Rows whose buff has an icon are stacked
 * 40 units apart, and the background grows by 50 for each row shown. The object hides if no buff
 * shows, and MofifyPosition then keeps the popup horizontally on screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpBuffDetails : MonoBehaviour
{
    public UISprite backGround;
    public Transform moveTrans;

    const int DETAILSCTRLHEIGHT = 40;
    const int DETAILSBGHEIGHT = 50;

    public List<PvpBuffDetailsCtrl> detailsCtrlList = new List<PvpBuffDetailsCtrl>();

    public void SetPvpBuffDetails(List<int> buffList,Transform clickTrans)
    {
        // Without a template row nothing is built or moved.
        if (detailsCtrlList.Count == 0)
        {
            return;
        }
        for (int i = 0; i < detailsCtrlList.Count; i++)
        {
            detailsCtrlList[i].name = "BuffDetailsItemCtrl" + (i + 1);
            detailsCtrlList[i].gameObject.SetActive(false);
        }
        Vector3 nextPos = detailsCtrlList[0].transform.localPosition;
        for (int i = detailsCtrlList.Count; i < buffList.Count; i++)
        {
            // Clones copy the template and go under moveTrans with reset scale and rotation; the
            // list grows as needed and is never trimmed.
            PvpBuffDetailsCtrl buff = Instantiate(detailsCtrlList[0]);
            buff.transform.SetParent(moveTrans);
            buff.name = "BuffDetailsItemCtrl" + (i + 1);
            buff.transform.localScale = Vector3.one;
            buff.transform.localRotation = Quaternion.identity;
            buff.gameObject.SetActive(false);
            detailsCtrlList.Add(buff);
        }
        bool hasBuff = false;
        int showBuffCount = 0;
        for(int i = 0; i < buffList.Count;i++)
        {
            if (buffList != null && i < buffList.Count)
            {
                if(detailsCtrlList[i].SetBuffInfo(buffList[i]))
                {
                    hasBuff = true;
                    showBuffCount++;
                    // Shown rows take the next free slot, so skipped buffs leave no gap.
                    detailsCtrlList[i].transform.localPosition = nextPos;
                    detailsCtrlList[i].gameObject.SetActive(true);
                    nextPos.y += DETAILSCTRLHEIGHT;
                }
                else
                {
                    detailsCtrlList[i].gameObject.SetActive(false);
                }
            }
        }
        backGround.height = showBuffCount * DETAILSBGHEIGHT;
        this.gameObject.SetActive(hasBuff);

        MofifyPosition(clickTrans);
    }

    private void MofifyPosition(Transform showPosTr)
    {
        moveTrans.position = showPosTr.position;

        UIRoot root = UIRoot.list[0];
        // UI-space width from the root's active height and the screen's aspect; 720 high on
        // 1920x1080 gives 1280, a half-width of 640.
        int screenWidth = root.activeHeight * Screen.width / Screen.height;
        int limitWith = screenWidth >> 1;
        int limitMinWith = -limitWith;

        Vector3 _localPos = moveTrans.localPosition;

        int maxValue = (backGround.width >> 1) + (int)_localPos.x;
        // The edges assume the background is centered on moveTrans: width 300 at x 600 spans 450
        // to 750, so x moves by -110 to 490.
        int minValue = maxValue - backGround.width;

        int deltaX = 0;

        if(maxValue > limitWith)
        {
            deltaX = limitWith - maxValue;
        }
        // When both edges overflow, this left-edge correction is the one kept.
        if (minValue < limitMinWith)
        {
            deltaX = limitMinWith - minValue;
        }

        _localPos.x += deltaX;
        // Placed 100 units above the clicked point.
        _localPos.y += 100;

        moveTrans.localPosition = _localPos;
    }
}
