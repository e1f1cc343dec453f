/*
 * Lists the player's artifacts in a grid and opens an artifact's detail panel when one is tapped;
 * the grid is rebuilt each time artifact data arrives, through a callback registered on open and
 * removed on close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIArtifactBagPanel : UIPanelCtrlBase
{
    public UISuperGrid grid;

    public GameObject artifactBagItem;

    public GameObject emptyObj;

    protected override void _OnOpen(params object[] obj)
    {
        RequestDataFromDataCenter(true);
    }

    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.ArtifactData, UpdateGridUI);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactData, UpdateGridUI);
        }
    }

    private void UpdateGridUI(params object[] objs)
    {
        // The empty-bag object is shown first and hidden only when the grid built at least one
        // item.
        emptyObj.SetActive(true);
        List<ArtifactDataInfo> artifactList = ArtifactDataCenter.GetServerArtifactList();
        // Sorts the returned list with BagListSortFunc before handing it to the grid.
        artifactList.Sort(ArtifactDataInfo.BagListSortFunc);
        grid.SetInfoList<ArtifactDataInfo>(artifactList, artifactBagItem);
        // The grid is given the handler by name, so OnClickItemCtrl must keep that exact name.
        grid.SetCallBackFunction(this.gameObject, "OnClickItemCtrl");
        if (grid.itemObjList.Count > 0)
        {
            emptyObj.SetActive(false);
        }
    }

    private void OnClickItemCtrl(ArtifactDetailedItemCtrl itemCtrl)
    {
        UIPanelManagerLocal.instance.OpenPanel("City/ArtifactDetailsPanel", itemCtrl.artifactDataInfo);
    }
}
