/*
 * Shows the result of a hero advance, comparing the stats before and after. _OnOpen passes the old
 * and new HeroAttributeBean to SetData, which writes the old values into the plain labels and the
 * NumberEffect counters. It then stores the new targets in private fields, and OnEndAnimaPlayEnd
 * copies those fields into the counters. Last, it picks the skill or no-skill layout and moves the
 * shared attribute block under whichever container is active.
 */
using UnityEngine;

public class HeroAdvanceSuccessPanel : UIPanelCtrlBase
{
    public GameObject haveSkillObj;
    public GameObject noSkillObj;
    public GameObject attributsObj;

    public UIHeroSkillShowItem changeSkillItem;
    public UILabel labelLevel;
    public UILabel labelPower;
    public UILabel labelHpFrom;
    public UILabel labelAttackFrom;
    public UILabel labelPhyDefFrom;
    public UILabel labelTDAtkFrom;

    public NumberEffect labelLevelTo;
    public NumberEffect labelPowerTo;
    public NumberEffect labelHpTo;
    public NumberEffect labelAttackTo;
    public NumberEffect labelPhyDefTo;
    public NumberEffect labelTDAtkTo;

    private int toLevel;
    private long toPower;
    private int toAtt;
    private int toHp;
    private int toTDAtk;
    private int toPhyDef;

    protected override void _OnOpen(params object[] obj)
    {
        // Expects the old bean at index 0 and the new one at index 1; with fewer arguments nothing
        // is refreshed and the panel keeps its previous contents.
        if (obj.Length < 2)
        {
            return;
        }
        SetData(obj[0] as HeroAttributeBean, obj[1] as HeroAttributeBean);
    }

    private void SetData(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        labelLevel.text = oldData.lv.ToString();
        labelPower.text = oldData.fightPower.ToString();
        labelAttackFrom.text = oldData.attack.ToString();
        labelPhyDefFrom.text = oldData.armor.ToString();
        labelTDAtkFrom.text = HeroDataCenter.GetHeroTDAttack((int)oldData.heroId, (int)oldData.stepLv, (int)oldData.lv, oldData.key).ToString();
        labelHpFrom.text = oldData.hp.ToString();

        // The counters start from the old values here; the OnEndAnimaPlayEnd call below overwrites
        // them with the new targets, so their final values are the new ones.
        labelLevelTo.numValue = (int)oldData.lv;
        labelPowerTo.numValue = oldData.fightPower;
        labelAttackTo.numValue = (int)oldData.attack;
        labelPhyDefTo.numValue = (int)oldData.armor;
        labelTDAtkTo.numValue = HeroDataCenter.GetHeroTDAttack((int)oldData.heroId, (int)oldData.stepLv, (int)oldData.lv, oldData.key);
        labelHpTo.numValue = (int)oldData.hp;

        // The level target defaults to the new bean's level and is replaced by the level limit
        // when a matching limit template exists.
        toLevel = (int)newData.lv;
        HeroTemplateVO heroModel = HeroTemplateVODataCenter.GetTemplateVO((int)newData.heroId);
        if (heroModel == null)
        {
            // If the hero template is missing, the method stops here: the counters keep the old
            // values and neither layout is activated.
            return;
        }
        // The limit key combines star and step, for example star 5 and stepLv 2 give 5 * 1000 + 2
        // * 100 = 5200.
        heroLimitTemplateVO limitModel = heroLimitTemplateVODataCenter.GetTemplateVO((heroModel.star * 1000 + newData.stepLv * 100));
        if (limitModel != null)
        {
            toLevel = limitModel.levelLimit;
        }
        toPower = newData.fightPower;
        toAtt = (int)newData.attack;
        toHp = (int)newData.hp;
        toTDAtk = HeroDataCenter.GetHeroTDAttack((int)newData.heroId, (int)newData.stepLv, (int)newData.lv, newData.key);
        toPhyDef = (int)newData.armor;
        OnEndAnimaPlayEnd();

        int change_index = 0;
        int skill_id = 0;
        // The skill lookup uses the old hero id and old step level; a zero in either output means
        // nothing was unlocked and the no-skill layout is used.
        HeroDataCenter.GetHeroDifOpenSkill((int)oldData.heroId, (int)oldData.stepLv, out change_index, out skill_id);
        if (change_index == 0 || skill_id == 0)     //升阶时，没有显示暗的技能
        {
            noSkillObj.SetActive(true);
            haveSkillObj.SetActive(false);

            // The attribute block is reparented into the active container and its local position
            // reset to zero, so it sits at that container's origin in both layouts.
            attributsObj.transform.parent = noSkillObj.transform;
            attributsObj.transform.localPosition = Vector3.zero;
        }
        else
        {
            changeSkillItem.SetData(newData, change_index, skill_id);
            noSkillObj.SetActive(false);
            haveSkillObj.SetActive(true);

            attributsObj.transform.parent = haveSkillObj.transform;
            attributsObj.transform.localPosition = Vector3.zero;
        }

        attributsObj.SetActive(true);
    }

    public void OnEndAnimaPlayEnd()
    {
        // Reassigns the six stored targets, so repeated calls give the same values until the next
        // SetData.
        labelLevelTo.numValue = toLevel;
        labelPowerTo.numValue = toPower;
        labelAttackTo.numValue = toAtt;
        labelPhyDefTo.numValue = toPhyDef;
        labelTDAtkTo.numValue = toTDAtk;
        labelHpTo.numValue = toHp;

        animMgr.playOverCallBack = null;
    }

    public void OnClick()
    {
        CloseClick();
    }
}
