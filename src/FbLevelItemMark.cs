/*
 * Each FbLevelItemMark sits on one level node of a chapter map and fills its FbLevelNormalItem
 * display from battle data. SetNormalLevelInfo, SetEliteWaveInfo or SetNightmareWaveInfo records
 * the wave ID and looks up the star count. It then loads the wave template through
 * SetBattleNormalSetVO and shows or hides the item with stars, a label, and idle and red-point
 * state. The fields these setters fill are read later by OnBtnOpenClicked and by the difficulty
 * handlers, so a setter has to run before a click is handled. A click opens either a tips panel
 * listing unmet unlock conditions or the wave award detail panel.
 */
using UnityEngine;


//挂载在关卡节点上的关卡信息
[ExecuteInEditMode]
public class FbLevelItemMark : MonoBehaviour
{
    /// <summary>
    /// The difficulty handlers pass itemID - 1 to FbLevelMap.OpenLevelStart, so this is read as a
    /// one-based slot on the map.
    /// </summary>
    public int itemID; //1~4

    public FbLevelNormalItem item;

    /// <summary>
    /// Holds the waveID given to the last setter. SetIdle compares it with the hang-up wave, and
    /// the normal handler compares it with curShowArrowWaveID / 100 to decide where the arrow
    /// plays.
    /// </summary>
    public int waveOrLevelID;

    /// <summary>
    /// Zero when no wave info is found. The normal path also caps it at 3.
    /// </summary>
    public int starNumber;

    /// <summary>
    /// Set only by the elite and nightmare setters: null when the level is shown, otherwise the
    /// localized reason the level is locked.
    /// </summary>
    public string openTip;

    /// <summary>
    /// Null when BattleNormalSetVODataCenter has no template for the wave. OnBtnOpenClicked reads
    /// it without a check, so a setter must have loaded a template first.
    /// </summary>
    public BattleNormalSetVO battleNormalSetVO;

    /// <summary>
    /// Always null whenever battleNormalSetVO is null.
    /// </summary>
    public WarFirstKillInfo firstKillInfo;

    /// <summary>
    /// Filled only by the elite and nightmare setters. The normal path keeps its wave info local.
    /// </summary>
    public WaveInfo myWaveInfo;

    public FbLevelItemMark()
    {

    }

    /// <summary>
    /// Forwards to OnBtnOpenClicked so both entry points run the same checks.
    /// </summary>
    private void OnClick()
    {
        OnBtnOpenClicked();
    }

    public void OnBtnOpenClicked()
    {
        // Clicking the wave that is already the hang-up wave does nothing.
        if (battleNormalSetVO.waveID == HangUpDataCenter.getInstance().waveId)
        {
            return;
        }
        // Formation power is refreshed before the strings are built, so the power line and the
        // power check below read the current value.
        CommonFormation.UpdateFormationPower("HangUpDataCenter");
        string lvLim = string.Empty;
        string preLim = string.Empty;
        string powerLim = string.Empty;
        bool isLimit = false;
        lvLim = string.Format(StormLocalization.Get("FB_WaveActiveLv"), battleNormalSetVO.activeLevel);
        preLim = StormLocalization.Get("FB_PreWaveNotPass");
        powerLim = string.Format(StormLocalization.Get("FB_WaveActivePower"), CommonFormation.GetFormationPower("HangUpDataCenter"), battleNormalSetVO.powerLimit);
        // Each unmet condition is wrapped in NGUI colour markup so it shows in red. For example,
        // activeLevel 30 against role level 25 reddens the level line and sets isLimit.
        if (battleNormalSetVO.activeLevel > RoleDataCenter.roleInfoData.roleInfoBean.lv)
        {
            lvLim = string.Format("[ff0000]{0}[-]", lvLim);
            isLimit = true;
        }
        if (battleNormalSetVO.waveID > RoleDataCenter.roleInfoData.roleWarBean.maxWave)
        {
            preLim = string.Format("[ff0000]{0}[-]", preLim);
            isLimit = true;
        }
        // The power requirement applies only to waves past maxOnHookWaveId. A wave at or below it
        // is never blocked by power.
        if (battleNormalSetVO.waveID > RoleDataCenter.roleInfoData.roleWarBean.maxOnHookWaveId && battleNormalSetVO.powerLimit > CommonFormation.GetFormationPower("HangUpDataCenter"))
        {
            powerLim = string.Format("[ff0000]{0}[-]", powerLim);
            isLimit = true;
        }
        // If any check failed, the tips panel opens anchored to this node and shows all three
        // lines, met or not.
        if (isLimit)
        {
            UIFBTipsPanel tips = UIPanelManagerGlobal.instance.OpenPanel("City/ItemDetailTipsPanel_FB") as UIFBTipsPanel;
            tips.SetContent(StormLocalization.Get("FBLimitTitle"), lvLim, preLim, powerLim, transform);
        }
        else
        {
            // A non-zero scanWaveID blocks the award panel even when every condition is met.
            if (UIFbLevelPanel.instance.scanWaveID != 0)
            {
                //在扫荡中
                return;
            }
            UIPanelManagerLocal.instance.OpenPanel("City/FbWaveDetailAwardpanel", battleNormalSetVO);
        }
    }

