/*
 * Lists the open activities in a grid and opens the panel named by a clicked item's jumpStr.
 * _OnOpen hides the three guide mount points, rebuilds activityInfoList from
 * ActivityTemplateVODataCenter and fills the grid. RefreshGrid then pins each mount point to a
 * fixed grid slot when there are enough items.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIActivity : UIPanelCtrlBase
{
    public UISuperGrid grid;
    public GameObject itemPerfab;

    //新手指引挂载点
    public GuideMountPointCtrl signInMountPoint;
    public GuideMountPointCtrl bettingMountPoint;
    public GuideMountPointCtrl worshipMountPoint;

    public UIScrollView scrollView;
    private List<ActivityTemplateVO> activityInfoList;

    protected override void _OnOpen(params object[] obj)
    {
        // These are hidden first so that a mount point shows again only when RefreshGrid finds an
        // item for its slot.
        signInMountPoint.gameObject.SetActive(false);
        bettingMountPoint.gameObject.SetActive(false);
        worshipMountPoint.gameObject.SetActive(false);
        base._OnOpen(obj);
        
        Init();
        RefreshGrid();

    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    void Init()
    {
        // A new list is built on each open, so the grid shows function and activity state as of
        // opening time.
        activityInfoList = new List<ActivityTemplateVO>();
        foreach (ActivityTemplateVO vo in ActivityTemplateVODataCenter.instance.array)
        {
            if (vo.IsFunctionOpen())
            {
                // The level and power rank functions are also listed only while their ranking activity (level
                // or power) is running.
                if (vo.functionId == (int)EmFunctionID.LevelRank && !OperationActivityDataCenter.IsActivityOpen(ActivityType.RANK_LEVEL))
                    continue;
                if (vo.functionId == (int)EmFunctionID.PowerRank && !OperationActivityDataCenter.IsActivityOpen(ActivityType.RANK_POWER))
                    continue;
                activityInfoList.Add(vo);
            }
        }
    }

    void RefreshGrid()
    {
        if (null == activityInfoList || activityInfoList.Count == 0)
        {
            // An empty list clears the grid and is still passed to SetInfoList below.
            grid.ClearObjList();
        }

        grid.SetInfoList<ActivityTemplateVO>(activityInfoList, itemPerfab, false, false);
        // The handler is given by its name, so renaming OnActivityItemClick means changing this
        // string too.
        grid.SetCallBackFunction(gameObject, "OnActivityItemClick");
        //新手指引
        if(activityInfoList.Count > 0)
        {
            // Slots are fixed: sign-in on item 0, worship on item 1 and betting on item 3, so with
            // three items betting stays hidden. Each position is copied once, here.
            signInMountPoint.bindOjbect = grid.itemObjList[0];
            signInMountPoint.transform.position = signInMountPoint.bindOjbect.transform.position;
            signInMountPoint.gameObject.SetActive(true); 
        }
        if(activityInfoList.Count > 3)
        {
            bettingMountPoint.bindOjbect = grid.itemObjList[3];
            bettingMountPoint.transform.position = bettingMountPoint.bindOjbect.transform.position;
            bettingMountPoint.gameObject.SetActive(true);
        }
        if(activityInfoList.Count > 1)
        {
            worshipMountPoint.bindOjbect = grid.itemObjList[1];
            worshipMountPoint.transform.position = worshipMountPoint.bindOjbect.transform.position;
            worshipMountPoint.gameObject.SetActive(true);
        }
    }

    void OnActivityItemClick(UIActivityItemDetail itemDetail)
    {
        if (itemDetail.activityData != null)
        {
            // jumpStr is used directly as the panel path, with no open arguments.
            UIPanelManagerLocal.instance.OpenPanel(itemDetail.activityData.jumpStr);
        }
    }
}
