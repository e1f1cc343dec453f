using UnityEngine;

/// <summary>
/// Item of a UIScrollLoopCtrl. Subclasses override SetDataInfo to show the entry and
/// SetSelectState to learn whether they are the centred item.
/// </summary>
public class UIScrollLoopItemCtrlBase : MonoBehaviour
{
    [HideInInspector]
    public int dataIndex = -1;

    [HideInInspector]
    public object dataInfo;

    [HideInInspector]
    public bool isCenter;

    public virtual void SetDataInfo(object mDataBase)
    {
        dataInfo = mDataBase;
    }

    public virtual void SetSelectState(bool isCenter)
    {
        this.isCenter = isCenter;
    }
}
