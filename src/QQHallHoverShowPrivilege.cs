/*
 * Keeps objClose showing as the opposite of objOpen's active state. When a red point is assigned,
 * it also gives that red point the ids of the activities returned by
 * GetOperationBlueDiamondActivity. Awake registers the id-gathering delegate once, and Update
 * polls objOpen every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class QQHallHoverShowPrivilege : MonoBehaviour
{
    public bool         isShowTips;

    public int          functionId;

    public GameObject   objOpen;

    public GameObject   objClose;

    public UIRedPointServerActivity redPoint;
    /// <summary>
    /// Caches the last state given to objClose so SetActive runs only when objOpen flips. Because
    /// it starts at true, objClose is left as authored at startup unless objOpen is already active.
    /// </summary>
    bool isCloseShow = true;

    void Awake()
    {
        if (null != redPoint)
        {
            // The delegate rebuilds the id list from the data center each time the red point
            // invokes it, so newly listed activities are picked up without re-registering.
            redPoint.SetDelegate(() =>
                {
                    var eVoList = OperationActivityDataCenter.GetOperationBlueDiamondActivity();
                    List<long> idList = new List<long>();
                    foreach (var eVo in eVoList)
                    {
                        idList.Add(eVo.activityListData.activityId);
                    }
                    redPoint.SetActivityID(idList);
                });
        }
    }
    void Update()
    {
        if (null == objOpen)
            return;
        if (objOpen.activeSelf)
        {
            if (isCloseShow)
            {
                isCloseShow = false;
                objClose.SetActive(isCloseShow);
            }
        }
        else
        {
            if (!isCloseShow)
            {
                isCloseShow = true;
                objClose.SetActive(isCloseShow);
            }
        }
    }
    private void OnHover(bool is_hover)
    {
    }
}
