/*
 * Shows the outcome of a recruit message passed as the first open argument; an optional bool
 * second argument (default true) picks recruit-again buttons over an OK-only group. Opening
 * records a harem-eligible hero and hides both button groups, then hands the hero list to
 * showItemCtrl. When showItemCtrl reports the sequence finished, the matching button group appears
 * with costs filled in by RecruitDataCenter.curPlayRectuitID. The same step may also open the fate
 * panel and a luck gift reward list. The again buttons route back through RecruitDataCenter
 * callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRecruitResultPanel : UIPanelCtrlBase
{
    public UIRecruitResultShowItemCtrl showItemCtrl;
    public GameObject btnGroup;
    public GameObject btnGroupOnlyOk;
    public UIImageCtrl againIcon;
    public UILabel againConst;
    public UILabel againLabel;

    public UIImageCtrl againDiamondIcon;
    public UILabel againDiamondConst;
    public UILabel againDiamondLabel;



    private bool isOpenForRecruit;
    private GC_Hero_Recruit_Msg recruitMsg;
    /// <summary>
    /// Static, so the list is shared by all instances and outlives any one panel.
    /// </summary>
    public static List<int>recruitHeroIdList = new List<int>();

    protected override void _OnOpen(params object[] obj)
    {
        // Without a message the panel only logs, and buttons and show state stay unchanged.
        if (obj.Length == 0)
        {
            Debug.LogError("There is no GC_Hero_Recruit_Msg");
            return;
        }
        if (obj.Length > 1)
        {
            isOpenForRecruit = (bool)obj[1];
        }
        else
        {
            isOpenForRecruit = true;
        }
        recruitMsg = (GC_Hero_Recruit_Msg)obj[0];
        for (int i = 0, max = recruitMsg.recruitHeroList.Count; i < max; ++i)
        {
            RecruitHeroInfo recruitHeroInfo = recruitMsg.recruitHeroList[i];
            int heroId = recruitHeroInfo.heroId;
            // Only whole heroes are checked, not fragments. When several qualify, the last one in
            // the list is what remains in newHaremHeroId.
            if (RecruitDataCenter.IsHero(recruitHeroInfo.isFragment))
            {
                if (HaremTemplateVODataCenter.GetTemplateVO(heroId, false) != null && RoleDataCenter.IsFunctionOpened(EmFunctionID.Harem))
                {
                    LevelManagerCity.newHaremHeroId = heroId;
                }
            }
        }
        // Both button groups stay hidden until the show sequence calls OnShowResultResultFinished.
        btnGroup.SetActive(false);
        btnGroupOnlyOk.SetActive(false);
        showItemCtrl.Show(recruitMsg.recruitHeroList, OnShowResultResultFinished);
    }

    protected override void _OnClose()
    {
        showItemCtrl.Hide();
    }

    public void OnAgainBtnClick()
    {
        if (RecruitDataCenter.againCallback != null)
        {
            RecruitDataCenter.againCallback.Invoke(0);
            return;
        }
    }
    public void OnAgainDiamondBtnClick()
    {
        // Recruit ids 1 and 4 repeat as a ten-pull through againTenCallback, and a null
        // againTenCallback does nothing here rather than falling back to againCallback. Other ids
        // use againCallback with argument 1, where OnAgainBtnClick passes 0.
        if (RecruitDataCenter.curPlayRectuitID == 1 || RecruitDataCenter.curPlayRectuitID == 4)
        {
            if (RecruitDataCenter.againTenCallback != null)
            {
                RecruitDataCenter.againTenCallback.Invoke(0);
                return;
            }
        }
        else if (RecruitDataCenter.againCallback != null)
        {
            RecruitDataCenter.againCallback.Invoke(1);
            return;
        }
    }

    void CheckRemindDiamondTip()
    {
        PubFreeTemplateVO pubTemplate = PubFreeTemplateVODataCenter.GetTemplateVO(RecruitDataCenter.curPlayRectuitID, true);
        CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(pubTemplate.itmeType, pubTemplate.itmeID, true);
        // Stops when the owned count cannot cover one recruit.
        if (pubTemplate.itmeNum > bundle.ownCount)
            return;
        // Flags a diamond reminder for this recruit id when it costs diamonds, has no entry yet
        // (Add throws on a duplicate key), and paying once would leave too few for another.
        // Example: cost 1 and owned 1 leaves 0, so the flag is added; owned 2 leaves 1, so it is
        // not.
        if (pubTemplate.useDiamond > 0 && !TreasureDataCenter.remindItemDic.ContainsKey(RecruitDataCenter.curPlayRectuitID) &&
            bundle.ownCount - pubTemplate.itmeNum < pubTemplate.itmeNum)
        {
            TreasureDataCenter.remindItemDic.Add(RecruitDataCenter.curPlayRectuitID,EItemType.Diamond);
        }
    }

    public void OnShowResultResultFinished()
    {
        // Exactly one of the two groups is shown, chosen by isOpenForRecruit.
        btnGroup.SetActive(true && isOpenForRecruit);
        btnGroupOnlyOk.SetActive(true && !isOpenForRecruit);
        int recruitID = RecruitDataCenter.curPlayRectuitID;
        PubFreeTemplateVO templateVo = PubFreeTemplateVODataCenter.GetTemplateVO(recruitID, true);
        if (templateVo != null)
        {
            // Ids 1 and 4: both buttons show the current template's item icon, with counts 1 and
            // 10. Template 4 is fetched only to decide whether the ten button gets filled.
            if (recruitID == 1 || recruitID == 4)
            {
                CommonItemInfoBundle commonItemInfo = MaterialOriginPanel.GetCommonItemInfo(templateVo.itmeType, templateVo.itmeID, false);
                againIcon.SetImage(commonItemInfo.iconID);
                againConst.text = 1.ToString();
                againLabel.text = StormLocalization.Get("Recruit_button_ContinueOne");

                templateVo = PubFreeTemplateVODataCenter.GetTemplateVO(4, true);
                if (templateVo != null)
                {
                    againDiamondIcon.SetImage(commonItemInfo.iconID);
                    againDiamondConst.text = 10.ToString();
                    againDiamondLabel.text = StormLocalization.Get("Recruit_button_ContinueTen");
                }
            }
            else if (recruitID == 2)
            {
                // Id 2: one pull paid either with the item or with templateVo.useDiamond diamonds.
                CommonItemInfoBundle commonItemInfo = MaterialOriginPanel.GetCommonItemInfo(templateVo.itmeType, templateVo.itmeID, false);
                againIcon.SetImage(commonItemInfo.iconID);
                againConst.text = 1.ToString();
                againLabel.text = StormLocalization.Get("Recruit_button_ContinueOne");

                commonItemInfo = MaterialOriginPanel.GetCommonItemInfo((int)EItemType.Diamond, 0, false);
                againDiamondIcon.SetImage(commonItemInfo.iconID);
                againDiamondConst.text = templateVo.useDiamond.ToString();
                againDiamondLabel.text = StormLocalization.Get("Recruit_button_ContinueOne");
            }
            else if (recruitID == 5)
            {
                // Id 5: ten pulls paid with the item or with diamonds. Any other id, or a missing
                // template, leaves the button texts from the previous show.
                CommonItemInfoBundle commonItemInfo = MaterialOriginPanel.GetCommonItemInfo(templateVo.itmeType, templateVo.itmeID, false);
                againIcon.SetImage(commonItemInfo.iconID);
                againConst.text = 10.ToString();
                againLabel.text = StormLocalization.Get("Recruit_button_ContinueTen");

                commonItemInfo = MaterialOriginPanel.GetCommonItemInfo((int)EItemType.Diamond, 0, false);
                againDiamondIcon.SetImage(commonItemInfo.iconID);
                againDiamondConst.text = templateVo.useDiamond.ToString();
                againDiamondLabel.text = StormLocalization.Get("Recruit_button_ContinueTen");
            }
        }

        // The fate panel opens only when fates were newly enabled and no beginners' guide step is
        // active.
        if (HeroDataCenter.newEnabledFateList != null && BeginnersGuideLogic.GetCurGuideTemplate() == null)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/UIFateTriggerPanel");
        }

        if (OperationActivityDataCenter.IsActivityOpen(ActivityType.NEWLIMIT_RECRUIT) &&
            RoleDataCenter.IsFunctionOpened(EmFunctionID.NewLimitRecurit) &&
                recruitMsg.luckGiftCount > 0)
        {
            CommonRewardPanel.Clear();
            // The granted amount is the reward's count times the message's luckGiftCount, e.g. 2
            // per gift × 3 gifts = 6.
            int hadTime = LimitGodHeroDataCenter.GetLuckGiftReward().rewardCount * recruitMsg.luckGiftCount;
            CommonRewardPanel.NewItem(LimitGodHeroDataCenter.GetLuckGiftReward().rewardKind, LimitGodHeroDataCenter.GetLuckGiftReward().rewardId, hadTime);
            CommonRewardPanel.ShowList(null);
        }
    }
}
