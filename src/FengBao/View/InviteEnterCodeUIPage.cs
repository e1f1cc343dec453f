/*
 * Lets the player enter an invitation code. Opening shows the invite gift item from the const
 * table, clears the input, and registers for main invite info. That callback shows the input and
 * OK button only while invitationstatus equals Y0. Submitting either sends the code or pops a
 * localized tip when the field is empty.
 */
using UnityEngine;

namespace FengBao.View
{
    /// <summary> 输入邀请码分页 </summary>
    public class InviteEnterCodeUIPage : MonoBehaviour {

        public UIIconCtrl iconReward;
        public UIInput inputInviteCode;
        public UIButton3 btnOk;

        public void OpenThisPanel()
        {
            gameObject.SetActive(true);

            iconReward.SetInfo(StaticDataCenter.GetConstVO().invitegift, (int)global::UIIconCtrl.RewardItemType.Item, 1);
            // Clears the text left from a previous opening so an old code is not resubmitted.
            inputInviteCode.label.text = string.Empty;
            DynamicDataCenter.RequestData(EmDataType.InviteActiveMainInfo, this.SetInviteCodeInfo, true);
        }

        public void CloseThisPanel()
        {
            gameObject.SetActive(false);

            DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveMainInfo, this.SetInviteCodeInfo);
        }

        /// <summary>
        /// Both controls hide once the status leaves Y0, so a player cannot enter a code a second
        /// time.
        /// </summary>
        private void SetInviteCodeInfo(params object[] obj)
        {
            inputInviteCode.gameObject.SetActive(InviteDataCenter.inviteActiveData.invitationstatus == (int)EInviteRewardStatus.Y0_unactive_unreward);
            btnOk.gameObject.SetActive (InviteDataCenter.inviteActiveData.invitationstatus == (int)EInviteRewardStatus.Y0_unactive_unreward);
        }

        public void OnSubmitCodeBtnClicked()
        {
            // Validation reads the label text and only rejects null or empty; any other text is
            // sent as typed.
            if(string.IsNullOrEmpty(inputInviteCode.label.text))
            {
                UIPopTipsManager.PopText(StormLocalization.Get("InviteCode_Cannot_NULL"));
            }
            else
            {
                ShareCGMessage.CG_Invitation(inputInviteCode.label.text, true);
            }
        }
    }
}
