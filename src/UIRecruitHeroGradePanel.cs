/*
 * Shows four sample heroes taken from constant template 1. The green, blue and two purple hero ids
 * are looked up as hero templates and handed to the first four heroList entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRecruitHeroGradePanel : UIPanelCtrlBase
{
    public List<UIRecruitResultHero> heroList;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        this.Init();
    }
    protected override void _OnClose()
    {
        base._OnClose();
    }

    private void Init()
    {
        constantTemplateVO constantTemplateVO = constantTemplateVODataCenter.GetTemplateVO(1);
        List<int> keyList = new List<int>();
        int heroBaseId1 = constantTemplateVO.greenHeroID;
        int heroBaseId2 = constantTemplateVO.blueHeroID;
        int heroBaseId3 = constantTemplateVO.purpleHeroID1;
        int heroBaseId4 = constantTemplateVO.purpleHeroID2;
        keyList.Add(heroBaseId1);
        keyList.Add(heroBaseId2);
        keyList.Add(heroBaseId3);
        keyList.Add(heroBaseId4);
        List<HeroData> heroDataList = new List<HeroData>();
        foreach (int key in keyList)
        {
            // Only the template is filled in; no other HeroData fields are set.
            HeroData heroData = new HeroData();
            heroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(key);
            heroDataList.Add(heroData);
        }
        RefreshGrid(heroDataList);
    }

    private void RefreshGrid(List<HeroData> heroDataList)
    {
        // Fixed at four to match the four ids above, so heroList needs at least four entries in
        // the same green, blue, purple, purple order.
        for (int i = 0; i < 4; i++)
        {
            heroList[i].SetData(heroDataList[i], true);
        }
    }

    public void OnClick()
    {
        CloseClick();
        // After closing, the beginner guide is told the panel was closed by tapping blank screen.
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
    }
    
}
