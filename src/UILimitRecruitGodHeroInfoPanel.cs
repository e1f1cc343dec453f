/*
 * Shows one limited god hero at a time: its name, star, attack type icon, up to three PVP skills,
 * its gift reward and a 3D model. Previous and next buttons step through LimitGodHeroDataCenter's
 * hero list by index. _OnOpen picks the starting index, SetHeroData redraws everything for that
 * index, and the displayed model is released when the panel closes.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILimitRecruitGodHeroInfoPanel : UIPanelCtrlBase {
    //左侧英雄基本信息
    public UILabel lblHeroName;
    public UISprite attackTypeSprite;
    public UILabel lblRecruitTips;
    public HeroStarQualityCtrl heroStar;

    public UISuperGrid upgradeGrid;
    public GameObject heroSkillDesCtrl;

    //下一个按钮
    public GameObject nextBtn;
    public GameObject preBtn;

    //右侧英雄模型展示
    public UILabel rightGiftName;
    public AwardGridCtrl awardGrid;

    private HeroTemplateVO curHeroTmpl;
    List<HeroSkillInfo> heroSkillInfoList = new List<HeroSkillInfo>();
    int curHeroId;
    int curHeroIndex;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        curHeroIndex = 0;
        // When a hero id is passed as the first argument, its index is looked up from that id;
        // with no arguments the first hero in the list is shown.
        if (obj.Length > 0)
        {
            curHeroId = (int)obj[0];
            curHeroIndex = LimitGodHeroDataCenter.GetHeroBeanIndexByHeroId (curHeroId);
        }
        SetHeroData (curHeroIndex);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DisplayModelManager.Release();
    }

    void SetHeroData(int tempIndex)
    {
        // For a list of 3 heroes, index 0 shows only next, index 1 shows both buttons, and index 2
        // shows only previous.
        preBtn.SetActive (tempIndex > 0);
        nextBtn.SetActive (tempIndex < LimitGodHeroDataCenter.GetNewLimitHeroList ().Count - 1);

        curHeroTmpl = StaticDataCenter.GetHeroTemplate (LimitGodHeroDataCenter.GetRecruitHeroBeanByIndex (tempIndex).heroId);
        if (curHeroTmpl == null) {
            Debug.LogError("heroId is Wrong!");
            return;
        }

        // The data center records the id of each hero shown, so the stored id follows prev/next
        // navigation.
        LimitGodHeroDataCenter.newLimitRecruitHeroId = curHeroTmpl.heroID;

        //左侧英雄基本信息
        lblHeroName.text = StormLocalization.Get(curHeroTmpl.nameType);
        heroStar.SetStar(curHeroTmpl.star);
        // Only the last decimal digit of heroType selects the icon; for example, 23 gives 3.
        MUtils.GetHeroTypeIconName(curHeroTmpl.heroType % 10, attackTypeSprite);

        // A new list is made on every call so skills from the previous hero do not carry over,
        // because SetPVPSkill appends to this field.
        heroSkillInfoList = new List<HeroSkillInfo>();
        HeroSkillTemplateVO heroSkill = HeroSkillTemplateVODataCenter.GetTemplateVO(curHeroTmpl.heroID);
        if (heroSkill.skillPVP1 > 0)
        {
            SetPVPSkill(heroSkill.skillPVP1);
        }
        if (heroSkill.skillPVP2 > 0)
        {
            SetPVPSkill(heroSkill.skillPVP2);
        }
        if (heroSkill.skillPVP3 > 0)
        {
            SetPVPSkill(heroSkill.skillPVP3);
        }
        upgradeGrid.SetInfoList<HeroSkillInfo>(heroSkillInfoList, heroSkillDesCtrl,true,true);

        NewLimitRecruitHeroBean herbean = LimitGodHeroDataCenter.GetRecruitHeroBeanByIndex(tempIndex);
        // The gift item's useID leads to the gift template. When either lookup returns null, the
        // gift name or the award grid keeps its earlier content.
        ItemTemplateVO giftItemTempVO = StaticDataCenter.GetItemTemplateVO(herbean.heroGiftReward.rewardId);
        //奖励
        giftTemplateVO gifttempvo = null;
        if (giftItemTempVO != null)
        {
            gifttempvo = StaticDataCenter.GetGifTemplateVO(giftItemTempVO.useID);
            rightGiftName.text = StormLocalization.Get(giftItemTempVO.nameID);
        }
        
        if (gifttempvo != null)
        {
            awardGrid.ShowGiftItem(gifttempvo);
        }

        lblRecruitTips.gameObject.SetActive(true);
        lblRecruitTips.gameObject.SetActive(false);

        //右侧英雄展示
        DisplayModelManager.ShowModel(curHeroTmpl.model, true, EmModelDisplayType.HeroPanelHeroDisplayInfo, null, false, curHeroTmpl.star);
        DisplayModelManager.PlayHeroBornSound(curHeroTmpl.heroID);
    }

   public void OnPrevBtnClicked()
   {
       // These bounds checks match the button visibility set in SetHeroData.
       if (curHeroIndex == 0)
           return;
       curHeroIndex--;
       SetHeroData(curHeroIndex);
   }

   public void OnNextBtnClicked()
   {
       if (curHeroIndex == LimitGodHeroDataCenter.GetNewLimitHeroList().Count - 1)
           return;
       curHeroIndex++;
       SetHeroData(curHeroIndex);
   }

    public void OnViewBtnClick()
    {
        if (curHeroTmpl != null)
        {
            // Sends the PVP request for the shown hero with 2 as the second argument; the limit
            // recruit panel passes 1 in the same call.
            ActivityCGMessage.CG_Activity_Pvp(curHeroTmpl.heroID, 2, true);
        } 
        else
        {
            Debug.LogError("curHeroTmpl is null");
        }
    }

    void SetPVPSkill(int skillID)
    {
        HeroSkillInfo heroskillinfo = new HeroSkillInfo();
        SkillTemplateVO vo = SkillTemplateVODataCenter.GetTemplateVO(skillID);
        heroskillinfo.skillName = StormLocalization.Get(vo.nameId);
        heroskillinfo.skillDesc = StormLocalization.Get(vo.descId);
        heroSkillInfoList.Add(heroskillinfo);
        
    }
}
