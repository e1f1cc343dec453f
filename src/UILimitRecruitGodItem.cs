/*
 * A grid item for one NewLimitRecruitHeroBean that shows the hero portrait and its gift reward.
 * Clicking the portrait opens the limited god hero info panel and passes the hero id as the
 * panel's open argument.
 */
using UnityEngine;

public class UILimitRecruitGodItem : UISuperGridItemCtrl
{
    public HeroPortraitCtrl heroPortraitCtrl;
    public AwardCtrl awardCtrl;

    private NewLimitRecruitHeroBean limitRecruitHeroBean;
    private HeroTemplateVO heroTempVO;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        limitRecruitHeroBean = data.mDataBase as NewLimitRecruitHeroBean;

        heroTempVO = StaticDataCenter.GetHeroTemplate(limitRecruitHeroBean.heroId);
        // An unknown hero id leaves this item's portrait and award unchanged.
        if (heroTempVO == null)
        {
            Debug.LogError("heroId is Wrong!");
            return;
        }

        heroPortraitCtrl.SetPortrait(heroTempVO.heroID, heroTempVO.star, null);
        //左侧奖励物品
        awardCtrl.SetRewardData(limitRecruitHeroBean.heroGiftReward);
    }

    public void OnHeroPortraitIconClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/OperationLimitGodHeroInfoPanel", limitRecruitHeroBean.heroId);
    }
}
