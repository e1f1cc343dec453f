/*
 * Renders one row of the active-friend reward list: an inclusive range of friend counts, up to
 * three reward icons, and a claim-state button. SetInfo casts the row's grid data to an
 * ActiveTemplateVO and compares its range with the shared counts and status in
 * InviteDataCenter.actionCountInfo. The click handler sends a claim request that carries no row
 * data.
 */
using UnityEngine;

namespace FengBao.View
{
    /// <summary> 活跃好友列表item </summary>
    public class InviteActiveFriendItemCtrl :UISuperGridItemCtrl
    {
        public UILabel lblActiveFriendNum;     // 活跃好友数量区间

        public UIIconCtrl imgAwardIcon1;        // 奖品icon_1
        public UILabel lblAwardNum1;           // 奖品number_1

        public UIIconCtrl imgAwardIcon2;        // 奖品icon_2
        public UILabel lblAwardNum2;            // 奖品number_2

        public UIIconCtrl imgAwardIcon3;        // 奖品icon_3
        public UILabel lblAwardNum3;            // 奖品number_3

        public GameObject objGetAwardBtn;      // 领取奖励btn
        public GameObject objNotReachBtn;      // 未达成
        public GameObject objAlreadyGetAwardBtn;   // 已领取

        /// <summary>
        /// Template bound by the latest SetInfo call.
        /// </summary>
        private ActiveTemplateVO ActiveFriendItemData;

        /// <summary> 设置item数据 </summary>
        public override void SetInfo(UISuperGridItemInfo data)
        {
            this.ActiveFriendItemData = (ActiveTemplateVO)data.mDataBase;
            // The label shows the inclusive range, e.g. activeNum1 5 and activeNum2 10 give
            // "5~10".
            lblActiveFriendNum.text = string.Format("{0}~{1}", this.ActiveFriendItemData.activeNum1, this.ActiveFriendItemData.activeNum2);

            // All three slots are hidden first, so a slot shown by an earlier SetInfo call goes
            // away when the new template has no reward there.
            imgAwardIcon1.gameObject.SetActive(false);
            imgAwardIcon2.gameObject.SetActive(false);
            imgAwardIcon3.gameObject.SetActive(false);
            // A slot appears only when its amount is above zero; a zero amount keeps the icon
            // hidden.
            if (ActiveFriendItemData.itemRewardAmount1 > 0)
            {
                imgAwardIcon1.gameObject.SetActive(true);
                imgAwardIcon1.SetInfo(ActiveFriendItemData.itemRewardID1, ActiveFriendItemData.itemRewardType1, ActiveFriendItemData.itemRewardAmount1, null, true);
            }
            if (ActiveFriendItemData.itemRewardAmount2 > 0)
            {
                imgAwardIcon2.gameObject.SetActive(true);
                imgAwardIcon2.SetInfo(ActiveFriendItemData.itemRewardID2, ActiveFriendItemData.itemRewardType2, ActiveFriendItemData.itemRewardAmount2, null, true);
            }
            if (ActiveFriendItemData.itemRewardAmount3 > 0)
            {
                imgAwardIcon3.gameObject.SetActive(true);
                imgAwardIcon3.SetInfo(ActiveFriendItemData.itemRewardID3, ActiveFriendItemData.itemRewardType3, ActiveFriendItemData.itemRewardAmount3, null, true);
            }

            // Claim shows when yesterday's count lies within the range, ends included, and the
            // status is Y0; e.g. count 7, range 5~10, status Y0 shows it.
            objGetAwardBtn.SetActive (InviteDataCenter.actionCountInfo.yestodayactivecount >= ActiveFriendItemData.activeNum1 && 
                InviteDataCenter.actionCountInfo.yestodayactivecount <= ActiveFriendItemData.activeNum2 &&
                InviteDataCenter.actionCountInfo.getactionstatus == (int)EInviteRewardStatus.Y0_unactive_unreward);
            // Same range test as the claim button, but status Y1 marks the reward as already
            // taken.
            objAlreadyGetAwardBtn.SetActive (InviteDataCenter.actionCountInfo.yestodayactivecount >= ActiveFriendItemData.activeNum1 && 
                InviteDataCenter.actionCountInfo.yestodayactivecount <= ActiveFriendItemData.activeNum2 &&
                InviteDataCenter.actionCountInfo.getactionstatus == (int)EInviteRewardStatus.Y1_active_reward);
            // This test looks only at the lower bound: with range 5~10, a count of 11 fails all
            // three tests, so no button shows.
            objNotReachBtn.SetActive(InviteDataCenter.actionCountInfo.yestodayactivecount < ActiveFriendItemData.activeNum1);
        }

        public void OnBtnGetAwardClick()
        {
            // Only the flag true is passed, so the server must decide which range the claim is
            // for.
            ShareCGMessage.CG_Get_ActionReward(true);
        }
    }
}
