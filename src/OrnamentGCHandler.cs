/// <summary>
/// 服务器响应玩家 饰品(碎片)信息
/// </summary>
public class OrnamentGCHandler
{

    public OrnamentGCHandler()
    {
    }
    /// <summary>
    /// 查询饰品碎片列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_OrnamentsChipInfo_List(GC_Get_OrnamentsChipInfo_List_Msg msg)
    {
        // Chip changes can make an ornament composable, so both the chip list and chip update
        // handlers recheck the composition red point afterwards.
        OrnamentDataCenter.SetOrnamentChipsData(msg);
        RedPointManager.GetInstance().OrnementCanComposite();
    }

    /// <summary>
    /// 查询饰品列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_OrnamentsInfo_List(GC_Get_OrnamentsInfo_List_Msg msg)
    {
        // The full ornament list is stored with no red-point check, unlike the ornament update
        // handler.
        OrnamentDataCenter.SetOrnamentInBag(msg);
    }

    /// <summary>
    /// 更新饰品碎片列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_UpDate_OrnamentsChipInfo_List(GC_UpDate_OrnamentsChipInfo_List_Msg msg)
    {
        OrnamentDataCenter.UpdateOrnamentChipsData(msg);
        RedPointManager.GetInstance().OrnementCanComposite();
    }
    /// <summary>
    /// 更新饰品列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_UpDate_OrnamentsInfo_List(GC_UpDate_OrnamentsInfo_List_Msg msg)
    {
        // Ornament updates recheck composition and also the hero strong-equip red point, since
        // equipment can change there.
        OrnamentDataCenter.UpdateOrnamentInBag(msg);
        RedPointManager.GetInstance().OrnementCanComposite();
        RedPointManager.GetInstance().HeroHasStrongEquip();
    }

    /// <summary>
    /// 装备饰品
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Dress_Ornaments(GC_Dress_Ornaments_Msg msg)
    {
    }

    /// <summary>
    /// 卸下饰品
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Unsnatch_Ornaments(GC_Unsnatch_Ornaments_Msg msg)
    {
    }

    /// <summary>
    /// 饰品强化
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Streng_Ornaments(GC_Streng_Ornaments_Msg msg)
    {
        // Strength success reaches the panel only if its controller is found. The wait box closes
        // either way, so input is released even without the panel.
        OrnamentStrengthAndRefiningPanel panel = UIPanelManagerLocal.instance.GetPanelCtrl<OrnamentStrengthAndRefiningPanel>("City/OrnamentStrengthAndRefiningPanel");
        if (panel != null)
        {
            panel.strengthPanel.StrengthSuccess();
        }
        // 关闭等待框
        ForceInputCtrl.ShowForceInputPanel(false);
    }

    /// <summary>
    /// 饰品精炼
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Refine_Ornaments(GC_Refine_Ornaments_Msg msg)
    {
        // Refining only plays a sound. Unlike strengthening and composing, it does not close the
        // wait box here.
        AudioMgr.PlaySound(AudioMgr.AUDIOID_ORNAMENT_REFINE);
    }

    /// <summary>
    /// 饰品合成
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Compose_Ornaments(GC_Compose_Ornaments_Msg msg)
    {
        AudioMgr.PlaySound(AudioMgr.AUDIOID_ORNAMENT_COMPOSS);
        // 关闭等待框
        ForceInputCtrl.ShowForceInputPanel(false);
    }
    
    /// <summary>
    /// 抢夺列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Grab_RoleInfoList(GC_Grab_RoleInfoList_Msg msg)
    {
        // 刷新列表数据
        if (UIOrnamentPickSuiPianPanel.autoStep == 2)
        {
            // When autoStep equals 2, the list goes to the auto-grab flow instead of the manual
            // pick panel's grid.
            UIOrnamentPickSuiPianPanel.SetAutoGrabRoleInfoList(msg);
        }
        else
        {
            UIOrnamentPickPanel pickPanel = UIPanelManagerLocal.instance.GetPanelCtrl<UIOrnamentPickPanel>("City/OrnamentPickPanel");
            if (pickPanel != null)
            {
                pickPanel.pickChoosePlayerPanel.UpdateGridUI(msg);
            }
        }
    }

    /// <summary>
    /// 抢夺结果
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Grab_Result(GC_Grab_Result_Msg msg)
    {
        // Status picks the path. PARVE goes to the auto flow at step 3 or opens the result panel.
        // Either mine occupy failure opens it with an extra false. Challege opens the arena
        // result. Rank15 does nothing. Any other status is stored as the pvp result.
        if (msg.status == (int)PvpReportStatus.PARVE)
        {
            if (UIOrnamentPickSuiPianPanel.autoStep == 3)
            {
                UIOrnamentPickSuiPianPanel.SetAutoGrabResult(msg);
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel("City/OrnamentQiangDuoResultpanel", new object[] { msg });
            }
        }
        else if (msg.status == (int)PvpReportStatus.MINE_OCCUPY_FAIL ||
            msg.status == (int)PvpReportStatus.MINE2_OCCUPY_FAIL)
        {
            // If the common reward panel is active, it is closed before the result panel opens.
            if (UIPanelManagerGlobal.instance.GetPanel("Global/CommonRewardPanel", false).isUIActive)
            {
                UIPanelManagerGlobal.instance.ClosePanel("Global/CommonRewardPanel", false);
            }
            // The extra false element sets this call apart from the PARVE path, which passes only
            // msg.
            UIPanelManagerLocal.instance.OpenPanel("City/OrnamentQiangDuoResultpanel", new object[] { msg, false });
        }
        else if (msg.status == (int)PvpReportStatus.Challege)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/ArenaChallenge5TimesResultpanel", new object[] { msg, false });
        }
        else if (msg.status == (int)PvpReportStatus.Rank15)
        {

        }
        else
        {
            // The result is stored before the display check, so it is kept even when the pick
            // panel is not updated.
            PvpDataCenter.pvpBattleResult = msg;
            // skipPlay is true only when Main reports tower mode and pvpSkipPlay is set. In that
            // case the pick panel result is not shown.
            bool skipPlay = Main.IsInTower() && Main.pvpSkipPlay == true;

            // Only CHALLENGEWIN and CHALLENGEFAILURE update the pick panel. Other statuses in this
            // branch are only stored and logged.
            if (!skipPlay && (msg.status == (int)PvpReportStatus.CHALLENGEWIN || msg.status == (int)PvpReportStatus.CHALLENGEFAILURE))    // 挑战成功 or 失败
            {
                // 刷新表格界面 获得战利品
                UIOrnamentPickPanel pickPanel = UIPanelManagerLocal.instance.TryGetPanel("City/OrnamentPickPanel") as UIOrnamentPickPanel;
                if (pickPanel != null)
                {
                    pickPanel.pickChoosePlayerPanel.ShowQiangDuoResult(msg);
                }
            }

            // Runs for every status in this final branch, whether or not the panel was updated.
            DataEyeUtil.GetInstance().DataEyeCoinGain(msg);
        }
    }
}
