/*
 * Lays out a group of function buttons in a grid, decides which are enabled and shown, and folds
 * them into one point or unfolds them back. The status methods set isFunctionEnabled and isShowed
 * on each FunctionBtnCtrl and then call Reposition. Reposition turns those flags into positions
 * and active states, row by row, as arrangementDesign sets out. Folding sends each shown button
 * flying toward flodTarget; unfolding calls Reposition in fly mode so buttons animate back to
 * their slots. isFloded tells EnableBtn whether a newly enabled button should be laid out or
 * parked hidden at the fold point.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// With this attribute, Reposition also runs outside play mode, where every button counts as active
/// and visible so the whole layout can be previewed.
/// </summary>
[ExecuteInEditMode]
public class FunctionBtnGroupCtrl : MonoBehaviour
{
    public EmFuncionBtnArrangeMethod arrangeMethod; // 主城小按钮的排列方式
    public float btnGap; // 按钮间间隙, 不含按钮宽度
    public float lineGap; // 按钮行之间间距, 不含按钮高度
    public float btnWidth; // 按钮宽度
    public float btnHeight; // 按钮高度
    public Vector3 _startPos; // First button's position
    public List<FunctionBtnCtrl> funcBtnList = new List<FunctionBtnCtrl>(); // 小按钮列表
    /// <summary>
    /// Reposition reads one entry for each row it fills, so the entries should add up to at least
    /// the number of buttons that end up taking a slot.
    /// </summary>
    public List<int> arrangementDesign = new List<int>(); // 排列设定, 每行的按钮数
    public Transform flodTarget; // 折叠时， 飞向的这个位置

    [HideInInspector]
    public bool isFloded;

    public void Reposition(bool unFloding = false)
    {
        // designIndex picks the current row's entry in arrangementDesign; currentIndex counts the
        // buttons already placed in that row.
        int designIndex = 0;
        int currentIndex = 0;

        // The step between slot centres is gap plus size; e.g. btnWidth 60 and btnGap 10 move each
        // next button 70 units along x.
        float btnGapXOffset = this.btnGap + this.btnWidth;
        float btnGapYOffset = this.lineGap + this.btnHeight;

        // Starting from half a button's size puts the first button's centre, not its edge, at
        // _startPos; the switch below flips the signs of this half-size and of the steps so rows
        // grow toward the chosen corner.
        Vector3 startPos = new Vector3(btnWidth * 0.5f, btnHeight * 0.5f, 0);

        switch (arrangeMethod)
        {
            // Top-to-bottom rows step downward, so the y step and the y half-size become negative.
            case EmFuncionBtnArrangeMethod.LeftRightAndTopBottom:
                btnGapYOffset = -btnGapYOffset;
                startPos.y = -startPos.y;
                break;

            // Left-to-right, bottom-to-top uses the positive values unchanged.
            case EmFuncionBtnArrangeMethod.LeftRightAndBottomTop:
                break;

            case EmFuncionBtnArrangeMethod.RightLeftAndTopBottom:
                btnGapXOffset = -btnGapXOffset;
                btnGapYOffset = -btnGapYOffset;
                startPos.x = -startPos.x;
                startPos.y = -startPos.y;
                break;

            case EmFuncionBtnArrangeMethod.RightLeftAndBottomTop:
                btnGapXOffset = -btnGapXOffset;
                startPos.x = -startPos.x;
                break;
        }

        // Example: RightLeftAndTopBottom with 60x40 buttons gives (-30,-20) before this line, so
        // with _startPos (200,0) the first centre sits at (170,-20).
        startPos += _startPos;
        Vector3 currentPos = startPos;

        bool bActive = false;
        bool bVisible = false;
        for (int i = 0; i < funcBtnList.Count; i++)
        {
            FunctionBtnCtrl iter = funcBtnList[i];

            if (Application.isPlaying)
            {
                // A button takes a slot when its function is enabled or it is always shown, but it
                // is made visible only when it is also marked shown, so an enabled but hidden
                // button still reserves its slot.
                bActive = (iter.isFunctionEnabled || iter.isAlwaysShow);
                bVisible = (iter.isShowed || iter.isAlwaysShow);
            }
            else
            {
                bActive = true;
                bVisible = true;
            }


            if (bActive)
            {
                // When unfolding, visible buttons are activated and animated from where they sit
                // to their slot by FlyTo; every other case snaps straight into place.
                if (unFloding && bVisible)
                {
                    iter.FlyTo(currentPos, true);
                    iter.gameObject.SetActive(true);
                }
                else
                {
                    iter.transform.localPosition = currentPos;
                    iter.gameObject.SetActive(bVisible);
                }
                

                currentPos.x += btnGapXOffset;
                currentIndex++;
                // Example: arrangementDesign [3,2] puts the first three slotted buttons in one
                // row, then resets x and moves one row step for the next two.
                if (currentIndex >= arrangementDesign[designIndex])
                {
                    designIndex++;
                    currentIndex = 0;
                    currentPos.x = startPos.x;
                    currentPos.y += btnGapYOffset;
                }
            }
            else
            {
                // Buttons that take no slot are hidden and do not move the layout position on.
                iter.gameObject.SetActive(false);
            }        
        }
    }

    /// <summary>
    /// Returns whether a button with this functionID exists; visibility changes only when the
    /// button is enabled and its shown state differs, and no Reposition follows.
    /// </summary>
    public bool ShowBtn(int functionID, bool bShow)
    {
        foreach (var btn in funcBtnList)
        {
            if (btn.functionID == functionID)
            {
                if (btn.isShowed != bShow && btn.isFunctionEnabled)
                {
                    // 隐藏或者显示按钮
                    btn.gameObject.SetActive(bShow);
                    btn.isShowed = bShow;
                }

                return true;
            }
        }

        return false;
    }

    public bool EnableBtn(int functionID, bool bEnable, bool bShow)
    {
        foreach (var btn in funcBtnList)
        {
            if (btn.functionID == functionID)
            {
                // A function reported by FunctionOpenMgr.CheckFunctionOffByGM is only marked not
                // shown here; its active state and position stay as they are.
                if (FunctionOpenMgr.CheckFunctionOffByGM(functionID))
                {
                    btn.isShowed = false;
                }
                else if (btn.isFunctionEnabled != bEnable && !btn.isAlwaysShow)
                {
                    btn.isFunctionEnabled = bEnable;
                    // While this component is disabled, a newly enabled button stays marked not
                    // shown, whatever bShow says.
                    if (!this.enabled)
                    {
                        btn.isShowed = false;
                    }
                    else
                    {
                        btn.isShowed = bShow;
                    }

                    // 如果是折叠状态， 增加的按钮，需要重新在折叠区域后面定位
                    if (isFloded)
                    {
                        btn.transform.localPosition = flodTarget.localPosition;
                        btn.gameObject.SetActive(false);
                    }
                    else
                    {
                        // Only this branch re-lays out the group, placing the changed button in
                        // its slot among the others.
                        Reposition(false);
                    }
                }

                return true;
            }
        }

        return false;
    }

    // 设置所有功能按钮
    public void SetBtnStatusWithOpenedFunctionData()
    {
        foreach (var btn in funcBtnList)
        {
            // Buttons flagged here get isShowed false but keep their earlier isFunctionEnabled, so
            // Reposition may still reserve a hidden slot for them.
            if (FunctionOpenMgr.CheckFunctionOffByGM(btn.functionID))
            {
                btn.isShowed = false;
            }
            else
            {
                if (btn.isAlwaysShow)
                {
                    // Always-shown buttons keep whatever flags they have, since Reposition shows
                    // them regardless.
                    continue;
                }

                bool bEnable = btn.IsEnabled();
                btn.isFunctionEnabled = bEnable;
                btn.isShowed = bEnable;

                // 通过功能ID找NewFunctionTemplate， 如果后者的functionShowLv > 0, 检查角色等级是否大于后者，如果大于隐藏
                if (btn.functionID > 0 && bEnable)
                {
                    NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO(btn.functionID, false);
                    if (vo != null && vo.functionShowLv > 0) // 大于0才需要控制
                    {
                        // Example: with functionShowLv 20, a role at level 15 gets the button
                        // disabled and hidden; at level 20 or above it stays enabled.
                        btn.isFunctionEnabled = RoleDataCenter.roleInfoData.roleInfoBean.lv >= vo.functionShowLv;
                        btn.isShowed = btn.isFunctionEnabled;
                    }
                }
            }
        }

        Reposition();
    }

    /// <summary>
    /// Same evaluation as SetBtnStatusWithOpenedFunctionData for a single button, except that
    /// always-shown buttons are not skipped; nothing happens when no button has this ID.
    /// </summary>
    public void SetBtnStatusWithOpenedFunctionDataByFunctionID(int functionID)
    {
        FunctionBtnCtrl btn = GetFunctionBtn(functionID);
        if (btn != null)
        {
            if (FunctionOpenMgr.CheckFunctionOffByGM(btn.functionID))
            {
                btn.isShowed = false;
            }
            else
            {
                bool bEnable = btn.IsEnabled();
                btn.isFunctionEnabled = bEnable;
                btn.isShowed = bEnable;

                // 通过功能ID找NewFunctionTemplate， 如果后者的functionShowLv > 0, 检查角色等级是否大于后者，如果大于隐藏
                if (btn.functionID > 0 && bEnable)
                {
                    NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO(btn.functionID, false);
                    if (vo != null && vo.functionShowLv > 0) // 大于0才需要控制
                    {
                        btn.isFunctionEnabled = RoleDataCenter.roleInfoData.roleInfoBean.lv >= vo.functionShowLv;
                        btn.isShowed = btn.isFunctionEnabled;
                    }
                }
            }

            Reposition();
        }
    }

    /// <summary>
    /// Linear search that returns the first match, or null when no button has this functionID;
    /// GetFunctionBtnByName does the same by btnName.
    /// </summary>
    public FunctionBtnCtrl GetFunctionBtn(int functionID)
    {
        foreach (var btn in funcBtnList)
        {
            if (btn.functionID == functionID)
            {
                return btn;
            }
        }

        return null;
    }

    public FunctionBtnCtrl GetFunctionBtnByName(EmFunctionBtnName btnName)
    {
        foreach (var btn in funcBtnList)
        {
            if (btn.btnName == btnName)
            {
                return btn;
            }
        }

        return null;
    }
    
    public void Flod(bool bFlod)
    {
        // Asking for the state the group is already in does nothing, so buttons are not sent
        // flying twice.
        if (bFlod && isFloded || !bFlod && !isFloded)
        {
            return;
        }

        if (bFlod)
        {
            foreach (var btn in funcBtnList)
            {
                if (btn.isShowed)
                {
                    // FlyTo with false makes FunctionBtnCtrl lerp the button toward flodTarget in
                    // real time and deactivate it once about 0.3 seconds have passed.
                    btn.FlyTo(flodTarget.localPosition, false);
                }
            }

            isFloded = true;
        }
        else
        {
            isFloded = false;
            // Fly mode makes each visible slotted button travel from the fold point back to its
            // computed slot.
            Reposition(true);
        }
    }
}
