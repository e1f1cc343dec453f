using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player page of the grab panel: the players holding the chosen fragment, asked from the
/// server on open. A cell click grabs from that player once; the result comes back through
/// ShowQiangDuoResult.
/// </summary>
public class UIOrnamentPickChoosePlayerPanel : MonoBehaviour
{
    public UISuperGrid grid;
    public GameObject rolePrefab;
    public GameObject emptyObj;
    public UIIconCtrl chipIcon;

    private UIOrnamentPickPanel pickPanel;
    private OrnamentsTemplateVO chipVO;

    public void Open(UIOrnamentPickPanel panel, OrnamentsTemplateVO chip)
    {
        pickPanel = panel;
        chipVO = chip;
        gameObject.SetActive(true);
        emptyObj.SetActive(false);
        grid.ClearObjList(true);
        chipIcon.SetOrnamentChipTempVO(chip);
        OrnamentCGMessage.CG_Grab_RoleList(chip.ornamentsID, UIOrnamentPickSuiPianPanel.GRAB_ONCE);
    }

    public void Close()
    {
        gameObject.SetActive(false);
        grid.ClearObjList(true);
    }

    public void UpdateGridUI(GC_Grab_RoleInfoList_Msg msg)
    {
        if (!gameObject.activeSelf || msg.feedback != OrnamentDataCenter.FeedBackSuccess)
        {
            return;
        }
        List<OrnamentRoleInfoItemData> roles = UIOrnamentPickSuiPianPanel.GetSortedRoles(msg, chipVO);
        grid.ClearObjList(true);
        emptyObj.SetActive(roles.Count == 0);
        if (roles.Count > 0)
        {
            grid.SetInfoList<OrnamentRoleInfoItemData>(roles, rolePrefab, false, true);
            grid.SetCallBackFunction(gameObject, "OnGrabClick", true);
        }
    }

    public void OnGrabClick(UIOrnamentPickRoleItem item)
    {
        if (item.roleData == null || chipVO == null)
        {
            return;
        }
        OrnamentCGMessage.CG_Grab_OrnamentsChip(item.roleData.data.rolekey, chipVO.ornamentsID, UIOrnamentPickSuiPianPanel.GRAB_ONCE);
    }

    public void OnAutoGrabClick()
    {
        UIOrnamentPickSuiPianPanel.StartAutoGrab(chipVO);
    }

    public void OnBackClick()
    {
        if (pickPanel != null)
        {
            pickPanel.ShowSuiPian();
        }
    }

    /// <summary>
    /// The result of a single grab, shown in the result panel.
    /// </summary>
    public void ShowQiangDuoResult(GC_Grab_Result_Msg msg)
    {
        UIPanelManagerLocal.instance.OpenPanel("City/OrnamentQiangDuoResultpanel", new object[] { msg, false });
    }
}
