/*
 * Shows one helper's row in a mine detail panel. SetHelpInfo fills the labels, marks the local
 * player's own row, and stores the helper, mine message and viewer status that OnKickBtnClick
 * later reads. Only a mine owner sees the remove button fully opaque and can kick; other viewers
 * get a tip instead.
 */
using UnityEngine;

/// <summary>
/// 助阵者信息Item
/// </summary>
public class SingleHelperInfo : MonoBehaviour
{
    /// <summary>
    /// 标记自己
    /// </summary>
    public GameObject selfMark;

    /// <summary>
    /// 元帅名称
    /// </summary>
    public UILabel nameLabel;

    /// <summary>
    /// VIP等级
    /// </summary>
    public UILabel vipLabel;

    /// <summary>
    /// 战力
    /// </summary>
    public UILabel powerLabel;

    /// <summary>
    /// 移除按钮的Ins
    /// </summary>
    public UISprite removeBtnUsp;

    /// <summary>
    /// 当前状态
    /// </summary>
    GrabMineDetailPanel.PlayerStatus curStatus;

    /// <summary>
    /// 当前资源战项目数据
    /// </summary>
    GC_Mine_Data_Msg curMsg;

    /// <summary>
    /// 当前助阵者数据
    /// </summary>
    HelperData curHelperData;

    Color defaultColor = UnityEngine.Color.white;
    /// <summary>
    /// Keeps the white tint at half alpha so the remove button looks disabled to non-owners.
    /// </summary>
    Color halfColor = new Color(1, 1, 1, 0.5f);

    private void Awake()
    {
        // The row stays hidden until SetHelpInfo activates it.
        this.gameObject.SetActive(false);
    }

    public void SetHelpInfo(HelperData tempHD, GC_Mine_Data_Msg tempMsg, GrabMineDetailPanel.PlayerStatus tempStatus)
    {
        this.gameObject.SetActive(true);
        // Compares the local role key with the helper's uid, so the mark shows only on the
        // player's own row.
        selfMark.SetActive(RoleDataCenter.roleInfoData.roleInfoBean.roleKey == tempHD.uid);

        nameLabel.text = SystemDataCenter.CombineClubAndName(tempHD.name, tempHD.clubFlag);
        vipLabel.text = string.Format("V{0}", tempHD.vipLvl);
        powerLabel.text = tempHD.outPut.ToString();

        curHelperData = tempHD;
        curMsg = tempMsg;
        curStatus = tempStatus;

        if (curStatus == GrabMineDetailPanel.PlayerStatus.MineOwner)
        {
            removeBtnUsp.color = defaultColor;
        }
        else
        {
            removeBtnUsp.color = halfColor;
        }
    }

    /// <summary>
    /// 当手动踢出助阵者时
    /// </summary>
    public void OnKickBtnClick()
    {
        // Uses the status stored by the last SetHelpInfo call, so that call must come first.
        if (curStatus == GrabMineDetailPanel.PlayerStatus.MineOwner)
        {
            MUtils.ShowNotice(string.Format(StormLocalization.Get("GrabMineMainPanel_IsConfirmToKickHelper"), curHelperData.name), () =>
            {
                // Sent only from the confirm callback; the cancel callback does nothing.
                MineCGMessage.CG_Mine_Kick(curHelperData.uid, curMsg.mineId, true);
            }, () => { }, LogPanelType.type_01, false, string.Empty);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("GrabMineMainPanel_OnlyOwnerKickHelper"), true, "ffffff");
        }
    }
}
