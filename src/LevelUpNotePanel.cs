/*
 * Level-up popup. On open it plays the title effect, sets the static isOpened, raises the guide
 * event and clears the pending level-up flag. It then fills the level text and the first reward
 * from the open arguments. isOpened is cleared both in _OnClose and in the OK handler, so other
 * code can check whether the popup is showing.
 */
using UnityEngine;
using System.Collections.Generic;


public class LevelUpNotePanel : UIPanelCtrlBase
{
    public UILabel labelLevelTo; //升级提示文本
    public AwardCtrl award;       //奖励Ctrl
    public UIParticleEffect titleEffect;    //特效

    private int lastLv;                 //角色上次等级
    private int curLv;                  //角色当前等级


    public static bool isOpened = false;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();

        //播放特效
        titleEffect.Play();
        
        //记录是否开了该面板
        isOpened = true;

        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.LevelUpNotePanelOpened);

        //设置为没有处理弹出升级界面
        RoleDataCenter.isShowLevelUpPanel = false;


        //设置参数
        if (obj != null && obj.Length >= 1)
        {
            // obj[0] must hold a boxed int, because unboxing any other type throws. With no
            // arguments, the current role level is used.
            curLv = (int)obj[0];
        }
        else
        {
            curLv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        }

        List<RewardData> rewardList = null;
        if (obj != null && obj.Length >= 2)
        {
            // If the second argument is not a List<RewardData>, "as" yields null, and SetRoleInfo
            // treats that the same as having no rewards.
            rewardList = obj[1] as List<RewardData>;
        }

        //设置描述
        SetRoleInfo(rewardList);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        //禁用特效
        titleEffect.Stop(false);

        isOpened = false;
    }

    /// <summary>
    /// 设置升级等级文本和奖励
    /// </summary>
    /// <param name="paras"></param>
    public void SetRoleInfo(List<RewardData> paras)
    {
        string reach = StormLocalization.Get("playerLvUp");
        // The level text is always set, even when there are no rewards to show.
        labelLevelTo.text = string.Format(reach, curLv);

        if (paras == null || paras.Count == 0)
        {
            return;
        }

        // Only the first reward is displayed. Any later entries in the list are ignored.
        RewardData data = paras[0];

        award.SetRewardData(data);
    }

    /// <summary>
    /// 点击确定按钮回调
    /// </summary>
    public void OnOkBtnClicked()
    {
        //关闭面板
        CloseClick();

        isOpened = false;

        //分享，战力增长分享接口
        ShareDataCenter.ShowShareJumpPanel();
    }

    /// <summary>
    /// 点击了蓝钻按钮的回调
    /// </summary>
    public void OnDiamondBtnClick()
    {
        //关闭面板
        CloseClick();
    }
}
