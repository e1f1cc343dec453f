/*
 * Fills one grid item for a player: name, VIP level and image count. The VIP icon is placed just
 * to the right of the name.
 */
using UnityEngine;

public class UIDicePlayerOwnHeadItemCtrl : UISuperGridItemCtrl
{
    [HideInInspector]
    public ClubDiceRoleBean rankData;
    /** 玩家名称*/
    public UILabel lblName;
    /** VIP*/
    public UIVIPCtrl vipCtrl;
    /**头像数量 */
    public UILabel lblImgCount;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rankData = (data.mDataBase as ClubDiceRoleBean);
        // Data that is not a ClubDiceRoleBean leaves the item unchanged.
        if (rankData == null) { return; }

        if (rankData != null)
        {
            lblName.text = rankData.roleName;
            lblImgCount.text = "x" + rankData.roleImageCount.ToString();
            vipCtrl.SetVIP(rankData.roleVip);
            var vipPos = lblName.transform.localPosition;
            // The icon sits at the name's width + 34 (7 + 27) and 3 units lower. For example, a
            // width of 100 moves it 134 right of the name's position.
            vipPos.x += (lblName.localSize.x + 7 + 27);
            vipPos.y -= 3;
            vipCtrl.transform.localPosition = vipPos;
        }
    }
}
