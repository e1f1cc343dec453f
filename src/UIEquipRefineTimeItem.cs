using UnityEngine;

/// <summary>
/// A choice of how many times to refine at once: locked, with the VIP level it needs, until the
/// player reaches that level.
/// </summary>
public class UIEquipRefineTimeItem : MonoBehaviour
{
    public GameObject lockObj;
    public UIVIPCtrl needVip;

    [HideInInspector]
    public int needVipLv;

    public bool isLocked
    {
        get { return RoleDataCenter.roleInfoData.roleInfoBean.vipLv < needVipLv; }
    }

    public void SetInfo(int needVipLv)
    {
        this.needVipLv = needVipLv;
        lockObj.SetActive(isLocked);
        if (needVip != null)
        {
            needVip.SetVIP(needVipLv);
        }
    }
}
