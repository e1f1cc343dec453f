/*
 * Hosts an enhance tab and a refine tab and keeps a static instance while open. It forwards server
 * results and slide gestures to whichever tab's GameObject is active. OnTabSelected opens one tab
 * with defaultOpenEquip and closes the other, and closing the panel clears the instance, the
 * default equipment and both tabs.
 */
using UnityEngine;

public class UIEquipEnhanceAndRefiningPanel : UIPanelCtrlBase
{
    public static UIEquipEnhanceAndRefiningPanel instance;

    public UIEquipEnhanceAttPanel enquipAttPanel;
    public UIEquipRefiningPanel enquipRefiningPanel;

    EquipDataInfo defaultOpenEquip = null;//之前没人这么干过 这里是特殊处理来实现 玩家装备装备 然后点击装备item 直接到该装备界面的需求

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        // Two arguments are a boxed int tab and an EquipDataInfo to open on: tab 1 opens enhance
        // and any other value opens refine. A single argument of 2 opens refine; everything else
        // falls through to enhance.
        if (obj != null && obj.Length >= 2)
        {
            int curtab = (int)obj[0];
            defaultOpenEquip = ((EquipDataInfo)obj[1]);
            if (curtab == 1)
            {
                OnTabSelected(0);
            }
            else
            {
                OnTabSelected(1);
            }
            return;
        }
        else if (obj != null && obj.Length == 1)
        {
            int curtab = (int)obj[0];
            if (curtab == 2)
            {
                OnTabSelected(1);
                return;
            }

        }
        OnTabSelected(0);
    }
    protected override void _OnClose()
    {
        instance = null;
        this.defaultOpenEquip = null;
        this.enquipAttPanel.OnClose();
        this.enquipRefiningPanel.OnClose();
    }

    public void OnTabSelected(int curSel)
    {
        if (curSel == 0)
        {
            enquipAttPanel.OnOpen(defaultOpenEquip);
            enquipRefiningPanel.OnClose();
        }
        else
        {
            enquipRefiningPanel.OnOpen(defaultOpenEquip);
            enquipAttPanel.OnClose();
        }

    }
    /// <summary>
    /// Result callbacks are dropped when the matching tab is not active.
    /// </summary>
    public void OrnamentRefineUped(EquipRefineInfo newData)
    {

        if (enquipRefiningPanel.gameObject.activeSelf)
        {
            enquipRefiningPanel.OrnamentRefineUped(newData);
        }



    }
    public void OnStrengthenSucced(GC_Streng_Equip_Msg msg)
    {
        if (enquipAttPanel.gameObject.activeSelf)
        {
            enquipAttPanel.OnStrengthenSucced(msg);
        }
    }
    public void OnRefineReplaceSucced()
    {
        // A successful replacement refreshes the refine tab first and then plays its replace
        // effect.
        if (enquipRefiningPanel.gameObject.activeSelf)
        {
            enquipRefiningPanel.OnRefineSucced();
            enquipRefiningPanel.OnReplaceSuccedEffect();
        }
    }
    public void OnAutoStrengthenFinished(GC_QuickStreng_Equip_Msg msg)
    {
        if (enquipAttPanel.gameObject.activeSelf)
        {
            enquipAttPanel.OnAutoStrengthenFinished(msg);
        }
    }
    /// <summary>
    /// Sliding left moves to the next equipment and sliding right to the previous one, in whichever
    /// tab is active.
    /// </summary>
    public void OnSlide(EmSlideDirection direction)
    {
        if (direction == EmSlideDirection.left)
        {
            if (this.enquipAttPanel.gameObject.activeSelf)
            {
                this.enquipAttPanel.OnNextEquipBtnClicked();
            }
            if (this.enquipRefiningPanel.gameObject.activeSelf)
            {
                this.enquipRefiningPanel.OnNextEquipBtnClicked();
            }

        }
        else if (direction == EmSlideDirection.right)
        {
            if (this.enquipAttPanel.gameObject.activeSelf)
            {
                this.enquipAttPanel.OnPreEquipBtnClicked();
            }
            if (this.enquipRefiningPanel.gameObject.activeSelf)
            {
                this.enquipRefiningPanel.OnPreEquipBtnClicked();
            }

        }
    }
}
