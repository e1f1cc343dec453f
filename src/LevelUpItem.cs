/*
 * Shows one entry of the unlock list: its name, description, unlock-level text and icon.
 */
using UnityEngine;

/// <summary>
/// 功能开放条目类
/// </summary>
public class LevelUpItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblDes;
    public UILabel lblStatus;
    public UIImageCtrl functionImg;

	/// <summary>
	/// 设置条目功能名字,描述和状态，
	/// </summary>
	/// <param name="nameID"></param>
	/// <param name="desID"></param>
	/// <param name="openLev"></param>
    /// <param name="iconID">图标ID</param>
	public bool SetLevelUpFunctionInfo(string nameID, string desID, int openLev, int iconID)
    {
        // An empty name ID hides the entry and returns false, so the caller can tell the slot is
        // unused.
        if (string.IsNullOrEmpty(nameID))
        {
            gameObject.SetActive(false);
            return false;
        }
        gameObject.SetActive(true);
        lblName.text = StormLocalization.Get(nameID);
        lblDes.text = StormLocalization.Get(desID);
        lblStatus.text = string.Format(StormLocalization.Get("fb_openLevel"), openLev);

        //如果当前等级等于开启等级，显示已开启
        if (openLev == RoleDataCenter.roleInfoData.roleInfoBean.lv)
        {
            // The status is green only when the role level equals openLev exactly. Both a higher
            // and a lower level show red.
            lblStatus.color = Color.green;
        }
        else
        {
            lblStatus.color = Color.red;
        }

        functionImg.SetImage(iconID);

        return true;
    }
}
