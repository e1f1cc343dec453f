/*
 * Shows a hero's portrait, name, level, power, attribute sheet, occupation name and up to six
 * skill slots (three PVE, three PVP). The data comes from one of three sources, picked by the
 * first open argument. In template mode (0 and 1), stats are built from static tables by hero id,
 * level and step, and each skill slot is filled or hidden one by one through SetSkillData. In
 * server mode (2, HeroData) and record mode (4, HeroAttributeBean), the supplied stats are copied
 * into a HeroStaticData, and each skill slot is handed the raw data together with its skill id.
 * OnClick closes through the global panel manager once _OnOpen has run; otherwise it only
 * deactivates the object.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 查看他人属性面板
/// </summary>
public class HeroAttributePanel : UIPanelCtrlBase {
    /// <summary>
    /// Receives the portrait, name, level and power in every display path.
    /// </summary>
    public HeroPortraitCtrl portrait;
    /// <summary>
    /// Optional: every path checks it for null before filling the attribute sheet.
    /// </summary>
    public HeroAttributeCtrl heroAttributs;

    /// <summary>
    /// Detailed attribute view, shown by OnClickAllAttributes and hidden by OnAllAttributesBgClick.
    /// </summary>
    public GameObject allAttributs;

    /// <summary>
    /// Positions 0 to 2 hold skill1 to skill3. A non-null list must have at least three items,
    /// because those indices are read directly.
    /// </summary>
    public List<UIHeroSkillShowItem> heroPVESkillList;
    public List<UIHeroSkillShowItem> heroPVPSkillList;

    //所有职业类型  策划按照需求修改文档修改成根据英雄的职业类型显示名字，这样直接写死在代码上
    public UILabel occuptionLabel;
    private int upOrDown = 0;

    /// <summary>
    /// False until _OnOpen runs; it decides whether OnClick asks the panel manager to close the
    /// panel or just hides the object.
    /// </summary>
    private bool isOpenByPanelManager;
    protected override void _OnOpen(params object[] obj) {
        // Hiding every slot first stops slots from a previously shown hero from lingering; the
        // template path re-shows only slots whose skill exists.
        DisableAllSkill();
        if (obj.Length > 0) {
            //obj[0]的定义在使用该方法的时候必须定义
            //obj[1] 后面为实际传递的数据
            int showThisPanelIndex = (int)obj[0];
            // Mode 0: obj[1] is a fragment id, shown at level 1, step 0.
            if (showThisPanelIndex == 0) {
                //玩家点击"图鉴"查看图鉴内英雄(无数据)
                this.ShowHeroBaseData((int)obj[1], 1, 0, true);
            } else if (showThisPanelIndex == 1) {
                // Mode 1 with only an id shows level 1, step 0. Otherwise obj[2] is the level and
                // obj[3] the step, and both must be present; for example {1, 1001, 30, 2} shows
                // hero 1001 at level 30, step 2.
                if (obj.Length <= 2) {
                    //无数据
                    this.ShowHeroBaseData((int)obj[1], 1, 0, false);
                } else {  //有数据
                    this.ShowHeroBaseData((int)obj[1], (int)obj[2], (int)obj[3], false);
                }
            } else if (showThisPanelIndex == 2) {    //当玩家点击其他玩家的头像查看属性时
                // Mode 2 casts obj[1] directly, so it must be a HeroData.
                this.ShowHeroData((HeroData)obj[1]);
            } else if (showThisPanelIndex == 4) {     //查看所有玩家属性时
                // The as-cast yields null for a wrong type, and ShowHeroData(HeroAttributeBean)
                // then returns at once. Any other mode leaves only the hidden slots.
                this.ShowHeroData(obj[1] as HeroAttributeBean);
            }
        }

        // Set even when no arguments were passed.
        isOpenByPanelManager = true;
    }

    /// <summary>
    /// Fills the panel from static tables only; no per-player data is used. isFragment means heroId
    /// is a fragment id rather than a hero id.
    /// </summary>
    void ShowHeroBaseData(int heroId, int heroLv, int heroStep, bool isFragment) {

        HeroTemplateVO template = null;
        HeroSkillTemplateVO skillTmpl = null;
        string color = string.Empty;
        int m_heroId = heroId;

        // A fragment id is the hero id times 100, so integer division recovers the hero, e.g.
        // 100100 becomes 1001. The fragment template itself is still looked up with the original
        // id.
        if (isFragment) {
            //此时传进来的是碎片的heroId
            //先算出heroId;
            m_heroId /= 100;
            template = StaticDataCenter.GetHeroTemplate(m_heroId);
            skillTmpl = HeroSkillTemplateVODataCenter.GetTemplateVO(m_heroId,true);

            HeroFragmentTemplateVO fragmentTmpl = HeroFragmentTemplateVODataCenter.GetTemplateVO(heroId,true);
            // If either template is missing, the method returns before the portrait is touched;
            // the skill slots stay hidden from _OnOpen.
            if (template == null)
                return;
            if (fragmentTmpl == null)
                return;
            color = MUtils.GetHeroQualityColor((int)HeroColorLevel.COLOR_DEFAULT) + StormLocalization.Get(fragmentTmpl.nameID) + "[-]";
        } else {
            template = StaticDataCenter.GetHeroTemplate(m_heroId);
            skillTmpl = HeroSkillTemplateVODataCenter.GetTemplateVO(m_heroId, true);
            color = MUtils.GetHeroQualityColor((int)HeroColorLevel.COLOR_DEFAULT) + StormLocalization.Get(template.nameType) + "[-]";
        }
        // 展示英雄画像
        this.portrait.SetPortrait(m_heroId, template.piture, template.heroType, template.campType, template.star, true, heroStep, 0);
        //设置名字
        this.portrait.SetName(StormLocalization.Get(template.nameType));
        //设置等级
        this.portrait.SetLevel(heroLv, string.Empty);
        //设置战力
        HeroStaticData heroStaticData = HeroDataCenter.MakeHeroStaticShowData(m_heroId, heroLv, heroStep);
        // Power is set only when static data could be built, but the attribute sheet receives the
        // value either way.
        if (heroStaticData != null)
            this.portrait.SetPower(HeroDataCenter.GetHeroPower(heroStaticData));

        if (this.heroAttributs != null) {
            this.heroAttributs.SetData(heroStaticData);
        }
        // Uses the step, so each skill's open state comes from GetHeroSkillIsOpen.
        RefreshHeroSkill(m_heroId, heroStep);
        
        // The last decimal digit of heroType picks the occupation name, e.g. heroType 23 gives 3.
        this.occuptionLabel.text = MUtils.GetHeroTypeName(template.heroType % 10);
    }

    //当显示的是自己的英雄时
    public void ShowHeroData(HeroData heroData) {
        // Server data is required. The hero template is looked up once and stored on heroData, so
        // later calls reuse it.
        if (heroData.heroServerData == null)
        {
            return;
        }
        if(heroData.heroTmpl == null)
        {
            heroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO((int)heroData.heroServerData.heroId, true);
        }
        if (heroData.heroTmpl == null)
        {
            return;
        }
        HeroSkillTemplateVO skillTmpl = null;
        string color = string.Empty;

        skillTmpl = HeroSkillTemplateVODataCenter.GetTemplateVO(heroData.heroTmpl.heroID,true);
        color = MUtils.GetHeroQualityColor((int)HeroColorLevel.COLOR_DEFAULT) + StormLocalization.Get(heroData.heroTmpl.nameType) + "[-]";
        // 展示英雄画像
        this.portrait.SetPortrait(heroData.heroTmpl, heroData.heroServerData);
        if (this.heroAttributs != null) {
            // Stats are copied from the server and cast to int. TD attack, however, is computed
            // from id, step, level and key rather than read from the server.
            HeroStaticData staticData = new HeroStaticData(heroData.heroTmpl.heroID, heroData.heroTmpl, (int)heroData.heroServerData.lv,
                heroData.heroServerData.fightPower, (int)heroData.heroServerData.stepLv,
                (int)heroData.heroServerData.hp, HeroDataCenter.GetHeroTDAttack(heroData.heroTmpl.heroID, (int)heroData.heroServerData.stepLv, (int)heroData.heroServerData.lv, heroData.heroServerData.key),
                (int)heroData.heroServerData.attack, (int)heroData.heroServerData.armor,
                (int)heroData.heroServerData.magicResistance, (int)heroData.heroServerData.hit,
                (int)heroData.heroServerData.dodge, (int)heroData.heroServerData.crit, 
                (int)heroData.heroServerData.critDamage, (int)heroData.heroServerData.tenacity,
                (int)heroData.heroServerData.block, (int)heroData.heroServerData.storm,
                (int)heroData.heroServerData.realDamage, (int)heroData.heroServerData.realAvoid,
                (int)heroData.heroServerData.attackSpeed);
            // Power comes straight from the server's fightPower and is set only when the attribute
            // sheet exists.
            this.portrait.SetPower(heroData.heroServerData.fightPower);
            this.heroAttributs.SetData(staticData);
        }
        RefreshHeroSkill(heroData);
    }

    /// <summary>
    /// Hands each slot the server data, the skill id and a slot number: 1 to 3 for PVE, 4 to 6 for
    /// PVP. The slot decides for itself how to show the skill. heroTmpl must be non-null, which
    /// ShowHeroData ensures.
    /// </summary>
    void RefreshHeroSkill(HeroData heroData) {
        HeroSkillTemplateVO skillTmpl = HeroSkillTemplateVODataCenter.GetTemplateVO(heroData.heroTmpl.heroID,true);
        if (skillTmpl == null)
        {
            return;
        }
        // Indices 0 to 2 are written directly, so the list needs at least three items.
        if (heroPVESkillList != null && heroPVESkillList.Count >= 0)
        {
            heroPVESkillList[0].SetData(heroData.heroServerData, skillTmpl.skill1,1);
            heroPVESkillList[1].SetData(heroData.heroServerData, skillTmpl.skill2, 2);
            heroPVESkillList[2].SetData(heroData.heroServerData, skillTmpl.skill3, 3);
        }
        if (heroPVPSkillList != null && heroPVPSkillList.Count >= 0)
        {
            heroPVPSkillList[0].SetData(heroData.heroServerData, skillTmpl.skillPVP1,4);
            heroPVPSkillList[1].SetData(heroData.heroServerData, skillTmpl.skillPVP2,5);
            heroPVPSkillList[2].SetData(heroData.heroServerData, skillTmpl.skillPVP3,6);            
        }
    }

    /// <summary>
    /// Template path: each slot is resolved through SetSkillData, which shows or hides it depending
    /// on whether the skill exists.
    /// </summary>
    void RefreshHeroSkill(int heroID,int stepLv)
    {
        HeroSkillTemplateVO skillTmpl = HeroSkillTemplateVODataCenter.GetTemplateVO(heroID, true);
        if (skillTmpl == null)
        {
            return;
        }
        if (heroPVESkillList != null)
        {
            // Arguments: slot number 1 to 6, position 0 to 2 within its list, and list type 1
            // (PVE) or 2 (PVP). The type is matched against ItemInfo.HeroSkillType in
            // SetSkillData.
            SetSkillData(heroID, stepLv, 1, 0, 1, skillTmpl.skill1);
            SetSkillData(heroID, stepLv, 2, 1, 1, skillTmpl.skill2);
            SetSkillData(heroID, stepLv, 3, 2, 1, skillTmpl.skill3);                      
        }
        if (heroPVPSkillList != null)
        {
            SetSkillData(heroID, stepLv, 4, 0, 2, skillTmpl.skillPVP1);
            SetSkillData(heroID, stepLv, 5, 1, 2, skillTmpl.skillPVP2);
            SetSkillData(heroID, stepLv, 6, 2, 2, skillTmpl.skillPVP3); 
        }
    }

    /// <summary>
    /// Looks up the skill. If it exists, the method builds a HeroSkillInfo and shows the slot in
    /// the list chosen by skillType; if not, it hides that slot. A skillType matching neither enum
    /// value changes nothing.
    /// </summary>
    void SetSkillData(int heroId,int heroStep,int skillIndex,int objIndex,int skillType,int skillId)
    {
        SkillTemplateVO skillVO = SkillTemplateVODataCenter.GetTemplateVO(skillId, false);
        if (skillVO != null)
        {
            HeroSkillInfo config = null;
            // Whether the skill counts as open depends on the hero's step and the slot number.
            config = MUtils.makeHeroSkillInfo(heroId, skillIndex, skillVO.iconId, skillVO.skillLv, HeroDataCenter.GetHeroSkillIsOpen(heroId, heroStep, skillIndex), skillVO.nameId, skillVO.descId);            
            if (skillType == (int)ItemInfo.HeroSkillType.NonPVPSkill)
            {
                heroPVESkillList[objIndex].gameObject.SetActive(true);
                heroPVESkillList[objIndex].SetData(config);
            }
            else if (skillType == (int)ItemInfo.HeroSkillType.PVPSkill)
            {
                heroPVPSkillList[objIndex].gameObject.SetActive(true);
                heroPVPSkillList[objIndex].SetData(config);
            }
        }
        else
        {
            // A skill id with no template hides its slot instead of showing an empty icon.
            if (skillType == (int)ItemInfo.HeroSkillType.NonPVPSkill)
            {
                heroPVESkillList[objIndex].gameObject.SetActive(false);
            }
            else if (skillType == (int)ItemInfo.HeroSkillType.PVPSkill)
            {
                heroPVPSkillList[objIndex].gameObject.SetActive(false);
            }
        }   
    }


    //当显示的是别的玩家的英雄时(当记录中英雄如要展示，只需要将数据取到即可，请用以下方法展示，不然不能正常显示。)
    public void ShowHeroData(HeroAttributeBean heroAtt) {
        // Record path for another player's hero: all stats come from the bean, and only the
        // templates are read locally.
        if (heroAtt == null)
        {
            return;
        }
        HeroTemplateVO template = HeroTemplateVODataCenter.GetTemplateVO((int)heroAtt.heroId, true);
        if (template == null)
        {
            return;
        }

        string color = string.Empty;
        color = MUtils.GetHeroQualityColor((int)HeroColorLevel.COLOR_DEFAULT) + StormLocalization.Get(template.nameType) + "[-]";

        portrait.SetPortrait(template, heroAtt);
        if (this.heroAttributs != null) {
            // Unlike the HeroData path, TD attack is taken from the template's TDattack rather
            // than computed from step and level.
            HeroStaticData staticData = new HeroStaticData(template.heroID, template, (int)heroAtt.lv,
                heroAtt.fightPower, (int)heroAtt.stepLv, (int)heroAtt.hp, template.TDattack,
                (int)heroAtt.attack, (int)heroAtt.armor, (int)heroAtt.magicResistance,
                (int)heroAtt.hit, (int)heroAtt.dodge, (int)heroAtt.crit, (int)heroAtt.critDamage,
                (int)heroAtt.tenacity, (int)heroAtt.block, (int)heroAtt.storm, (int)heroAtt.realDamage,
                (int)heroAtt.realAvoid, (int)heroAtt.attackSpeed);
            this.heroAttributs.SetData(staticData);
        }
        // Looked up by the bean's heroId, which also fed the template lookup above.
        HeroSkillTemplateVO skillTmpl = HeroSkillTemplateVODataCenter.GetTemplateVO((int)heroAtt.heroId, true);
        if (skillTmpl == null)
        {
            return;
        }
        if (heroPVESkillList != null && heroPVESkillList.Count >= 0)
        {
            heroPVESkillList[0].SetData(heroAtt, skillTmpl.skill1,1);
            heroPVESkillList[1].SetData(heroAtt, skillTmpl.skill2, 2);
            heroPVESkillList[2].SetData(heroAtt, skillTmpl.skill3, 3);
        }
        if (heroPVPSkillList != null && heroPVPSkillList.Count >= 0)
        {
            heroPVPSkillList[0].SetData(heroAtt, skillTmpl.skillPVP1,4);
            heroPVPSkillList[1].SetData(heroAtt, skillTmpl.skillPVP2,5);
            heroPVPSkillList[2].SetData(heroAtt, skillTmpl.skillPVP3,6);
        }
    }

    /// <summary>
    /// Closing through the manager applies only when _OnOpen ran; an instance shown directly is
    /// just deactivated.
    /// </summary>
    public void OnClick() {
        if (isOpenByPanelManager)
            UIPanelManagerGlobal.instance.ClosePanel("Global/HeroAttributePanel");
        else
            this.gameObject.SetActive(false);
    }

    public void OnClickAllAttributes() {
        allAttributs.SetActive(true);
    }
    public void OnAllAttributesBgClick() {
        allAttributs.SetActive(false);
    }

    /// <summary>
    /// The null checks sit in the loop condition, so a missing list is skipped without entering the
    /// loop.
    /// </summary>
    void DisableAllSkill() {
        for (int i = 0; heroPVESkillList != null && i < heroPVESkillList.Count; i++) {
            heroPVESkillList[i].gameObject.SetActive(false);
        }
        for (int j = 0; heroPVPSkillList != null && j < heroPVPSkillList.Count; j++) {
            heroPVPSkillList[j].gameObject.SetActive(false);
        }
    }

    public void WillOpenSkillClicked()
    {
        // Opens the local skill book panel with the single argument 3.
        UIPanelManagerLocal.instance.OpenPanel("City/HeroSkillBook", new object[] { 3 });
    }

    public void OnClickTDAttackTips(GameObject go)
    {
        // Each tip handler opens the global detail tips panel and anchors its text at the clicked
        // object. The four handlers differ only in their localization keys.
        UIItemDetailTipsPanel panel = UIPanelManagerGlobal.instance.OpenPanel("Global/ItemDetailTipsPanel") as UIItemDetailTipsPanel;
        panel.SetContent(StormLocalization.Get("HeroInfoPanel_TDInfo_title"), StormLocalization.Get("HeroInfoPanel_TDInfo_des"),go.transform);
    }

    public void OnClickVSAttactTips(GameObject go)
    {
        UIItemDetailTipsPanel panel = UIPanelManagerGlobal.instance.OpenPanel("Global/ItemDetailTipsPanel") as UIItemDetailTipsPanel;
        panel.SetContent(StormLocalization.Get("HeroInfoPanel_VSInfo_title"), StormLocalization.Get("HeroInfoPanel_VSInfo_des"),go.transform);
    }

    public void OnClickTDSkillAttackTips(GameObject go)
    {
        UIItemDetailTipsPanel panel = UIPanelManagerGlobal.instance.OpenPanel("Global/ItemDetailTipsPanel") as UIItemDetailTipsPanel;
        panel.SetContent(StormLocalization.Get("HeroInfoPanel_TDSkillInfo_title"), StormLocalization.Get("HeroInfoPanel_TDSkillInfo_des"), go.transform);
    }

    public void OnClickVSSkillAttactTips(GameObject go)
    {
        UIItemDetailTipsPanel panel = UIPanelManagerGlobal.instance.OpenPanel("Global/ItemDetailTipsPanel") as UIItemDetailTipsPanel;
        panel.SetContent(StormLocalization.Get("HeroInfoPanel_VSSkillInfo_title"), StormLocalization.Get("HeroInfoPanel_VSSkillInfo_des"), go.transform);
    }

}
