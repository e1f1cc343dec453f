/*
 * Fills one hero row in a hero-choosing list and writes the player's pick into
 * TeamFightingDataCenter. SetInfo shows the level, the quality-colored name with step level, the
 * power and the portrait. It marks heroes that are in an arena formation or below the role's
 * level, then places the level label and the level-up mark after the name's rendered width. The
 * choose button and the chosen mark are shown one at a time, depending on whether the hero is
 * already in chooseHeroDataList.
 */
using System;
using UnityEngine;

/// <summary>
/// 选择英雄光州界面 英雄头像列表描述
/// </summary>
public class ChooseHeroItemCtrl : UISuperGridItemCtrl
{
    public HeroData data;
    public HeroPortraitCtrl portrait;
    public UILabel labelLevel;
    public UILabel labelName;
    public UILabel powerValue;
    public GameObject inPVPMark;
    public GameObject stationMark;
    public GameObject canLevelUpMark;
    public GameObject chooseBtn;
    public override void SetInfo(UISuperGridItemInfo _data)
    {
        data = (HeroData)_data.mDataBase;
        HeroTemplateVO heroVO = data.heroTmpl;
        // A hero with no template leaves the row showing its previous contents.
        if (heroVO == null)
        {
            return;
        }
        labelLevel.text = "LV." + data.heroServerData.lv;
        if (data.heroServerData.stepLv > 0)
        {
            labelName.text = MUtils.GetHeroQualityColor(heroVO.star) + StormLocalization.Get(heroVO.nameType) + "+" + data.heroServerData.stepLv + "[-]";
        }
        else
        {
            labelName.text = MUtils.GetHeroQualityColor(heroVO.star) + StormLocalization.Get(heroVO.nameType) + "[-]";
        }
        
        powerValue.text = data.heroServerData.fightPower.ToString();
		portrait.SetPortrait(data.heroServerData.skinList, heroVO, data.heroTmpl.star);
        inPVPMark.SetActive(ArenaDataCenter.IsHeroInFormation(data.heroServerData.key) != null);
        RefreshLevelUpMark();
        // Layout runs left to right: level label x = name x + name width + 10, then level-up mark
        // x = that + level width + 5.
        float labelWid  = labelName.transform.localPosition.x;
        Vector3 temp = labelLevel.transform.localPosition;
        labelWid = labelWid + labelName.localSize.x + 10;
        temp.x = labelWid;
        labelLevel.transform.localPosition = temp;
        temp = canLevelUpMark.transform.localPosition;
        labelWid = labelWid + labelLevel.localSize.x + 5;
        temp.x = labelWid;
        canLevelUpMark.transform.localPosition = temp;
        SetChooseBtn();
        
    }
    private void RefreshLevelUpMark()
    {
        if (data != null)
            canLevelUpMark.SetActive(data.heroServerData.lv < RoleDataCenter.roleInfoData.roleInfoBean.lv);
    }
    private void SetChooseBtn()
    {
        if (data != null)
        {
            bool chosen = TeamFightingDataCenter.chooseHeroDataList.Contains(data.heroServerData);
            chooseBtn.SetActive(!chosen);
            stationMark.SetActive(chosen);
        }
    }

    /// <summary>
    /// If the list already has a slot at curChooseIndex, this hero replaces it. Otherwise the hero
    /// is appended only if it is not already listed and the count check passes. The panel closes in
    /// every case.
    /// </summary>
    public void OnChooseBtnClicked()
    {
        int chooseIndex = TeamFightingDataCenter.curChooseIndex;
        if (TeamFightingDataCenter.chooseHeroDataList.Count > chooseIndex)
        {
            TeamFightingDataCenter.chooseHeroDataList[chooseIndex] = data.heroServerData;
        }
        else if (!TeamFightingDataCenter.chooseHeroDataList.Contains(data.heroServerData) && 
            TeamFightingDataCenter.chooseHeroDataList.Count <= TeamFightingDataCenter.startMemberCount)
        {
            TeamFightingDataCenter.chooseHeroDataList.Add(data.heroServerData);
        }
        UIPanelManagerLocal.instance.ClosePanel("City/ChooseHeroPanel", false);
    }
}
