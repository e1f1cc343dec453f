/*
 * Shows the player's dan page: VIP and blue/yellow VIP badges, name, current dan with the rank
 * when ranked, and the JumpDanReward list in reverse order. Show reads only cached data from
 * RoleDataCenter and LadderDataCenter and sends no request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILadderOfficialPage : MonoBehaviour
{
    public UISuperGrid rewardGrid;
    public GameObject goItem;

    public UIVIPCtrl vipCtrl;
    public UIBlueDiamondCtrl blueCtrl;

    public UITextureCtrl myStageCtrl;
    public UILabel lblCurStage;
    public UILabel lblName;

    public void Show()
    {
        gameObject.SetActive(true);

        vipCtrl.SetVIP(RoleDataCenter.roleInfoData.roleInfoBean.vipLv);
        RoleInfoBean bean = RoleDataCenter.roleInfoData.roleInfoBean;
        blueCtrl.SetBlueVipInfo(bean.showBuleVipLevel, bean.showBuleVipState, bean.showYellowVipLevel, bean.showYellowVipState);

        lblName.text = bean.name;

        LadderDanTemplateVO danTemp = LadderDataCenter.GetMyDanVO();
        if (danTemp != null)
        {
            // The rank is appended only when ranking is positive. GetLadderMatchInfo() must return
            // non-null whenever a dan template exists.
            if (0 < LadderDataCenter.GetLadderMatchInfo().ranking)
            {
                lblCurStage.text = string.Format("{0}({1})", StormLocalization.Get(LadderDataCenter.GetMyDanVO().ladderNameID), string.Format(StormLocalization.Get("LadderMatch_Rank"), LadderDataCenter.GetLadderMatchInfo().ranking));
            }
            else
            {
                lblCurStage.text = StormLocalization.Get(danTemp.ladderNameID);
            }

            myStageCtrl.SetTexture(danTemp.ladderPicture); 
        }


        List<LadderMatchRewardData> rewardList = LadderDataCenter.GetLadderMatchRewardListByType((int)EmLadderMatchRewardType.JumpDanReward);
        // The list is reversed in place before it fills the grid.
        rewardList.Reverse();
        rewardGrid.SetInfoList<LadderMatchRewardData>(rewardList, goItem, false);
    }


    public void Hidden()
    {
        gameObject.SetActive(false);
    }
}