    public void OnBtnCloseTip()
    {
        return;
    }

    /// <summary>
    /// First-kill info uses the panel's static isElite and isNightmare flags, so these must match
    /// the current difficulty before this is called.
    /// </summary>
    public void SetBattleNormalSetVO(int waveID)
    {
        battleNormalSetVO = BattleNormalSetVODataCenter.GetTemplateVO(waveID, false);
        if (battleNormalSetVO != null)
        {
            firstKillInfo = BattleFieldDataCenter.GetFirstKillInfoByWaveID(waveID, UIFbLevelPanel.isElite, UIFbLevelPanel.isNightmare);
        }
        else
        {
            firstKillInfo = null;
        }
    }

    public void SetNormalLevelInfo(int waveID, int showMaxWaveID, int nextOpeningWave)
    {
        waveOrLevelID = waveID;

        // Wave state is keyed by chapter and wave, for example waveID 1203 gives chapter 12 and
        // wave 1203.
        WaveInfo waveInfo = BattleFieldDataCenter.GetWaveStateInfo(waveID / 100, waveID);

        starNumber = 0; //默认为0星

        if (waveInfo != null)
        {
            starNumber = waveInfo.star;

            if (starNumber > 3)
            {
                starNumber = 3;
            }
        }

        SetBattleNormalSetVO(waveID);

        // Only nodes up to showMaxWaveID are shown. Later ones are hidden with Hide(false).
        if (waveID <= showMaxWaveID)
        {
            item.Show(starNumber, BattleFieldDataCenter.GetNormalLevelTotalStar(waveID));
        }
        else
        {
            item.Hide(false);
        }

        // battleNormalSetVO can be null here if the template is missing; the level text is then hidden.
        if (battleNormalSetVO != null)
        {
            item.ShowLevelText(true, StormLocalization.Get(battleNormalSetVO.levelInfoName));
        }
        else
        {
            item.ShowLevelText(false, null);
        }

        // The second flag is true only for a three-star wave whose template has isReBattle == 0. A
        // missing template makes it false.
        item.SetIdle(HangUpDataCenter.getInstance().waveId == waveOrLevelID, starNumber == 3 && battleNormalSetVO != null && battleNormalSetVO.isReBattle == 0);
        SetRedPoint(item, waveID);

    }

    /// <summary>
    /// The new-level effect plays only on the node equal to maxWave while maxOnHookWaveId is still
    /// below it. Selection is always cleared.
    /// </summary>
    public void SetNormalLevelEffect(int waveID, int maxWave)
    {
        if (waveID == maxWave && RoleDataCenter.roleInfoData.roleWarBean.maxOnHookWaveId < maxWave)
        {
            item.NewLevel(true);
        }
        else
        {
            item.NewLevel(false);
        }
        item.BeSelected(false);
    }

