/*
 * Drives the limited-time recruit event: a ranking board with rank rewards, the player's own rank,
 * score reward boxes placed along a progress bar, a countdown, and a carousel of featured heroes
 * with a 3D model. All of this state comes from the GC_Show_LimitRecruitDetail_Msg kept in
 * showLimitRecruitDetailMsg. Rank updates and claimed boxes patch that message in place and then
 * redraw the boxes from it. UILimitRecruitItemCtrl adds diamond costs and a VIP hint to the
 * recruit buttons, and LimitRecruitScoreBoxInfo carries one box's reward, state and activity id to
 * its widget.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;

/// <summary>
/// Per-box view data, built by RefreshScoreBox and passed to UILimitRecruitScoreBoxDetail.SetInfo.
/// </summary>
public class LimitRecruitScoreBoxInfo
    {
        public LimitRecruitScoreRewardBean limitRecruitScoreRewardBean;
        public BoxStaus status;
        public int activityId;
    }
public class UILimitRecruitItemCtrl : UIRecruitItemCtrl
{
    /// <summary>
    /// Runs the base setup first. When the VIP privilege's pubRecruitItem is not 1 and the limit
    /// recruit VIP flag is off, it then overwrites both consume items with the diamond costs from
    /// the one-time and ten-time PubFree templates.
    /// </summary>
    public void SetData()
    {
        base.SetData();
        if (RoleDataCenter.GetVipPrivilegeTemplateVo().pubRecruitItem != 1 && RecruitDataCenter.isOpenLimitRecruitVip == false)
        {
            PubFreeTemplateVO pubFreeOnceVo =
                PubFreeTemplateVODataCenter.GetTemplateVO((int)recruitOnceID);
            // A missing template leaves the base item display and vipTip as they were.
            if (pubFreeOnceVo == null)
            {
                return;
            }
            PubFreeTemplateVO pubFreeTenTimesVO =
                PubFreeTemplateVODataCenter.GetTemplateVO((int)recruitTenTimesID);
            if (pubFreeTenTimesVO == null)
            {
                return;
            }
            CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo((int)EItemType.Diamond, 0);
            onceConsumeItem.SetInfo(null, pubFreeOnceVo.useDiamond, bundle.iconID);
            tenTimesConsumeItem.SetInfo(null, pubFreeTenTimesVO.useDiamond, bundle.iconID);
            int vip = RecruitDataCenter.GetTopRecruitEnableVIP(true);
            // The tip appears only while the role's VIP level is below the level from
            // GetTopRecruitEnableVIP; for example, level 3 against 5 shows the tip with 5 filled
            // in.
            if (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < vip)
            {
                vipTip.text = string.Format(StormLocalization.Get("LimitRecruit_VIPTip"), vip);
            }
            else
            {
                vipTip.text = string.Empty;
            }
        }
        else
        {
            vipTip.text = string.Empty;
        }
    }
}

public class UILimitRecruitPanel : UIPanelCtrlBase {
    public UILimitRecruitItemCtrl recruitCtrl;
    #region 排行奖励
    public List<UILimitRecruitRewardRankRewardDetail> rankRewardList;
    public UISuperGrid rankScoreGrid;
    public GameObject rankScoreGo;
    public UILimitRecruitRankScoreDetail selfRankScoreDetail;
    public List<UILimitRecruitScoreBoxDetail> boxScoreList;
    #endregion
    #region 倒计时
    public UICountDownTimer countDownTimer;
    #endregion
    #region 英雄信息
    
    public GameObject leftHeroBtn;
    public GameObject rightHeroBtn;
    public UISprite expSprit;
    public UISprite spriteForWidth;
    public UILabel heroName;

    #endregion
    #region 临时数据
    private int curSelectHeroIndex;
    #endregion
    private GC_Show_LimitRecruitDetail_Msg showLimitRecruitDetailMsg;
    #region 基础函数
	protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // Each of the five subscriptions is removed in _OnClose with the same delegate. The hero
        // index resets so every opening starts at the first featured hero.
        DynamicDataCenter.RequestData(EmDataType.LimitRecruitShowDetail, ShowDetail, true);
        DynamicDataCenter.RequestData(EmDataType.LimitRecruitUpdateRank, UpdateRank, true);
        DynamicDataCenter.RequestData(EmDataType.LimitRecruitGetScore, GetScore, true);
        DynamicDataCenter.RequestData(EmDataType.RECRUIT_SHOW, RecruitShow, true);
        DynamicDataCenter.RequestData(EmDataType.RECRUIT_HERO, RecruitHero, true);
        curSelectHeroIndex = 0;
        ActivityCGMessage.CG_Show_LimitRecruitDetail(true);
	}

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.LimitRecruitShowDetail, ShowDetail);
        DynamicDataCenter.RemoveCallBack(EmDataType.LimitRecruitUpdateRank, UpdateRank);
        DynamicDataCenter.RemoveCallBack(EmDataType.LimitRecruitGetScore, GetScore);
        DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_SHOW, RecruitShow);
        DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_HERO, RecruitHero);
        DisplayModelManager.Release();
    }

    protected override void _OnResume()
    {
        // Pausing releases the displayed model, so resuming calls SelectHero to show it again.
        base._OnResume();
        SelectHero();
    }

    protected override void _OnPause()
    {
        base._OnPause();
        DisplayModelManager.Release();
    }

    #endregion
   
    #region 委托
    private void ShowDetail(params  object[] paras)
    {
        if (paras == null || paras.Length <= 0)
        {
            return;
        }
        // The full detail message is cached here. UpdateRank, GetScore and the hero buttons read
        // it later, so they depend on this method having run first.
        showLimitRecruitDetailMsg = paras[0] as GC_Show_LimitRecruitDetail_Msg;
        //排行榜奖励
        if (rankRewardList != null)
        {
            // Reward widgets beyond the message's reward count are hidden. With 2 rewards and 4
            // widgets, widgets 0 and 1 get keys ending in _1 and _2, and widgets 2 and 3 are
            // hidden.
            for (int i = 0;i < rankRewardList.Count; i++)
            {
                if (i < showLimitRecruitDetailMsg.limitRecruitRankRewardList.Count)
                {
                    rankRewardList[i].gameObject.SetActive(true);
                    rankRewardList[i].SetInfo(showLimitRecruitDetailMsg.limitRecruitRankRewardList[i],"Limit_recruit_rank_reward_content_"+(i+1));
                }
                else
                {
                    rankRewardList[i].gameObject.SetActive(false);
                }
            }
        }
        //自身排名信息
        selfRankScoreDetail.SetInfo(showLimitRecruitDetailMsg.limitRecruitMyRankInfoBean);
        //刷新排行榜
        RefreshRankScore(showLimitRecruitDetailMsg.limitRecruitRankList);
        //刷新积分宝箱
        RefreshScoreBox(showLimitRecruitDetailMsg.limitRecruitScoreRewardList, showLimitRecruitDetailMsg.rewardScoreIdList,
                        showLimitRecruitDetailMsg.limitRecruitMyRankInfoBean.score);
        //倒计时
        long cost = showLimitRecruitDetailMsg.endTime - SystemDataCenter.GetServerTime();
        countDownTimer.StartCountDown(cost, gameObject, "endTimer", UICountDownTimer.TimerType.SystemTime);
        countDownTimer.SetShowTimeFunc(ShowTimeLabel);
     
        //英雄
        SelectHero();
    }

    private void UpdateRank(params object[] paras)
    {
        if (paras == null || paras.Length <= 0)
        {
            return;
        }
        GC_Update_LimitRecruitRank_Msg ratrankMsg = paras[0] as GC_Update_LimitRecruitRank_Msg;
        //自身排名信息
        selfRankScoreDetail.SetInfo(ratrankMsg.limitRecruitMyRankInfoBean);
        //刷新排行榜
        RefreshRankScore(ratrankMsg.limitRecruitRankRewardList);
        // The new score is written back into the cached detail message, so later GetScore redraws
        // use it as well.
        showLimitRecruitDetailMsg.limitRecruitMyRankInfoBean.score = ratrankMsg.limitRecruitMyRankInfoBean.score;
        RefreshScoreBox(showLimitRecruitDetailMsg.limitRecruitScoreRewardList, showLimitRecruitDetailMsg.rewardScoreIdList,
                        showLimitRecruitDetailMsg.limitRecruitMyRankInfoBean.score);
    }

    private void GetScore(params object[] paras)
    {
        if(paras == null || paras.Length <= 0)
        {
            return;
        }
        GC_Update_LimitRecruitGetScore_Msg msg = paras[0] as GC_Update_LimitRecruitGetScore_Msg;
        // Adding the claimed id makes IsScoreBoxOpen report that box as Opened on the redraw.
        showLimitRecruitDetailMsg.rewardScoreIdList.Add(msg.scoreId);
        RefreshScoreBox(showLimitRecruitDetailMsg.limitRecruitScoreRewardList,showLimitRecruitDetailMsg.rewardScoreIdList,
                        showLimitRecruitDetailMsg.limitRecruitMyRankInfoBean.score);
    }
    public void RecruitShow(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }
        recruitCtrl.SetData();
    }
    public void RecruitHero(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }
        // After a recruit, the detail is requested again so the rank and score reflect it, and the
        // result panel receives the recruit message.
        ActivityCGMessage.CG_Show_LimitRecruitDetail(true);
        GC_Hero_Recruit_Msg msg = (GC_Hero_Recruit_Msg) paras[0];
        UIPanelManagerLocal.instance.OpenPanel("City/RecruitResultUIpanel", msg);
    }
    #endregion
    #region 排行榜
    public void RefreshRankScore(List<LimitRecruitRankBean> list)
    {
        // A null or empty list leaves the grid showing the previous ranking.
        if (list == null || list.Count == 0)
        {
            return;
        }
        rankScoreGrid.SetInfoList<LimitRecruitRankBean>(list, rankScoreGo);
    }
    #endregion

    #region 积分宝箱
    public void RefreshScoreBox(List<LimitRecruitScoreRewardBean> boxList,List<int> openedBoxId,int selfSocre)
    {
        // When there are more boxes than widgets, the bar is left untouched and no widget is
        // indexed.
        if (boxList.Count > boxScoreList.Count)
        {
            return;
        }
        List<LimitRecruitScoreBoxInfo> boxInfoList = new List<LimitRecruitScoreBoxInfo>();
        foreach (LimitRecruitScoreRewardBean bean in boxList)
        {
            LimitRecruitScoreBoxInfo boxinfo = new LimitRecruitScoreBoxInfo();
            boxinfo.limitRecruitScoreRewardBean = bean;
            boxinfo.activityId = showLimitRecruitDetailMsg.activityId;
            // A claimed box is Opened whatever the score; otherwise it can be opened once the
            // score reaches its threshold.
            if (IsScoreBoxOpen(bean.scoreId, openedBoxId))
            {
                boxinfo.status = BoxStaus.Opened;
            }
            else if (selfSocre >= bean.score)
            {
                boxinfo.status = BoxStaus.CanOpen;
            }
            else
            {
                boxinfo.status = BoxStaus.close;
            }
            boxInfoList.Add(boxinfo);
        }
        List<float> rateList = new List<float>();
        float totalWidth = spriteForWidth.localSize.x;
        for (int i = 0; i < boxList.Count; i++)
        {
            // Each box sits at its score's share of the last box's score along the bar. For
            // example, scores 100, 200 and 400 on a 600-wide bar give x positions of 150, 300 and
            // 600.
            float rate = (float)boxList[i].score/boxList[boxList.Count-1].score;
            rateList.Add(rate);
        }
        // All widgets are hidden first, so any beyond the current box count stay hidden.
        foreach (UILimitRecruitScoreBoxDetail boxdetail in boxScoreList)
        {
            boxdetail.gameObject.SetActive(false);
        }
        for (int i = 0; i < boxInfoList.Count;i++)
        {
            boxScoreList[i].SetInfo(boxInfoList[i]);
            float posX = totalWidth*rateList[i];
            boxScoreList[i].transform.localPosition = new Vector3(posX,0,0);
        }
        expSprit.gameObject.SetActive(selfSocre > 0);
        // The fill uses the same ratio against the sprite's width: a score of 300 out of 400 on
        // width 600 gives 450, and any score above the last threshold is capped at the full width.
        int temp  = (int)((float)selfSocre/boxList[boxList.Count-1].score*spriteForWidth.width);
        expSprit.width = temp >= spriteForWidth.width?spriteForWidth.width:temp;
    }
    public bool IsScoreBoxOpen(int scoreId,List<int> openedBoxId)
    {
        return openedBoxId.Contains(scoreId);
    }
    #endregion

    #region 倒计时
    public void ShowTimeLabel(long time, UILabel timeLabel)
    {
        // time is read as milliseconds. For example, 90061000 splits into 1 day, 1 hour, 1 minute
        // and 1 second, shown as 1, then the day text, then 01:01:01.
        long day = time / (24 * 60 * 60 * 1000);
        long hour = time % (24 * 60 * 60 * 1000) / (60 * 60 * 1000);
        long minute = (time % (60 * 60 * 1000)) / (60 * 1000);
        long second = (time % (60 * 1000)) / 1000;
        timeLabel.text = string.Format("{0}{1} {2:00}:{3:00}:{4:00}", day, StormLocalization.Get("Id_General_Day"), hour, minute, second);
    }
    #endregion

    #region 英雄
    public void SelectHero()
    {
        // Both arrows start hidden, so any early return leaves no stale navigation on screen.
        leftHeroBtn.SetActive(false);
        rightHeroBtn.SetActive(false);
        if (showLimitRecruitDetailMsg == null)
        {
            return;
        }
        if (showLimitRecruitDetailMsg.heroId == null || showLimitRecruitDetailMsg.heroId.Count == 0)
        {
            return;
        }
        // An out-of-range index, such as one left over after a new message with fewer heroes,
        // falls back to the first hero.
        if (curSelectHeroIndex < 0 || curSelectHeroIndex >= showLimitRecruitDetailMsg.heroId.Count)
        {
            curSelectHeroIndex = 0;
        }
        // These checks run in order and later ones override earlier ones. A single hero hides both
        // arrows, index 0 shows only right, a middle index shows both, and the last index shows
        // only left.
        if (curSelectHeroIndex == 0)
        {
            leftHeroBtn.SetActive(false);
            rightHeroBtn.SetActive(true);
        }
        if (showLimitRecruitDetailMsg.heroId.Count == 1)
        {
            leftHeroBtn.SetActive(false);
            rightHeroBtn.SetActive(false);
        }
        if (curSelectHeroIndex > 0 && curSelectHeroIndex < showLimitRecruitDetailMsg.heroId.Count-1)
        {
            leftHeroBtn.SetActive(true);
            rightHeroBtn.SetActive(true);
        }
        if (curSelectHeroIndex > 0 && curSelectHeroIndex == showLimitRecruitDetailMsg.heroId.Count-1)
        {
            leftHeroBtn.SetActive(true);
            rightHeroBtn.SetActive(false);
        }
        // The selected hero id is published before the template lookup, so it is set even when no
        // template is found.
        OperationActivityDataCenter.LimitRecruitHeroId = showLimitRecruitDetailMsg.heroId[curSelectHeroIndex];
        HeroTemplateVO vo = HeroTemplateVODataCenter.GetTemplateVO(showLimitRecruitDetailMsg.heroId[curSelectHeroIndex]);
        if (vo == null)
        {
            return;
        }
        heroName.text = StormLocalization.Get(vo.nameType);

        // While the recruit result panel is active, the hero name still updates but no model is
        // shown.
        if(UIPanelManagerLocal.instance.panelMap.ContainsKey("City/RecruitResultUIpanel")){
            UIPanelCtrlBase pb = UIPanelManagerLocal.instance.panelMap["City/RecruitResultUIpanel"];
            if (MUtils.IsActive(pb.transform)){
                return;
            }
        }
        DisplayModelManager.ShowModel(vo.model, true, EmModelDisplayType.LimitRecruitHeroDisplayInfo, null, false, 0);
    }

    #endregion
    #region 按钮回调

    public void OnHelpBtnClick()
    {
        string content = StormLocalization.Get("limit_recruit_help");
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", content);
    }

    public void OnRwardDetailClick()
    {

        // The text is built from the cached rank reward list, so this needs ShowDetail to have run
        // first.
        string content = string.Format(StormLocalization.Get("RewardRanking_help"),
                                       GetRewardText(showLimitRecruitDetailMsg.limitRecruitRankRewardList));
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", content);
    }

    string GetRewardText(List<LimitRecruitRankRewardBean> beanList)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < beanList.Count; i++)
        {
            LimitRecruitRankRewardBean rankRewardBean = beanList[i];
            bool isSingle = false;
            string rank;
            string color = string.Empty;
            StringBuilder rewardsb= new StringBuilder();
            // A range whose min is not below its max is shown as a single rank: min 1 and max 1
            // gives 1, while 4 and 10 gives 4~10.
            if (rankRewardBean.minRank >= rankRewardBean.maxRank)
            {
                isSingle = true;
            }

            if (isSingle)
                rank = rankRewardBean.minRank.ToString();
            else
                rank = string.Format("{0}~{1}", rankRewardBean.minRank, rankRewardBean.maxRank);

            if(rankRewardBean.rewardList.Count > 0)
            {
                for(int j = 0; j < rankRewardBean.rewardList.Count; j++)
                {
                    CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(rankRewardBean.rewardList[j].rewardKind,
                                                                    rankRewardBean.rewardList[j].rewardId);
                    // Each reward is appended as name*count followed by a space. Only the first
                    // reward's grade picks the color passed to the format.
                    rewardsb.Append(bundle.myName + "*" + rankRewardBean.rewardList[j].rewardCount.ToString() + " ");

                    if(j == 0)
                        color = MUtils.GetHeroQualityColor(bundle.grade);
                }
            }

            //发奖提示

            string mystr;
            // The first three ranges each use their own localized template; every later range
            // reuses the third one.
            if (i < 3)
            {
                mystr = "Limit_recruit_rank_reward_content_" + (i + 1);
            }
            else
            {
                mystr = "Limit_recruit_rank_reward_content_3";
            }
            sb.Append(string.Format(StormLocalization.Get(mystr), rank, 
                        rewardsb.ToString(),color) +" \n");
        }
        return sb.ToString();
    }

    public void OnSkillBtnClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel", 1, showLimitRecruitDetailMsg.heroId[curSelectHeroIndex]);
    }
    public void OnPvpPlayBtnClick()
    {

        int tempID = showLimitRecruitDetailMsg.heroId[curSelectHeroIndex];
        ActivityCGMessage.CG_Activity_Pvp(tempID, 1, true);
    }
    public void OnLeftHeroBtnClick()
    {
        // Stepping past the start clamps to index 0 before SelectHero redraws.
        curSelectHeroIndex--;
        if (curSelectHeroIndex < 0 || curSelectHeroIndex >= showLimitRecruitDetailMsg.heroId.Count)
        {
            curSelectHeroIndex = 0;
        }
        SelectHero();
    }
    public void OnRightHeroBtnClick()
    {
        // Stepping past the end clamps to the last index before SelectHero redraws.
        curSelectHeroIndex++;
        if (curSelectHeroIndex < 0 || curSelectHeroIndex >= showLimitRecruitDetailMsg.heroId.Count)
        {
            curSelectHeroIndex = showLimitRecruitDetailMsg.heroId.Count-1;
        }
        SelectHero();
    }

    #endregion
}
