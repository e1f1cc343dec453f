/*
 * Shows the player's invitation count and code and a grid of invite templates, and keeps them
 * current through DynamicDataCenter callbacks that are registered on open and removed on close.
 * OpenThisPanel hides inviteBtn, sends the invitation request and subscribes the two refresh
 * methods. The code can then be copied to the clipboard or shared as WeChat timeline text.
 */
using UnityEngine;

public class InviteFriendUIPage : MonoBehaviour
{
    public UISuperGrid inviteFriendGrid;
    public GameObject prefabInviteFriendItem;
    /// <summary>
    /// 点击邀请按钮显示的界面物体
    /// </summary>
    public GameObject inviteBtn;
    public UILabel lblinvitedNum;
    public UILabel lblinviteCode;

    public void OpenThisPanel()
    {
        inviteBtn.SetActive(false);
		gameObject.SetActive(true);
		ShareCGMessage.CG_Get_Invitation(true);
        // Each of these three subscriptions must be removed with the same data type and delegate
        // in CloseThisPanel, or it keeps firing while the page is hidden.
        DynamicDataCenter.RequestData(EmDataType.InviteActiveMainInfo,SetInviteInfo,true);
		DynamicDataCenter.RequestData(EmDataType.InviteActiveMainInfo,UpdateInviteFriendGridUI,true);
		DynamicDataCenter.RequestData(EmDataType.InviteRewardidInfo,UpdateInviteFriendGridUI,true);
    }

    public void CloseThisPanel()
    {
        gameObject.SetActive(false);
		DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveMainInfo,SetInviteInfo);
		DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveMainInfo,UpdateInviteFriendGridUI);
		DynamicDataCenter.RemoveCallBack(EmDataType.InviteRewardidInfo,UpdateInviteFriendGridUI);
    }

    void SetInviteInfo(params object[] obj)
    {
       
        lblinvitedNum.text = InviteDataCenter.inviteActiveData.invitationcount.ToString();
        lblinviteCode.text = InviteDataCenter.inviteActiveData.invitationnum;
    }
	void UpdateInviteFriendGridUI(params object[] obj)
    {
        // The whole grid is rebuilt from inviteTemplateVOLst, whichever of the two data types
        // triggered the call.
        inviteFriendGrid.SetInfoList<InviteTemplateVO>(InviteDataCenter.inviteTemplateVOLst,prefabInviteFriendItem);
    }

    //复制邀请码
    public void OnCopyCodeBtnClicked()
    {
		 AndroidIntraction.CopyText(InviteDataCenter.inviteActiveData.invitationnum);
		 UIPopTipsManager.PopText(StormLocalization.Get("InviteCode_Copy_OK"));
    }

    //微信分享邀请码
    public void OnInviteFriendBtnClicked()
    {
        WeiXinUtil.GetInstance().SendTextMessage(string.Format(StormLocalization.Get("InviteCode_ToWeiXin"),InviteDataCenter.inviteActiveData.invitationnum), WeiXinUtil.SceneType.WXSceneTimeline, ShareCallBack);
    }

    public void ShareCallBack()
    {
    }
}