    /// <summary>
    /// A showMaxWaveID of 0 or less falls back to maxWaveEssence. A node is shown only if it is
    /// within that maximum and the role meets activeLevel, and a missing template counts as level
    /// not met.
    /// </summary>
    public void SetEliteWaveInfo(int waveID, int showMaxWaveID)
    {
        waveOrLevelID = waveID;
        myWaveInfo = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(waveID);
        starNumber = myWaveInfo == null ? 0 : myWaveInfo.star;
        //检查waveID是否可显示，小状态隐藏章节，章节id是老版本的章节id=章节id*100+小关卡

        SetBattleNormalSetVO(waveID);

        if (showMaxWaveID <= 0)
        {
            showMaxWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence;
        }

        bool checkLv = battleNormalSetVO == null ? false : RoleDataCenter.roleInfoData.roleInfoBean.lv >= battleNormalSetVO.activeLevel;

        //小于最大层次
        if (waveID <= showMaxWaveID && checkLv)
        {
            openTip = null;
            item.Show(starNumber, 3);
            item.ShowLevelText(false, null);
        }
        else
        {
            //关闭key4
            item.Hide(waveID / 100 > showMaxWaveID / 100 + 1);

            //超前章节
            if (waveID / 100 > showMaxWaveID / 100 + 1)
            {
                openTip = StormLocalization.Get("fb_close_prev");  //敬请期待
                item.ShowLevelText(false, null);
            }
            else if (!checkLv && battleNormalSetVO != null)
            {
                openTip = string.Format(StormLocalization.Get("fb_openLevel"), battleNormalSetVO.activeLevel);
                item.ShowLevelText(true, openTip);
            }
            else
            {
                //容错 
                openTip = StormLocalization.Get("EliteFbFinishAllCanOpen");
                item.ShowLevelText(false, null);
            }
        }

    }

    /// <summary>
    /// Works the same as SetEliteWaveInfo, but reads nightmare wave info, falls back to maxHardWave
    /// and uses the nightmare fallback tip.
    /// </summary>
    public void SetNightmareWaveInfo(int waveID, int showMaxWaveID)
    {
        waveOrLevelID = waveID;

        myWaveInfo = BattleFieldDataCenter.GetNightmareBattleWaveInfoByID(waveID);

        starNumber = myWaveInfo == null ? 0 : myWaveInfo.star;

        //检查waveID是否可显示，小状态隐藏章节，章节id是老版本的章节id=章节id*100+小关卡

        SetBattleNormalSetVO(waveID);

        if (showMaxWaveID <= 0)
        {
            showMaxWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
        }

        bool checkLv = battleNormalSetVO == null ? false : RoleDataCenter.roleInfoData.roleInfoBean.lv >= battleNormalSetVO.activeLevel;

        //小于最大层次
        if (waveID <= showMaxWaveID && checkLv)
        {
            openTip = null;
            item.Show(starNumber, 3);
            item.ShowLevelText(false, null);
        }
        else
        {
            //关闭key4
            item.Hide(waveID / 100 > showMaxWaveID / 100 + 1);

            //超前章节
            if (waveID / 100 > showMaxWaveID / 100 + 1)
            {
                openTip = StormLocalization.Get("fb_close_prev");  //敬请期待
                item.ShowLevelText(false, null);
            }
            else if (!checkLv && battleNormalSetVO != null)
            {
                openTip = string.Format(StormLocalization.Get("fb_openLevel"), battleNormalSetVO.activeLevel);
                item.ShowLevelText(true, openTip);
            }
            else
            {
                //容错 
                openTip = StormLocalization.Get("NightmareFbFinishAllCanOpen");
                item.ShowLevelText(false, null);
            }
        }
    }
    /// <summary>
    /// A node without UIRedPointServerDetail is left alone. Otherwise the red point is bound to
    /// this ID and fed the dispatcher's current data for its key while the main-UI red point is
    /// active; if it is not active, the red point is hidden and its handling is switched off.
    /// </summary>
    private void SetRedPoint(FbLevelNormalItem item, int levelOrChapterID)
    {
        UIRedPointServerDetail detail = item.GetComponent<UIRedPointServerDetail>();
        if (detail == null)
        {
            return;
        }
        if (RedPointManager.IsMainUIPanelRedPointActive_Instance())
        {
            detail.SetDetail(levelOrChapterID);
            object[] parm = RedPointManager.GetInstance().eventDispatcher.GetData(detail.eventkey);
            detail.HandleRedPoint(parm);
            detail.canHandleRedPoint = true;
        }
        else
        {
            detail.redPointImage.SetActive(false);
            detail.canHandleRedPoint = false;
        }
    }
}
