using UnityEngine;

/// <summary>
/// The VIP function button of the city: its badge shows the role's VIP level.
/// </summary>
public class VipButtonCtrl : MonoBehaviour
{
    public UIVIPCtrl vipCtrl;

    /// <summary>
    /// Shows the role's VIP level on the button; false while the role is not loaded, so the button
    /// stays hidden.
    /// </summary>
    public bool SetIcon()
    {
        RoleInfoBean role = RoleDataCenter.roleInfoData.roleInfoBean;
        if (role == null)
        {
            return false;
        }
        if (vipCtrl != null)
        {
            vipCtrl.SetVIP(role.vipLv);
        }
        return true;
    }
}
