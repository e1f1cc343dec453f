using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fragment page of the grab panel: every fragment of the ornaments that can be grabbed, with
/// the count the player owns; a click picks the fragment to grab. It also runs auto grab, which
/// grabs one fragment five times at a time until it is got: autoStep 2 waits for the player list,
/// 3 for the grab result, 0 is idle.
/// </summary>
public class UIOrnamentPickSuiPianPanel : MonoBehaviour
{
    /// <summary>
    /// Grab kinds sent with the grab requests: one grab (a battle) or five at once.
    /// </summary>
    public const int GRAB_ONCE = 1;
    public const int GRAB_FIVE_TIMES = 5;

    public static int autoStep = 0;
    private static OrnamentsTemplateVO autoChip;

    public UISuperGrid grid;
    public GameObject chipPrefab;
    public GameObject emptyObj;

    private UIOrnamentPickPanel pickPanel;

    public void Open(UIOrnamentPickPanel panel)
    {
        pickPanel = panel;
        gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.ORNAMENTCHIPS_INFO, RefreshList, true);
    }

    void OnDisable()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENTCHIPS_INFO, RefreshList);
    }

    private void RefreshList(params object[] objs)
    {
        // Fragment ids are the ornament id times 100 plus 1 to stack.
        List<OrnamentsTemplateVO> chips = new List<OrnamentsTemplateVO>();
        foreach (OrnamentsTemplateVO ornament in OrnamentDataCenter.GetShiPingPickItems())
        {
            if (ornament == null)
            {
                continue;
            }
            for (int i = 0; i < ornament.stack; i++)
            {
                OrnamentsTemplateVO chip = OrnamentsTemplateVODataCenter.GetTemplateVO(ornament.ornamentsID * 100 + i + 1, false);
                if (chip != null)
                {
                    chips.Add(chip);
                }
            }
        }
        grid.ClearObjList(true);
        emptyObj.SetActive(chips.Count == 0);
        if (chips.Count > 0)
        {
            grid.SetInfoList<OrnamentsTemplateVO>(chips, chipPrefab, false, true);
            grid.SetCallBackFunction(gameObject, "OnChipClick", true);
        }
    }

    public void OnChipClick(UIOrnamentPickSuiPianItem item)
    {
        if (item.chipVO != null && pickPanel != null)
        {
            pickPanel.ShowChoosePlayer(item.chipVO);
        }
    }

    /// <summary>
    /// Starts auto grab of chip by asking for the players that hold it.
    /// </summary>
    public static void StartAutoGrab(OrnamentsTemplateVO chip)
    {
        if (chip == null)
        {
            return;
        }
        autoChip = chip;
        OrnamentDataCenter.curQiangDuoSPItemVO = chip;
        autoStep = 2;
        OrnamentCGMessage.CG_Grab_RoleList(chip.ornamentsID, GRAB_FIVE_TIMES);
    }

    public static void StopAutoGrab()
    {
        autoStep = 0;
        autoChip = null;
    }

    /// <summary>
    /// Auto grab step 2: grabs from the first player of the list in the list's own order (type,
    /// then level from high to low). A failed or empty list ends auto grab.
    /// </summary>
    public static void SetAutoGrabRoleInfoList(GC_Grab_RoleInfoList_Msg msg)
    {
        if (autoStep != 2 || autoChip == null)
        {
            return;
        }
        if (msg.feedback != OrnamentDataCenter.FeedBackSuccess || msg.grabRoleInfoList.Count == 0)
        {
            StopAutoGrab();
            return;
        }
        List<OrnamentRoleInfoItemData> roles = GetSortedRoles(msg, autoChip);
        autoStep = 3;
        OrnamentCGMessage.CG_Grab_OrnamentsChip(roles[0].data.rolekey, autoChip.ornamentsID, GRAB_FIVE_TIMES);
    }

    /// <summary>
    /// The players of msg holding chip, sorted by type, then level from high to low.
    /// </summary>
    public static List<OrnamentRoleInfoItemData> GetSortedRoles(GC_Grab_RoleInfoList_Msg msg, OrnamentsTemplateVO chip)
    {
        List<OrnamentRoleInfoItemData> roles = new List<OrnamentRoleInfoItemData>();
        foreach (RoleInfo role in msg.grabRoleInfoList)
        {
            roles.Add(new OrnamentRoleInfoItemData() { data = role, ornamentChipsTemVO = chip });
        }
        roles.Sort();
        return roles;
    }

    /// <summary>
    /// Auto grab step 3: once the fragment is got, or the grab failed, auto grab ends and the
    /// result panel shows the last result; otherwise the next round starts.
    /// </summary>
    public static void SetAutoGrabResult(GC_Grab_Result_Msg msg)
    {
        if (autoStep != 3 || autoChip == null)
        {
            return;
        }
        if (msg.feedback != OrnamentDataCenter.FeedBackSuccess || IsChipGot(msg))
        {
            StopAutoGrab();
            UIPanelManagerLocal.instance.OpenPanel("City/OrnamentQiangDuoResultpanel", new object[] { msg });
            return;
        }
        autoStep = 2;
        OrnamentCGMessage.CG_Grab_RoleList(autoChip.ornamentsID, GRAB_FIVE_TIMES);
    }

    /// <summary>
    /// Status 14 reports the fragment got and 15 not got; other statuses are judged from the
    /// rewards and cards, as the result panel does.
    /// </summary>
    private static bool IsChipGot(GC_Grab_Result_Msg msg)
    {
        if (msg.status == 14 || msg.status == 15)
        {
            return msg.status == 14;
        }
        foreach (RewardsList reward in msg.rewardsList)
        {
            if (OrnamentQiangDuoResultpanel.HasSPInRewardList(reward.rewardDataList) || OrnamentQiangDuoResultpanel.HasSPInCard(reward.cardId))
            {
                return true;
            }
        }
        return false;
    }
}
