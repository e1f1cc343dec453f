/*
 * Fills a hero ranking row from a HeroRankInfo. The portrait is built from the hero template,
 * trait level and hero fight power, and the row reuses SetRank and the inherited labels without
 * calling base.SetInfo.
 */
using UnityEngine;

public class UIRankHeroItemDetail : UIRankItemDetail
{
    public HeroPortraitCtrl heroPortrait;
    public HeroRankInfo heroRankInfo;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        heroRankInfo = data.mDataBase as HeroRankInfo;

        if (heroRankInfo == null)
        {
            return;
        }
        HeroTemplateVO heroTemplateVO = HeroTemplateVODataCenter.GetTemplateVO(heroRankInfo.heroId);
        heroPortrait.SetPortrait(null, heroTemplateVO, heroRankInfo.traitLv, heroRankInfo.heroFightPower);
        SetRank(heroRankInfo.rank);
        nameLabel.text = SystemDataCenter.CombineClubAndName(heroRankInfo.name, heroRankInfo.clubFlag);
        vipCtrl.SetVIP(heroRankInfo.vip);
        // The level column shows the hero's level, not the owner's.
        levellabel.text = string.Format("LV.{0}", heroRankInfo.heroLv);
    }
}
