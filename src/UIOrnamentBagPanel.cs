/*
 * Lists the ornaments in the bag, sorted, and points a guide arrow at the first one that can be
 * refined. Opening registers UpdateGridUI for ornament-slot and player-info data and closing
 * removes both callbacks. Each callback run rebuilds, re-sorts and redraws the list, the empty
 * marker and the arrow.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UIOrnamentBagPanel : UIPanelCtrlBase {
  public UISuperGrid grid;
  public GameObject emptyObj;
  public GameObject prefabEquipmentListItem;
  public GuideMountPointCtrl refineMountPointer;
  /// <summary>
  /// Counts UpdateGridUI runs since the panel opened; the grid's last argument is true only for the
  /// first two runs.
  /// </summary>
  private int updateTimes;

  protected override void _OnOpen(params object[] obj) {
    this.refineMountPointer.gameObject.SetActive(false);
    this.emptyObj.SetActive(false);
    this.RequestDataFromDataCenter(true);
  }

  protected override void _OnClose() {
    this.RequestDataFromDataCenter(false);
  }

  private void RequestDataFromDataCenter(bool active) {
    if (active) {
      this.updateTimes = 0;
      DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, this.UpdateGridUI, true);
      DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, this.UpdateGridUI, true);
    } else {
      DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, this.UpdateGridUI);
      DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, this.UpdateGridUI);
    }
  }

  private void UpdateGridUI(params object[] objs) {
    this.updateTimes++;

    List<OrnamentDataInfo> dataInfoList = OrnamentDataCenter.GetShiPingsInBagExcludeExp();

    // 默认按照战力排序
    foreach (var ornamentInBag in dataInfoList) {
      // Sort values are refreshed first because BagListSortFunc compares them.
      ornamentInBag.UpdateHeroSortValue();
    }
    dataInfoList.Sort(OrnamentDataInfo.BagListSortFunc);

    this.grid.SetInfoList<OrnamentDataInfo>(dataInfoList, this.prefabEquipmentListItem, false, (this.updateTimes <= 2));

    // The empty marker shows when the grid has no items.
    this.emptyObj.SetActive(this.grid.itemObjList.Count == 0);

    this.ShowGuideMountPoint(dataInfoList, this.grid);
  }

  // 可以进阶的饰品应弹出高亮提示，进阶后最后一件可进阶饰品消除时才可关闭提示箭头
  private void ShowGuideMountPoint(List<OrnamentDataInfo> dataInfoList, UISuperGrid grid) {
    // With no ornaments the arrow is left in its current state.
    if (dataInfoList.Count <= 0) return;

    // 还是要遍历一遍，因为不知道排序之后可以进阶的是哪个！
    for (int i = 0; i < dataInfoList.Count; i++) {
      // Only the first refinable ornament in sorted order gets the arrow; if its grid object is
      // null the arrow is not moved, but the search still stops.
      if (BagDataCenter.IsOrnamentCanRefine(dataInfoList[i])) {
        grid.SelectItem(i, false);   // 不通知DataCenter，不然会需要也强制滚轮翻过去！
        GameObject go = grid.GetItemObjectByDataIndex(i);
        if (go != null) {
          OrnamentDetailedItemCtrl detailedItemCtrl = go.GetComponent<OrnamentDetailedItemCtrl>();
          this.refineMountPointer.bindOjbect = detailedItemCtrl.btnJinLian.gameObject;
          this.refineMountPointer.transform.position = this.refineMountPointer.bindOjbect.transform.position;
          this.refineMountPointer.gameObject.SetActive(true);
        }
        break;
      }
    }
  }
}
