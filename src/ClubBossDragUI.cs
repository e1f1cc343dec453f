/*
 * Drags a displayed model sideways together with the row of level labels on ClubBossUIPanel.
 * OnPress, OnDrag and OnClick track the pointer and move the model opposite to the drag, while the
 * labels move with it. Past ±320 the drag either springs back or reports a level step of -1 or +1
 * through mCallBack. A spring-back runs the Move coroutine for 20 steps and then snaps everything
 * to rest positions. While any move runs, canMove is false and isMoveDeath blocks clicks.
 * MoveDeathBoss is a separate 20-step slide to the right that ends in a callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClubBossDragUI : MonoBehaviour
{
    /// <summary>
    /// True between OnPress(true) and OnPress(false). OnDrag uses it to decide between following
    /// the pointer and springing back.
    /// </summary>
    private bool _isPress;
    public delegate void BossDragCallBack(bool isSucc, int direc);
    public BossDragCallBack mCallBack;
    public delegate void BossClickCallBack();
    public BossClickCallBack mClickCallBack;
    public GameObject moveParent;
    /// <summary>
    /// Only the value 1 lets OnClick fire mClickCallBack.
    /// </summary>
    public int clickType = 0;
    public bool canMove = true;
    private bool _isMoveDeath;
    /// <summary>
    /// The horizontal model offsets at which a drag counts as a level change. The same 320 also
    /// scales the label movement and the death slide.
    /// </summary>
    private float rightWidth = 320;
    private float leftWidth = -320;
    private float tranX=0;
    /// <summary>
    /// The last drag delta, reset to zero on release. A zero value means no drag happened, which
    /// OnClick and MoveBack both test.
    /// </summary>
    private Vector2 clickVector2;
    private bool isMoveDeath
    {
        get
        {
            return _isMoveDeath;
        }
        set
        {
            _isMoveDeath = value;
        }
    }



    void Start () 
    {
        // The model can appear later than this component, so Update keeps retrying the lookup
        // while moveParent is null.
        if (moveParent == null)
        {
            moveParent = DisplayModelManager.instance.showModelCtrl.modelObj;
        }
	}
	
	void Update () 
    {
        if (moveParent == null)
        {
            moveParent = DisplayModelManager.instance.showModelCtrl.modelObj;
        }
	}

    void OnDestroy()
    {

    }

    void OnClick()
    {
        if (isMoveDeath)
        {
            return;
        }
        // The click fires only when not pressed and no drag delta is recorded.
        if (clickType == 1 && !_isPress && clickVector2.x == 0 && clickVector2.y == 0)
        {
            if (mClickCallBack != null)
            {
                mClickCallBack();
            }
        }
    }

    void OnDrag(Vector2 delta)
    {
        // The delta is stored before the early returns, so even drags that are ignored still count
        // as movement for OnClick and MoveBack.
        clickVector2 = delta;
        if (moveParent == null)
        {
            return;
        }
        if (!canMove)
        {
            return;
        }
        // Deltas within ±2 are treated as jitter and move nothing.
        if (delta.x <= 2f && delta.x >= -2f)
        {
            return;
        }

        // The model moves against the pointer. For example, x 100 with delta.x 10 gives tranX 90.
        tranX = moveParent.transform.localPosition.x - delta.x;
        if (_isPress)
        {
            moveParent.transform.localPosition = new Vector3(tranX, moveParent.transform.localPosition.y, moveParent.transform.localPosition.z);
        }
        else
        {
            // A drag that arrives while not pressed does not follow the pointer and springs back
            // instead.
            MoveBack(false, 0);
        }

        MoveLbls(delta.x);

        // Past the left bound, level 1 or lower cannot step back, so it springs back. Any higher
        // level reports direction -1. A missing panel also springs back.
        if (tranX <= leftWidth)
        {
            if (ClubBossUIPanel.instance != null)
            {
                if (ClubBossUIPanel.instance.curShowLv <= 1)
                {
                    MoveBack(false, 0);
                }
                else
                {
                    MoveBack(true, -1);
                }
            }
            else
            {
                MoveBack(false, 0);
            }
            return;
        }
        if (tranX >= rightWidth)
        {
            if (ClubBossUIPanel.instance != null && ArmyBossTemplateVODataCenter.instance != null)
            {
                // No forward step is allowed at the last template level or at one above the club
                // boss's current level.
                if (ClubBossUIPanel.instance.curShowLv == ArmyBossTemplateVODataCenter.instance.array.Length
                    || ClubBossUIPanel.instance.curShowLv == (ClubBossDataCenter.clubBossInfo.lv + 1))
                {
                    MoveBack(false, 0);
                }
                else
                {
                    MoveBack(true, 1);
                }
            }
            else
            {
                MoveBack(false, 0);
            }
            return;
        }
            
	}

    private void MoveLbls(float deltaX)
    {
        if (ClubBossUIPanel.instance != null && ClubBossUIPanel.instance.lblLVs != null)
        {
            foreach (UILabel lbl in ClubBossUIPanel.instance.lblLVs)
            {
                // Labels shift by delta × 90/320. For example, a delta of 32 moves them 9 units,
                // so a full 320 drag shifts them one 90-unit slot.
                float xx = (lbl.transform.localPosition.x + (deltaX * 90f /rightWidth ));
                lbl.transform.localPosition = new Vector3(xx, 0, 0);
            }
        }
    }

    void OnPress(bool isPress)
    {
        
        _isPress = isPress;
        if (!isPress)
        {
            // A release inside the bounds springs back. Beyond the bounds, OnDrag has already
            // handled it.
            if (tranX > leftWidth && tranX < rightWidth)
            {
                MoveBack(false, 0);
            }
            clickVector2 = Vector2.zero;
        }
    }

    void MoveBack(bool isSucc, int direc)
    {
        if (moveParent == null)
        {
            return;
        }
        // With no recorded drag this does nothing, so a plain press never locks input.
        if (clickVector2.x == 0 && clickVector2.y == 0)
        {
            return;
        }
        // Locks dragging and clicks until Move's last step ends the lock.
        canMove = false;
        isMoveDeath = true;
        if (!isSucc)
        {
            float offsetlX = 0;
            if (ClubBossUIPanel.instance != null && ClubBossUIPanel.instance.lblLVs != null)
            {
                // This is the per-step amount that brings label 0 back to -180 over 20 steps. For
                // example, -135 gives 45/20 = 2.25, and 20 steps of -2.25 reach -180. The model
                // likewise gets -x/20 per step.
                offsetlX = (ClubBossUIPanel.instance.lblLVs[0].transform.localPosition.x + 180) / 20;
            }
            StartCoroutine(Move(20, -moveParent.transform.localPosition.x / 20, -offsetlX));
        }
        else
        {
            // The success path does not animate. isMoveDeath is cleared, but canMove stays false
            // until Move's final step or MoveDeathBoss sets it again.
            if (mCallBack != null)
            {
                mCallBack(isSucc, direc);
            }
            isMoveDeath = false;
        }
    }

    /// <summary>
    /// dX 每帧add/dec 大小 ldX 每真的lbl移动大小
    /// </summary>
    IEnumerator Move(int index, float dX,float ldX = 0)
    {
        // Each step waits 0.004 s and then starts a fresh Move with one fewer step. Starting at
        // 20, this gives 20 steps and then the final snap.
        yield return new WaitForSeconds(0.004f);
        if (index >= 1)
        {
            index--;
            if (moveParent != null)
            {
                float xx = moveParent.transform.localPosition.x;
                moveParent.transform.localPosition = new Vector3(xx + dX, moveParent.transform.localPosition.y, moveParent.transform.localPosition.z);
            }
            if (ldX != 0)
            {
                foreach (UILabel lbl in ClubBossUIPanel.instance.lblLVs)
                {
                    float xx = (lbl.transform.localPosition.x + ldX );
                    lbl.transform.localPosition = new Vector3(xx, 0, 0);
                }
            }
            StartCoroutine(Move(index, dX, ldX));
        }
        else
        {
            // Snaps the five labels to slots 90 apart and the model to x 0, so accumulated step
            // offsets end exactly in place. lblLVs needs at least five entries.
            ClubBossUIPanel.instance.lblLVs[0].transform.localPosition = new Vector3(-180, 0, 0);
            ClubBossUIPanel.instance.lblLVs[1].transform.localPosition = new Vector3(-90, 0, 0);
            ClubBossUIPanel.instance.lblLVs[2].transform.localPosition = new Vector3(0, 0, 0);
            ClubBossUIPanel.instance.lblLVs[3].transform.localPosition = new Vector3(90, 0, 0);
            ClubBossUIPanel.instance.lblLVs[4].transform.localPosition = new Vector3(180, 0, 0);
            if (moveParent != null)
            {
                moveParent.transform.localPosition = new Vector3(0, moveParent.transform.localPosition.y, moveParent.transform.localPosition.z);
            }
            canMove = true;
            isMoveDeath = false;
            StopCoroutine(Move(0,0));
        }
    }
    /// <summary>
    /// 移动死掉的BOSS
    /// </summary>
    public delegate void MoveFinishedCallBack();
    /// <summary>
    /// Must be run with StartCoroutine, and moveParent must be set. It takes 20 steps of 0.008 s,
    /// each moving the model +16 (320/20) and the labels -4.5, for totals of +320 and -90: one
    /// label slot.
    /// </summary>
    public IEnumerator MoveDeathBoss(MoveFinishedCallBack callBack)
    {
        isMoveDeath = true;
        canMove = false;
        float dx = rightWidth / 20;
        float ldX = -4.5f;
        for (int i = 0; i < 20; i++)
        {
            yield return new WaitForSeconds(0.008f);
            float xx = moveParent.transform.localPosition.x + dx;
            moveParent.transform.localPosition = new Vector3(xx, moveParent.transform.localPosition.y, moveParent.transform.localPosition.z);
            foreach (UILabel lbl in ClubBossUIPanel.instance.lblLVs)
            {
                float xxx = (lbl.transform.localPosition.x + ldX);
                lbl.transform.localPosition = new Vector3(xxx, 0, 0);
            } 
        }
        if (callBack != null)
        {
            callBack();
            callBack = null;
        }
        isMoveDeath = false;
        // Dragging is unlocked again once this slide ends.
        canMove = true;
        StopCoroutine(MoveDeathBoss(callBack));
    }
}
