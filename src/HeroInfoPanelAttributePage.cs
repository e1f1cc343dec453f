/*
 * Drives the hero attribute page. SetData routes a HeroData either to the right-hand detail view
 * or to the left-hand portrait plus 3D model, and it refreshes the portrait in both cases.
 * SetRightPageData looks up the next-step advancement template and the level-cap template, then
 * switches between the level-up controls and the max-level/advance controls and refreshes costs,
 * skills and the advance red dot. Level-up goes through invokeSendLevelUp and SendLevelUp. Holding
 * the button keeps isLvUpBtnPressed set, OnHeroLevelUp then sets isLevelUp, and the next SetData
 * schedules another send after pressLvUpDelay. Advancing first requests a server preview, and
 * OnReceiveHeroAdvancePreviewData opens the evolution panel when the reply arrives.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄具体属性信息面板
/// </summary>
public class HeroInfoPanelAttributePage : MonoBehaviour
{
    /// <summary>
    /// 英雄等级数值
    /// </summary>
    [SerializeField]
    public UILabel labelLevel;

    /// <summary>
    /// 英雄战力数值
    /// </summary>
    [SerializeField]
    public NumberEffect powerValue;
    /// <summary>
    /// Played when the same hero's fight power rises between two SetRightPageData calls.
    /// </summary>
    [SerializeField]
    public UIParticleEffect powerChangeEffect;

    /// <summary>
    /// 英雄全属性提升 材料物品 icon
    /// </summary>
    [SerializeField]
    public UIImageCtrl lvSpendItemImg1;
    /// <summary>
    /// 英雄全属性提升 材料数量和所需金币数量
    /// </summary>
    [SerializeField]
    public UILabel lvSpendItemNum1, lvSpendMoney;

    /// <summary>
    /// 英雄品质
    /// </summary>
    [SerializeField]
    public HeroStepsQualityCtrl heroStepsQualityCtrl;
    /// <summary>
    /// 英雄头像，大图标
    /// </summary>
    [SerializeField]
    public HeroPortraitCtrl bigPortraitCtrl;
    /// <summary>
    /// 英雄物理魔法类型
    /// </summary>
    [SerializeField]
    public UISprite spriteAttackType;

    /// <summary>
    /// Its active state decides in SetData whether the right-hand detail view is refreshed.
    /// </summary>
    [SerializeField]
    public GameObject rightGroup;

    [SerializeField]
    public HeroModelRotate rotateHeroModle;

    /// <summary>
    /// 大图标下方的英雄属性
    /// </summary>
    [SerializeField]
    public HeroAttributeCtrl heroAttributes;
    /// <summary>
    /// Toggled by OnAllAttribtnClick.
    /// </summary>
    [SerializeField]
    public GameObject heroAttrMoreObj;

    /// <summary>
    /// Level-up cost group; while it is inactive, presses on the level-up button are ignored.
    /// </summary>
    [SerializeField]
    public GameObject lvupObj;
    [SerializeField]
    public GameObject lvupBtnObj;
    [SerializeField]
    public GameObject maxLvObj;
    [SerializeField]
    public GameObject advanceBtnObj;
    /// <summary>
    /// Red dot on the advance button, driven by RefreshAdvanceBtnRP.
    /// </summary>
    [SerializeField]
    public GameObject advanceBtnRPObj;
    [SerializeField]
    public UIParticleEffect levelUpEffect;
    [SerializeField]
    public HeroAttributeChangingMgr attributeChangeAnima;

    /// <summary>
    /// 英雄PVE技能列表
    /// </summary>
    [SerializeField]
    public List<UIHeroSkillShowItem> heroPVESkillList;
    /// <summary>
    /// 英雄PVP技能列表
    /// </summary>
    [SerializeField]
    public List<UIHeroSkillShowItem> heroPVPSkillList;

    /// <summary>
    /// 定位Label
    /// </summary>
    [SerializeField]
    public UILabel occuptionLabel;


    /// <summary>
    /// The hero currently shown, replaced by SetData, SetLeftPageData and SetRightPageData.
    /// </summary>
    HeroData herodata;
    /// <summary>
    /// Template for the next step (stepLv + 1). It feeds the advance red dot and is passed to the
    /// evolution panel.
    /// </summary>
    GrowupAdvanceTemplateVO advanceTmpl;
    /// <summary>
    /// Level-up cost for the current level; left unchanged when the current hero is at its level
    /// cap.
    /// </summary>
    heroExpTemplateVO lvUpTmpl;

    heroLimitTemplateVO limitAdvanceTmpl;//英雄最高等级模板
    int advanceTopestLevel;
    /// <summary>
    /// Set by OnHeroLevelUp, then consumed and cleared by the next SetData.
    /// </summary>
    bool isLevelUp = false;
    /// <summary>
    /// True while the level-up button is held. It is cleared on release, at the level cap, or when
    /// the beginner guide does not report the player as free.
    /// </summary>
    bool isLvUpBtnPressed = false;
    /// <summary>
    /// Guards SetOnceData so the cost item icon is set at most once per component.
    /// </summary>
    bool setOnceData = false;
    /// <summary>
    /// Last fight power shown, compared on the next refresh of the same hero.
    /// </summary>
    long curryFightPower;
    /// <summary>
    /// Delay in seconds between repeated level-up sends while the button is held.
    /// </summary>
    private float pressLvUpDelay = 0.2f;
    private void Awake()
    {
        isLevelUp = false;
        // Registers press and release handling on the level-up button object.
        UIEventListener.Get(lvupBtnObj).onPress = OnPressUpLevelBtn;
    }

    private void OnPressUpLevelBtn(GameObject go, bool isPress)
    {
        // Ignored while the level-up group is hidden, as happens at the level cap.
        if (!lvupObj.activeSelf)
            return;
        isLvUpBtnPressed = isPress;
        if (isLvUpBtnPressed)
        {
            // If the guide does not report the player as free, the held flag is dropped at once,
            // so this single send goes out but no auto-repeat follows.
            if (!BeginnersGuideLogic.IsPlayerFree())
                isLvUpBtnPressed = false;
            invokeSendLevelUp(0f);
        }
    }

    public void SetData(HeroData data)
    {
        // With the right group active, only the detail view is refreshed; otherwise the portrait
        // is set and the model is shown without the switch animation. SetLeftPageData then runs
        // again in both cases.
        if (rightGroup.activeSelf)
            SetRightPageData(data);
        else
        {
            SetLeftPageData(data);
            OnArtifactDataReceived(false);
        }
        SetLeftPageData(data);
        this.herodata = data;
        // Auto-repeat: a level-up event arriving while the button is held schedules the next send
        // after 0.2 s. isLevelUp is then cleared, so each event yields at most one repeat.
        if (isLevelUp && isLvUpBtnPressed)
            invokeSendLevelUp(pressLvUpDelay);
        if (isLevelUp)
            isLevelUp = false;
    }

    public HeroData GetData()
    {
        return this.herodata;
    }

    /// <summary>
    /// 左部分的数据
    /// </summary>
    /// <param name="data"></param>
    public void SetLeftPageData(HeroData data)
    {
        // Only herodata, the portrait and its camp icon are touched. A missing template logs and
        // returns after herodata has already been replaced.
        herodata = data;
        HeroTemplateVO temp = data.heroTmpl;
        if (temp == null)
        {
            Debug.Log(string.Format("hero template id = {0} is not found", data.heroServerData.heroId));
            return;
        }
        bigPortraitCtrl.SetPortrait(herodata.heroServerData.skinList, temp, herodata.heroTmpl.star, this.herodata.heroServerData.fightPower, (int)herodata.heroServerData.stepLv, (int)HeroOperateType.HeroInfo);
        bigPortraitCtrl.heroCamp.gameObject.SetActive(true);
        MUtils.GetHeroCampIconName(temp.campType, bigPortraitCtrl.heroCamp);
    }

    /// <summary>
    /// 右部分数据
    /// </summary>
    /// <param name="data"></param>
    public void SetRightPageData(HeroData data)
    {
        // Compares the server keys of the old and new hero. The result gates the power-rise effect
        // and decides whether the model plays its switch animation.
        bool isSameHero = false;
        if (this.herodata != null && data != null)
        {
            isSameHero = this.herodata.heroServerData.key == data.heroServerData.key;
        }
        herodata = data;
        HeroTemplateVO temp = data.heroTmpl;
        if (temp == null)
        {
            Debug.Log(string.Format("hero template id = {0} is not found", data.heroServerData.heroId));
            return;
        }
        // Attack type comes from the tens digit of heroType and occupation from the units digit.
        // For example, heroType 213 gives 213 % 100 / 10 = 1, which is odd, so the first sprite is
        // used, and 213 % 10 = 3 goes to GetHeroTypeName.
        var tempType = temp.heroType % 100 / 10;
        if ((tempType & 1) == 1)
            this.spriteAttackType.spriteName = "icon_hero_wuli";
        else
            this.spriteAttackType.spriteName = "icon_heri_mofa";

        this.occuptionLabel.text = MUtils.GetHeroTypeName(temp.heroType % 10);
        this.powerValue.numValue = (int)(data.heroServerData.fightPower);
        // The effect plays only for a rise on the same hero, such as 1200 to 1350; switching
        // heroes or a drop in power only updates curryFightPower.
        if (isSameHero && data.heroServerData.fightPower > this.curryFightPower)
            this.powerChangeEffect.Play(1, null);
        this.curryFightPower = data.heroServerData.fightPower;

        this.heroAttributes.SetData(this.herodata.heroServerData);
        //动画形象更改

        OnArtifactDataReceived(!isSameHero);

        if (this.heroStepsQualityCtrl != null)
        {
            this.heroStepsQualityCtrl.SetStar(this.herodata.heroServerData);
        }

        // A missing next-step template only pops a tip. The refresh continues with advanceTmpl
        // null, which keeps the red dot hidden.
        advanceTmpl = GrowupAdvanceTemplateVODataCenter.GetTemplateVO((int)herodata.heroServerData.stepLv + 1, true); 
        if (advanceTmpl == null)
        {
            UIPopTipsManager.PopText("GrowupAdvanceTemplateVO 数据未找到", true, "ffffff");
        }

        // The cap template key is star * 1000 + stepLv * 100. For example, star 5 at step 2 gives
        // 5200, and isCanAdvance checks whether 5300 exists, meaning another step is available.
        limitAdvanceTmpl = heroLimitTemplateVODataCenter.GetTemplateVO(temp.star * 1000 + (int)herodata.heroServerData.stepLv * 100, true);//英雄当前的最高等级模板
        if (limitAdvanceTmpl != null)
        {
            advanceTopestLevel = limitAdvanceTmpl.levelLimit;

            labelLevel.text = data.heroServerData.lv.ToString() + "/";
            bool isCanAdvance = heroLimitTemplateVODataCenter.GetTemplateVO(temp.star * 1000 + (herodata.heroServerData.stepLv + 1) * 100, false) != null;
            // The cap is drawn red only when the hero sits exactly at it and a next step exists.
            // For example, level 60 with cap 60 reads 60/ followed by a red 60.
            if (data.heroServerData.lv == limitAdvanceTmpl.levelLimit && isCanAdvance)
                labelLevel.text += "[ff0000]" + limitAdvanceTmpl.levelLimit.ToString();
            else
                labelLevel.text += limitAdvanceTmpl.levelLimit.ToString();


            // Below the cap, the current level's cost is shown with the level-up controls. At or
            // above it, the held flag is cleared to stop auto-repeat, and the advance button
            // appears only when a next step exists.
            if (this.herodata.heroServerData.lv < limitAdvanceTmpl.levelLimit)
            {
                lvUpTmpl = heroExpTemplateVODataCenter.GetTemplateVO((int)(herodata.heroServerData.lv), true);

                RefreshLvupSpendInfo(false, lvUpTmpl);
                SetLvupAndAdvanceBtnActive(true, false);
            }
            else
            {
                isLvUpBtnPressed = false;

                attributeChangeAnima.StartPlayTeenPos();
                RefreshLvupSpendInfo(true, null);
                if (isCanAdvance)
                    SetLvupAndAdvanceBtnActive(false, true);
                else
                    SetLvupAndAdvanceBtnActive(false, false);
            }
        }
        else
        {
            UIPopTipsManager.PopText("heroLimitTemplateVO 数据未找到", true, "ffffff");
        }
        // Skills refresh on every call, while SetOnceData sets the cost icon only on the first
        // call that has a level-up template.
        RefreshHeroSkill(herodata);
        SetOnceData(lvUpTmpl);
    }

    /// <summary>
    /// 设置升级和升星按钮
    /// </summary>
    /// <param name="lvup"></param>
    /// <param name="advance"></param>
    private void SetLvupAndAdvanceBtnActive(bool lvup, bool advance)
    {
        // maxLvObj is always the opposite of the level-up controls.
        lvupObj.SetActive(lvup);
        lvupBtnObj.SetActive(lvup);
        maxLvObj.SetActive(!lvup);
        advanceBtnObj.SetActive(advance);
        RefreshAdvanceBtnRP();
    }

    /// <summary>
    /// 设置进阶按钮的红点提示
    /// </summary>
    private void RefreshAdvanceBtnRP()
    {
        // The dot is hidden when any of these is missing: the hero data, the cap template, the
        // next-step template, or a cap template at key star * 1000 + (stepLv + 1) * 100.
        if (herodata == null || limitAdvanceTmpl == null || advanceTmpl == null || heroLimitTemplateVODataCenter.GetTemplateVO(this.herodata.heroTmpl.star * 1000 + ((int)herodata.heroServerData.stepLv + 1) * 100, false) == null)
        {
            advanceBtnRPObj.SetActive(false);
            return;
        }
        // Shown only at exactly the level cap with enough gold and enough of materialID1. Below
        // the cap no branch runs, so the dot keeps its earlier state.
        if (herodata.heroServerData.lv == limitAdvanceTmpl.levelLimit)
        {

            if (advanceTmpl.spendMoney > RoleDataCenter.roleInfoData.roleResBean.gold)
            {
                advanceBtnRPObj.SetActive(false);
                return;
            }
            if (advanceTmpl.material1 > BagDataCenter.GetItemNumByID(advanceTmpl.materialID1))
            {
                advanceBtnRPObj.SetActive(false);
                return;
            }
           
            advanceBtnRPObj.SetActive(true);
        }
    }
    /// <summary>
    /// 背包数据刷新时调用
    /// </summary>
    public void OnBagUpdated()
    {
        // Redraws both cost labels with enough/not-enough coloring, like RefreshLvupSpendInfo, but
        // only once a level-up template has been loaded.
        RefreshAdvanceBtnRP();
        if (this.lvUpTmpl == null)
            return;
        bool isCountEnough = BagDataCenter.GetItemNumByID(this.lvUpTmpl.materialID) >= this.lvUpTmpl.material;
        this.lvSpendItemNum1.text = MUtils.ItemEnoughtLabColor(isCountEnough) + MUtils.FormatNumber(this.lvUpTmpl.material);
        isCountEnough = RoleDataCenter.roleInfoData.roleResBean.gold >= this.lvUpTmpl.spendMoney;
        this.lvSpendMoney.text = MUtils.ItemEnoughtLabColor(isCountEnough) + MUtils.FormatNumber(this.lvUpTmpl.spendMoney);
    }

    /// <summary>
    /// 只设置一次数据
    /// 使英雄升级物品发生改变
    /// </summary>
    /// <param name="temp">英雄升级模板</param>
    private void SetOnceData(heroExpTemplateVO temp)
    {
        // Later templates with a different materialID do not change the icon, because the flag
        // stays set for the life of the component.
        if (temp != null && !setOnceData)
        {
            this.setOnceData = true;
            ItemTemplateVO iv = ItemTemplateVODataCenter.GetTemplateVO(temp.materialID, true);
            if (iv != null)
            {
                lvSpendItemImg1.SetImage(iv.piture);
            }
        }
    }

    /// <summary>
    /// 刷新英雄升级需求信息
    /// </summary>
    /// <param name="isMaxLevel">是否达到英雄升级最低等级</param>
    /// <param name="temp">英雄升级模板</param>
    private void RefreshLvupSpendInfo(bool isMaxLevel, heroExpTemplateVO temp)
    {
        // At the cap nothing is redrawn, so the labels keep the last costs shown.
        if (isMaxLevel)
        {
        }
        else
        {
            if (temp != null)
            {
                //经验道具
                bool isCountEnough = BagDataCenter.GetItemNumByID(temp.materialID) >= temp.material;
                this.lvSpendItemNum1.text = MUtils.ItemEnoughtLabColor(isCountEnough) + MUtils.FormatNumber(temp.material);
                //金钱
                isCountEnough = RoleDataCenter.roleInfoData.roleResBean.gold >= temp.spendMoney;
                this.lvSpendMoney.text = MUtils.ItemEnoughtLabColor(isCountEnough) + MUtils.FormatNumber(temp.spendMoney);
            }
        }
    }


    /// <summary>
    /// 刷新英雄技能
    /// </summary>
    /// <param name="heroData">数据</param>
    private void RefreshHeroSkill(HeroData heroData)
    {
        // Looked up by the template's heroID. Without a result, every skill slot keeps its
        // previous state.
        HeroSkillTemplateVO temp = HeroSkillTemplateVODataCenter.GetTemplateVO(heroData.heroTmpl.heroID, true);
        if (temp == null)
            return;

        //技能1~3数据
        if (heroPVESkillList != null)
        {
            // Arguments are hero id, step, skill index 1 to 6, slot 0 to 2 within its list, and a
            // type value: 1 here and 2 below. SetSkillData compares that value against the
            // NonPVPSkill and PVPSkill values.
            SetSkillData((int)heroData.heroServerData.heroId, (int)heroData.heroServerData.stepLv, 1, 0, 1, temp.skill1);
            SetSkillData((int)heroData.heroServerData.heroId, (int)heroData.heroServerData.stepLv, 2, 1, 1, temp.skill2);
            SetSkillData((int)heroData.heroServerData.heroId, (int)heroData.heroServerData.stepLv, 3, 2, 1, temp.skill3);
        }
        if (heroPVPSkillList != null && heroPVPSkillList.Count >= 0)
        {

            SetSkillData((int)heroData.heroServerData.heroId, (int)heroData.heroServerData.stepLv, 4, 0, 2, temp.skillPVP1);
            SetSkillData((int)heroData.heroServerData.heroId, (int)heroData.heroServerData.stepLv, 5, 1, 2, temp.skillPVP2);
            SetSkillData((int)heroData.heroServerData.heroId, (int)heroData.heroServerData.stepLv, 6, 2, 2, temp.skillPVP3);
        }
    }

    /// <summary>
    /// 设置一个技能
    /// </summary>
    /// <param name="skillIndex"></param>
    /// <param name="objIndex"></param>
    /// <param name="skillType">类型</param>
    private void SetSkillData(int heroId, int heroStep, int skillIndex, int objIndex, int skillType, int skillId)
    {
        //设置技能
        SkillTemplateVO stv = SkillTemplateVODataCenter.GetTemplateVO(skillId, false);
        // A skill id with no template hides its slot. Otherwise the slot is shown, and its open
        // flag comes from HeroDataCenter.GetHeroSkillIsOpen for this hero, step and skill index.
        if (stv != null)
        {
            HeroSkillInfo info = null;
            info = MUtils.makeHeroSkillInfo(heroId, skillIndex, stv.iconId, stv.skillLv, HeroDataCenter.GetHeroSkillIsOpen(heroId, heroStep, skillIndex), stv.nameId, stv.descId);
            if (skillType == (int)ItemInfo.HeroSkillType.NonPVPSkill && heroPVESkillList != null)
            {
                heroPVESkillList[objIndex].gameObject.SetActive(true);
                heroPVESkillList[objIndex].SetData(info);
            }
            else if (skillType == (int)ItemInfo.HeroSkillType.PVPSkill && heroPVPSkillList != null)
            {
                heroPVPSkillList[objIndex].gameObject.SetActive(true);
                heroPVPSkillList[objIndex].SetData(info);
            }
        }
        else
        {
            if (skillType == (int)ItemInfo.HeroSkillType.NonPVPSkill && heroPVESkillList != null)
            {
                heroPVESkillList[objIndex].gameObject.SetActive(false);
            }
            else if (skillType == (int)ItemInfo.HeroSkillType.PVPSkill && heroPVPSkillList != null)
                heroPVPSkillList[objIndex].gameObject.SetActive(false);
        }
    }

    //空方法 用于外部调用
    public void StopAttributeChaningAnimation()
    {
    }
    #region 英雄圣物相关
    /// <summary>
    /// 圣物数据接收
    /// </summary>
    /// <param name="isPlayAni">是否播放切换英雄动画</param>
    public void OnArtifactDataReceived(bool isPlayAni)
    {
        // Shows the hero's model with its star count, and isPlayAni decides whether the switch
        // animation plays. The born sound is played on every call.
        DisplayModelManager.ShowModel(HeroDataCenter.GetHeroModel(this.herodata), true, EmModelDisplayType.HeroPanelHeroDisplayInfo, null, false, this.herodata.heroTmpl.star, isPlayAni);
        DisplayModelManager.PlayHeroBornSound(herodata.heroTmpl.heroID);
    }

    public void OnArrtChanged(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        // Events for another hero, or for another instance with the same hero id, are ignored by
        // comparing both heroId and key.
        if (oldData.heroId != herodata.heroServerData.heroId || oldData.key != herodata.heroServerData.key)
            return;
        // Plays the attack, hp and armor differences plus the TD attack difference. The last
        // argument is false while the level-up button is held.
        attributeChangeAnima.Play(newData.attack - (int)oldData.attack,
            newData.hp - (int)oldData.hp,
            newData.armor - (int)oldData.armor,
            HeroDataCenter.GetHeroTDAttack((int)newData.heroId, (int)newData.stepLv, (int)newData.lv) - HeroDataCenter.GetHeroTDAttack((int)oldData.heroId, (int)oldData.stepLv, (int)oldData.lv), !isLvUpBtnPressed);
    }

    public void OnEquimentChanged(HeroAttributeBean oldData, HeroAttributeBean newData, float oldTDAtk)
    {
        if (oldData.heroId != herodata.heroServerData.heroId || oldData.key != herodata.heroServerData.key)
            return;
        // Like OnArrtChanged, except the old TD attack comes from the caller, the new one is
        // computed with the hero key, and the final flag is always true.
        attributeChangeAnima.Play(newData.attack - (int)oldData.attack,
            newData.hp - (int)oldData.hp,
            newData.armor - (int)oldData.armor, HeroDataCenter.GetHeroTDAttack((int)newData.heroId, (int)newData.stepLv, (int)newData.lv, newData.key) - (int)oldTDAtk, true);
    }
    #endregion

    #region 英雄升级和进阶相关
    private void invokeSendLevelUp(float delay)
    {
        // At most one SendLevelUp can be pending, so a press and a click together queue a single
        // send.
        if (!IsInvoking("SendLevelUp"))
            Invoke("SendLevelUp", delay);
    }

    /// <summary>
    /// 使用升级面板中展示的使英雄等级增加的物品
    /// </summary>
    private void SendLevelUp()
    {
        // Checks run in order: template, cap, exp material, then gold. Each failure resets the
        // attribute animation with StartPlayTeenPos and returns without sending.
        if (lvUpTmpl == null)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_None_heroExpTemplateVO"), true, "ffffff");
            attributeChangeAnima.StartPlayTeenPos();
            return;
        }
        if (this.herodata.heroServerData.lv >= limitAdvanceTmpl.levelLimit)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_MaxHeroLv"), true, "ffffff");
            attributeChangeAnima.StartPlayTeenPos();
            return;
        }
        if (lvUpTmpl.material > BagDataCenter.GetItemNumByID(lvUpTmpl.materialID))
        {
            // Missing exp material opens the source panel for item 1001 once the guide is finished
            // or the player is free; otherwise only a text tip appears.
            if (BeginnersGuideLogic.IsBeginnersGuideFinished() || BeginnersGuideLogic.IsPlayerFree())
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { 1001, EItemType.NormalItem });
            else
                UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_InsufficientExp"), true, "ffffff");
            attributeChangeAnima.StartPlayTeenPos();
            return;
        }
        if (lvUpTmpl.spendMoney > RoleDataCenter.roleInfoData.roleResBean.gold)
        {
            if (BeginnersGuideLogic.IsBeginnersGuideFinished() || BeginnersGuideLogic.IsPlayerFree())
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { 0, EItemType.Silver });
            attributeChangeAnima.StartPlayTeenPos();
            return;
        }
        // Once all checks pass, the hero key is handed to HeroDataCenter.EatDrug.
        HeroDataCenter.EatDrug(this.herodata.heroServerData.key, false);
    }

    /// <summary>
    /// 英雄升级按钮被点击
    /// </summary>
    public void OnLevelUpBtnClicked()
    {
        invokeSendLevelUp(0);
    }

    /// <summary>
    /// 英雄升级事件
    /// </summary>
    public void OnHeroLevelUp(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        // Matches on the template heroID and the server key. A match plays the effect and sound,
        // animates the stat changes, and sets isLevelUp so the next SetData can continue a held
        // press.
        if (oldData.heroId != this.herodata.heroTmpl.heroID || oldData.key != this.herodata.heroServerData.key)
            return;
        this.levelUpEffect.Play(0.8f, null);
        AudioMgr.PlaySound(200003);
        OnArrtChanged(oldData, newData);
        isLevelUp = true;
    }

    /// <summary>
    /// 英雄进阶按钮被点击
    /// </summary>
    public void OnAdvanceBtnClicked()
    {
        // Allowed only exactly at the level cap; otherwise a tip pops and no request is sent.
        if (herodata.heroServerData.lv != limitAdvanceTmpl.levelLimit)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("等级不等于进阶等级"), true, "ffffff");
            return;
        }
        // The evolution panel opens later, from OnReceiveHeroAdvancePreviewData, when the preview
        // reply arrives.
        HeronewCGMessage.CG_Preview_HeroDetail((int)HeroOperateType.HeroEvolution, herodata.heroServerData.key, true);
    }

    /// <summary>
    /// 收到 英雄进阶 的预览数据
    /// </summary>
    /// <param name="args"></param>
    public void OnReceiveHeroAdvancePreviewData(params object[] args)
    {
        // Expects a GC_Preview_HeroDetail_Msg as the first argument. Anything else, or a null
        // detail list, is ignored.
        if (args == null || args.Length <= 0) return;

        GC_Preview_HeroDetail_Msg data = args[0] as GC_Preview_HeroDetail_Msg;
        if (data == null || data.showHeroDetailedList == null)
            return;
        UIPanelManagerLocal.instance.OpenPanel("City/HeroEvolutionPanel", new object[] { herodata, data.showHeroDetailedList, advanceTmpl });
    }

    /// <summary>
    /// 监听英雄进阶成功 弹出 “英雄进阶界面”
    /// </summary>
    /// <param name="oldData"></param>
    /// <param name="newData"></param>
    public void OnHeroAdvanced(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        // Closes the evolution panel before showing the success panel. It then plays the level-up
        // effect if one exists and reshows the model with animation.
        UIPanelManagerLocal.instance.ClosePanel("City/HeroEvolutionPanel", false);
        UIPanelManagerLocal.instance.OpenPanel("City/HeroAdvanceSuccessPanel", new object[] { oldData, newData });

        if (DisplayModelManager.instance.heroLevelUpEffect != null)
            DisplayModelManager.instance.heroLevelUpEffect.Play();
        OnArtifactDataReceived(true);
    }
    #endregion//英雄升级和进阶相关

    #region UI事件
    public void OnAllAttribtnClick()
    {
        // Each click flips the extra attribute panel between shown and hidden.
        heroAttrMoreObj.SetActive(!heroAttrMoreObj.activeSelf);
    }

    public void WillOpenSkillClicked()
    {
        // Opens the skill book with argument 3.
        UIPanelManagerLocal.instance.OpenPanel("City/HeroSkillBook", new object[] { 3 });
    }

    public void OnClickTDAttackTips(GameObject go)
    {
        // Each tip handler opens the global detail tip panel and anchors the localized title and
        // text to the clicked object.
        UIItemDetailTipsPanel tips = UIPanelManagerGlobal.instance.OpenPanel("Global/ItemDetailTipsPanel") as UIItemDetailTipsPanel;
        tips.SetContent(StormLocalization.Get("HeroInfoPanel_TDInfo_title"), StormLocalization.Get("HeroInfoPanel_TDInfo_des"), go.transform);
    }

    public void OnClickVSAttactTips(GameObject go)
    {
        UIItemDetailTipsPanel tips = UIPanelManagerGlobal.instance.OpenPanel("Global/ItemDetailTipsPanel") as UIItemDetailTipsPanel;
        tips.SetContent(StormLocalization.Get("HeroInfoPanel_VSInfo_title"), StormLocalization.Get("HeroInfoPanel_VSInfo_des"), go.transform);
    }

    public void OnClickTDSkillAttackTips(GameObject go)
    {
        UIItemDetailTipsPanel tips = UIPanelManagerGlobal.instance.OpenPanel("Global/ItemDetailTipsPanel") as UIItemDetailTipsPanel;
        tips.SetContent(StormLocalization.Get("HeroInfoPanel_TDSkillInfo_title"), StormLocalization.Get("HeroInfoPanel_TDSkillInfo_des"), go.transform);
    }

    public void OnClickVSSkillAttactTips(GameObject go)
    {
        UIItemDetailTipsPanel tips = UIPanelManagerGlobal.instance.OpenPanel("Global/ItemDetailTipsPanel") as UIItemDetailTipsPanel;
        tips.SetContent(StormLocalization.Get("HeroInfoPanel_VSSkillInfo_title"), StormLocalization.Get("HeroInfoPanel_VSSkillInfo_des"), go.transform);
    }
    #endregion//UI事件
}
