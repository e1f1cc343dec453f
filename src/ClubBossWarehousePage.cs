/*
 * Opening subscribes UpdateWarehouseInfo to the warehouse and distribution data and asks the
 * server for the bag list; closing removes both subscriptions before hiding. Each update fills the
 * grid from the warehouse list, or hides it when the list is empty. It also wires item clicks by
 * name to OnSendItem and refreshes the used-versus-capacity label.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// 仓库界面
/// </summary>
public class ClubBossWarehousePage : MonoBehaviour
{
    /// <summary>
    /// 日志
    /// </summary>
    public UISuperGrid logGrid;
    public GameObject logPerfab;

    //仓库限制数量
    public UILabel lblLimitCount;

    public void OpenThisPanel()
    {
        gameObject.SetActive(true);
        logGrid.maxPerLine = 6;

        //请求仓库数据
        DynamicDataCenter.RequestData(EmDataType.ARMY_BOSS_WAREHOUSE, UpdateWarehouseInfo);
        // Both data types redraw the same way, so one handler serves both, and CloseThisPanel must
        // remove both registrations.
        DynamicDataCenter.RequestData(EmDataType.ARMY_BOSS_FENFAITEM, UpdateWarehouseInfo);
        ClubbossCGMessage.CG_ClubBoss_Show_BagInfo_List();
    }

    /// <summary>
    /// 关闭这个面板
    /// </summary>
    public void CloseThisPanel()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.ARMY_BOSS_WAREHOUSE, UpdateWarehouseInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.ARMY_BOSS_FENFAITEM, UpdateWarehouseInfo);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 更新仓库信息
    /// </summary>
    private void UpdateWarehouseInfo(params object[] paras)
    {
        if (ClubBossDataCenter.instance.wareHouseList.Count > 0)
        {
            if (!logGrid.gameObject.activeSelf)
            {
                logGrid.gameObject.SetActive(true);
            }
            logGrid.SetInfoList<ClubBossDataCenter.ClubWarehouseItemData>(ClubBossDataCenter.instance.wareHouseList, logPerfab);
            // OnSendItem is found by name, so renaming it breaks item clicks.
            logGrid.SetCallBackFunction(gameObject, "OnSendItem");
        }
        else
        {
            logGrid.gameObject.SetActive(false);
        }
        UpdateLimitCount();
    }

    /// <summary>
    /// 更新仓库数量
    /// </summary>
    private void UpdateLimitCount()
    {
        lblLimitCount.text = string.Format("{0}/{1}", 
            ClubBossDataCenter.instance.wareHouseList.Count, 
            StaticDataCenter.GetConstVO().bagCap);
    }

    /// <summary>
    /// 发送物品
    /// </summary>
    void OnSendItem(ClubBossWarehouseItemUI item)
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubBossPropsPanel", item.bossItemData);
    }
}
