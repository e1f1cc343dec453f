using UnityEngine;

/// <summary>
/// One player cell of the grab panel's player page: the holder's level and the fragment to grab.
/// </summary>
public class UIOrnamentPickRoleItem : UISuperGridItemCtrl
{
    public UILabel lblLevel;
    public UIIconCtrl chipIcon;

    [HideInInspector]
    public OrnamentRoleInfoItemData roleData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        roleData = data.mDataBase as OrnamentRoleInfoItemData;
        if (roleData == null || roleData.data == null)
        {
            return;
        }
        lblLevel.text = string.Format("Lv.{0}", roleData.data.lv);
        if (roleData.ornamentChipsTemVO != null)
        {
            chipIcon.SetOrnamentChipTempVO(roleData.ornamentChipsTemVO);
        }
    }
}
