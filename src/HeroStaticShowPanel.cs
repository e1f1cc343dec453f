/*
 * Shows read-only detail for one hero at max level and max step: model, portrait, attributes, and
 * three PVE and three PVP skill slots. Both _OnOpen and RefreshShow take {heroId, previous
 * delegate, next delegate}; the handbook calls RefreshShow by SendMessage while the panel is open.
 * The previous and next buttons appear only when their delegates are non-null. Closing clears both
 * delegates, drops HeroCompoundData callbacks and releases the displayed model.
 */
using FengBao.View;
using System.Collections.Generic;
using UnityEngine;

public class HeroStaticShowPanel : UIPanelCtrlBase
{
    public HeroPortraitCtrl portrait;
    public HeroAttributeCtrl heroAttributs;
    public GameObject allAttributs;
    public GameObject prevBtnObj;
    public GameObject nextBtnObj;

    public List<UIHeroSkillShowItem> heroPVESkillList;
    public List<UIHeroSkillShowItem> heroPVPSkillList;


    public UILabel labelLevel;
    public UILabel labelHeroPosition;
    public GameObject skillGroup;

    /// <summary>
    /// Supplied by the opener; a null value hides the matching button.
    /// </summary>
    private VoidDelegate prevBtnFun;
    private VoidDelegate nextBtnFun;

    protected override void _OnOpen(params object[] obj)
    {
        if (obj != null && obj.Length > 0)
        {
            // obj[0] must be a boxed int and obj[1] and obj[2] VoidDelegate or null; although only
            // Length > 0 is checked, three entries must be present.
            int heroId = (int)obj[0];
            prevBtnFun = (VoidDelegate)obj[1];
            nextBtnFun = (VoidDelegate)obj[2];
            ShowHeroBaseData(heroId);
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        prevBtnFun = null;
        nextBtnFun = null;
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.HeroCompoundData);
        DisplayModelManager.Release();
    }

    /// <summary>
    /// Must stay public and keep this name, because HeroHandBookUI reaches it by SendMessage with
    /// the name "RefreshShow".
    /// </summary>
    public void RefreshShow(object[] obj)
    {
        if (obj != null && obj.Length > 0)
        {
            int heroId = (int)obj[0];
            prevBtnFun = (VoidDelegate)obj[1];
            nextBtnFun = (VoidDelegate)obj[2];
            ShowHeroBaseData(heroId);
        }
    }
    private void RefreshNextBtn()
    {
        prevBtnObj.SetActive(prevBtnFun != null);
        nextBtnObj.SetActive(nextBtnFun != null);
    }


    //展示英雄基本信息
    private void ShowHeroBaseData(int heroId)
    {
        // Stats are built for the hero's max level and max step, not from the player's own copy of
        // the hero.
        HeroStaticData data = HeroDataCenter.MakeHeroStaticShowData(heroId, HeroDataCenter.GetHeroMaxLevel(heroId),HeroDataCenter.GetHeroMaxStep(heroId));
        if (data == null)
            return;
        // RefreshNextBtn runs only at the end, so any early return leaves the previous hero's
        // portrait, attributes and buttons on screen.
        HeroSkillTemplateVO heroSkillTempVo = null;
        if (data.HeroTempl == null)
        {
            return ;
        }
        // The model changes before the skill template check, so a hero with no skill template
        // shows the new model beside the old skill and stat display.
        SetModelShow(data.HeroTempl);
        heroSkillTempVo = HeroSkillTemplateVODataCenter.GetTemplateVO(heroId, true);
        if (heroSkillTempVo == null)
        {
            return;
        }
        RefreshHeroSkill(heroSkillTempVo, heroId, data.StepLv);
        portrait.SetPortrait(data);//头像
        if (heroAttributs != null)//属性
        {
            heroAttributs.SetData(data);
        }
        RefreshNextBtn();
    }

    private void SetModelShow(HeroTemplateVO heroTemp)
    {
        DisplayModelManager.ShowModel(heroTemp.model, true, EmModelDisplayType.HeroPanelHeroDisplayInfo,null, false, heroTemp.star);
        DisplayModelManager.PlayHeroBornSound(heroTemp.heroID);
    }

    //展示英雄技能
    private void RefreshHeroSkill(HeroSkillTemplateVO heroSkillTemp, int heroID, int stepLv)
    {
        if (heroSkillTemp == null)
            return;
        if (heroPVESkillList != null)
        {
            // skillIndex 1 to 3 are PVE skills and 4 to 6 PVP, objIndex picks slot 0 to 2, and 1
            // or 2 is matched against EmHeroSkill.PVE or PVP inside SetSkillData.
            SetSkillData(heroID, stepLv, 1, 0, 1, heroSkillTemp.skill1);
            SetSkillData(heroID, stepLv, 2, 1, 1, heroSkillTemp.skill2);
            SetSkillData(heroID, stepLv, 3, 2, 1, heroSkillTemp.skill3);
        }
        if (heroPVPSkillList != null && heroPVPSkillList.Count >= 0)
        {
            SetSkillData(heroID, stepLv, 4, 0, 2, heroSkillTemp.skillPVP1);
            SetSkillData(heroID, stepLv, 5, 1, 2, heroSkillTemp.skillPVP2);
            SetSkillData(heroID, stepLv, 6, 2, 2, heroSkillTemp.skillPVP3);
        }
    }

    private void SetSkillData(int heroId, int heroStep, int skillIndex, int objIndex, int skillType,int skillId)
    {
        // A skill id without a template hides its slot rather than showing the previous hero's
        // skill.
        SkillTemplateVO skillTempVo = SkillTemplateVODataCenter.GetTemplateVO(skillId,false);
        if (skillTempVo != null)
        {
            HeroSkillInfo heroSkillInfo = null;
            // Whether the skill counts as open depends on the hero id, step level and skill index.
            heroSkillInfo = MUtils.makeHeroSkillInfo(heroId, skillIndex, skillTempVo.iconId, skillTempVo.skillLv
                ,HeroDataCenter.GetHeroSkillIsOpen(heroId, heroStep,skillIndex),skillTempVo.nameId,skillTempVo.descId);
            if (skillType == (int)EmHeroSkill.PVE)
            {
                heroPVESkillList[objIndex].gameObject.SetActive(true);
                heroPVESkillList[objIndex].SetData(heroSkillInfo);
            }
            else if (skillType == (int)EmHeroSkill.PVP)
            {
                heroPVPSkillList[objIndex].gameObject.SetActive(true);
                heroPVPSkillList[objIndex].SetData(heroSkillInfo);
            }
        }
        else
        {
            if (skillType == (int)EmHeroSkill.PVE)
            {
                heroPVESkillList[objIndex].gameObject.SetActive(false);
            }
            else if (skillType == (int)EmHeroSkill.PVP)
            {
                heroPVPSkillList[objIndex].gameObject.SetActive(false);
            }
        }
    }

    public void OnClickAllAttributes()
    {
        // Shows the full-attribute overlay; a click on its background calls
        // OnAllAttributesBgClick, which hides it.
        allAttributs.SetActive(true);
    }

    public void OnAllAttributesBgClick()
    {
        allAttributs.SetActive(false);
    }

    public void OnPrevBtnClicked()
    {
        // The delegate comes from HeroHandBookUI and moves the selection, which then calls
        // RefreshShow back on this panel.
        if (prevBtnFun != null)
        {
            prevBtnFun();
        }
    }

    public void OnNextBtnClicked()
    {
        if (nextBtnFun != null)
        {
            nextBtnFun();
        }
    }
}
