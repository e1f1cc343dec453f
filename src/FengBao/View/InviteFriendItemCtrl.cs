/*
 * Renders one invite milestone row: the required invite count, up to three reward icons, and a
 * claim-state button. SetInfo compares the template's inviteNum with
 * InviteDataCenter.inviteActiveData.invitationcount and checks inviteRewardidlist for the template
 * id. Exactly one of the three buttons ends up active. The click handler sends the bound
 * template's id.
 */
using UnityEngine;

namespace FengBao.View
{
    /// <summary> 邀请列表item </summary>
    public class InviteFriendItemCtrl : UISuperGridItemCtrl
    {
        public UILabel lblInviteFriendNum;     // 所需邀请好友数量

        public UIIconCtrl imgAwardIcon1;        // 奖品icon_1
        public UIIconCtrl imgAwardIcon2;        // 奖品icon_2
        public UIIconCtrl imgAwardIcon3;        // 奖品icon_3

        public GameObject objGetAwardBtn;      // 领取奖励btn
        public GameObject objNotReachBtn;      // 未达成
        public GameObject objAlreadyGetAwardBtn;   // 已领取

        private InviteTemplateVO inviteFriendItemData;
        /// <summary>
        /// Recomputed on every SetInfo call; true once the player's invite count reaches the row's
        /// requirement.
        /// </summary>
        private bool reachGetRewardFunc = false;

        /// <summary> 设置item数据 </summary>
        public override void SetInfo(UISuperGridItemInfo data)
        {
            this.inviteFriendItemData = (InviteTemplateVO)data.mDataBase;
            // Equal counts qualify: inviteNum 3 with invitationcount 3 gives true, while
            // invitationcount 2 gives false.
            reachGetRewardFunc = inviteFriendItemData.inviteNum <= InviteDataCenter.inviteActiveData.invitationcount;
            lblInviteFriendNum.text = inviteFriendItemData.inviteNum.ToString();

            // Hides every slot first so slots from a previously bound template do not linger; a
            // slot reappears only when its amount is above zero.
            imgAwardIcon1.gameObject.SetActive(false);
            imgAwardIcon2.gameObject.SetActive(false);
            imgAwardIcon3.gameObject.SetActive(false);
            if (inviteFriendItemData.itemRewardAmount1 > 0)
            {
                imgAwardIcon1.gameObject.SetActive(true);
                imgAwardIcon1.SetInfo(inviteFriendItemData.itemRewardID1, inviteFriendItemData.itemRewardType1, inviteFriendItemData.itemRewardAmount1, null, true);
            }
            if (inviteFriendItemData.itemRewardAmount2 > 0)
            {
                imgAwardIcon2.gameObject.SetActive(true);
                imgAwardIcon2.SetInfo(inviteFriendItemData.itemRewardID2, inviteFriendItemData.itemRewardType2, inviteFriendItemData.itemRewardAmount2, null, true);
            }
            if (inviteFriendItemData.itemRewardAmount3 > 0)
            {
                imgAwardIcon3.gameObject.SetActive(true);
                imgAwardIcon3.SetInfo(inviteFriendItemData.itemRewardID3, inviteFriendItemData.itemRewardType3, inviteFriendItemData.itemRewardAmount3, null, true);
            }

            // Reached and id not yet in inviteRewardidlist shows claim; reached and id in the list
            // shows claimed; not reached shows only the not-reached button.
            objGetAwardBtn.SetActive (reachGetRewardFunc && !(InviteDataCenter.inviteRewardidlist.Contains(inviteFriendItemData.id)));
            objAlreadyGetAwardBtn.SetActive (reachGetRewardFunc && InviteDataCenter.inviteRewardidlist.Contains(inviteFriendItemData.id));
            objNotReachBtn.SetActive (!reachGetRewardFunc);
        }

        public void OnBtnGetAwardClick()
        {
            // Uses the id from the most recent SetInfo, so the request matches the row the player
            // sees.
            ShareCGMessage.CG_Get_InvitationReward(inviteFriendItemData.id, true);
        }
    }
}
