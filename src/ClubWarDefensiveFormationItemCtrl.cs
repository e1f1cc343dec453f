/*
 * Fills one row of the defensive formation list from a ClubFightMemberDetailInfo: rank position,
 * name, VIP and badge info, level, power, pet and up to maxFormationSize hero portraits. Portrait
 * slots are cloned from the first one on first use and reused afterwards, with unused slots
 * hidden. Heroes appear in heroList order, which ClubWarDefensiveFormationPanel sorts before
 * filling the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubWarDefensiveFormationItemCtrl : UISuperGridItemCtrl
{
    [Tooltip("排名")]
    public UILabel                                posLabel;

    [Tooltip("名字")]
    public UILabel                                playerNameLabel;

    [Tooltip("VIP")]
    public UIVIPCtrl                               vipCtrl;

    [Tooltip("自己标志")]
    public GameObject                             selfMark;

    [Tooltip("等级")]
    public UILabel                                lvLabel;

    [Tooltip("战斗力")]
    public UILabel                                fightPowerLabel;

    [Tooltip("官职灵玉")]
    public UIBlueDiamondCtrl                      bluevipCtrl;

    [Tooltip("宝宝")]
    public BeastIconCtrl                          petCtrl;

    [Tooltip("英雄图像")]
    public List<HeroPortraitCtrl>               heroCtrlList;

    [Tooltip("英雄表格")]
    public UIGrid                                 heroGrid;

    [Tooltip("英雄滚动区域")]
    public UIScrollView                           heroScrollView;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // mDataBase must hold a ClubFightMemberDetailInfo; any other type gives null and the next
        // line throws.
        ClubFightMemberDetailInfo memberInfo = data.mDataBase as ClubFightMemberDetailInfo;

        posLabel.text = memberInfo.position.ToString();
        // The self mark appears only on the row whose Uid equals the current player's roleKey.
        selfMark.SetActive((memberInfo.Uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey));
        playerNameLabel.text = memberInfo.Name;
        vipCtrl.SetVIP(memberInfo.vipLv);
        lvLabel.text = "Lv." + memberInfo.lv;
        fightPowerLabel.text = memberInfo.Battle.ToString();
        bluevipCtrl.SetBlueVipInfo(memberInfo.showBuleVipLevel, memberInfo.showBuleVipState, memberInfo.showYellowVipLevel, memberInfo.showYellowVipState);

        // 宝宝
        if (memberInfo.petId > 0)
        {
            petCtrl.SetIcon(PetDataCenter.GetPetTempVO(memberInfo.petId));
        } else
        {
            petCtrl.SetEmpty();
        }

        // 守卫英雄
        int maxFormationSize = StaticDataCenter.maxFormationSize;

        // Same cloning rule as the city panel: a one-entry list grows to exactly maxFormationSize,
        // with clones scaled to 0.9 and named "Item 2" onward.
        if (heroCtrlList.Count < maxFormationSize)
        {
            for (int i = 1; i < maxFormationSize; i++)
            {
                HeroPortraitCtrl clone = GameObject.Instantiate(heroCtrlList[0]);
                clone.transform.parent = heroGrid.transform;
                clone.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
                clone.transform.localRotation = Quaternion.identity;
                clone.transform.localPosition = Vector3.zero;
                clone.name = "Item " + (i + 1);
                heroCtrlList.Add(clone);
            }

            heroGrid.Reposition();
        }

        // Hero i goes into slot i, so heroList must not be longer than the slot list.
        for (int i = 0; i < memberInfo.heroList.Count; i++)
        {
            HeroPortraitCtrl heroCtrl = heroCtrlList[i];
            ClubFightCityHeroInfo heroInfo = memberInfo.heroList[i];

            heroCtrl.gameObject.SetActive(true);
            heroCtrl.SetPortrait(heroInfo.heroId, heroInfo.star, 0, heroInfo.stepLv);
        }

        // Hides the slots left over when a member has fewer heroes than slots.
        for (int i = memberInfo.heroList.Count; i < heroCtrlList.Count; i++)
        {
            heroCtrlList[i].gameObject.SetActive(false);
        }

        heroScrollView.ResetPosition();
    }
}
