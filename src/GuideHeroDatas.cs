/*
 * Builds stand-alone hero records for the guide from the guide hero template and the hero skill
 * template, and caches one record per hero id. A shared `heroKey` counter hands out keys to heroes
 * and their skills alike, so no two keys repeat.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GuideHeroDatas {

    /// <summary>
    /// Holds at most one record per `heroId`; nothing here removes entries.
    /// </summary>
    static List<HeroAttributeBean> heroServerDataList = new List<HeroAttributeBean>();
    static int heroKey = 1;

    /// <summary>
    /// Does nothing if the hero is already cached. A failed build is not cached, so a later call
    /// tries again.
    /// </summary>
    public static void CreateHeroServerDataByID(int heroId) {
        for (int i = 0; i < heroServerDataList.Count; i++) {
            if (heroServerDataList[i].heroId == heroId) {
                return;
            }
        }
        HeroAttributeBean bean = CreateHeroAttributeBeanFromTemplate(heroId);
        if (bean != null) {
            heroServerDataList.Add(bean);
        }
    }

    public static HeroAttributeBean GetHeroServerData(int heroId) {
        for (int i = 0; i < heroServerDataList.Count; i++) {
            if (heroServerDataList[i].heroId == heroId) {
                return heroServerDataList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Direct calls return an uncached record but still use up keys. Starting from 1, a hero with
    /// `skill1` and `skill3` takes key 1, its skills take 2 and 3, and the next hero starts at 4.
    /// </summary>
    public static HeroAttributeBean CreateHeroAttributeBeanFromTemplate(int heroId) {
        HeroAttributeBean bean = new HeroAttributeBean();
        GuideHeroTemplateVO heroTemplate = GuideHeroTemplateVODataCenter.GetTemplateVO(heroId, true);
        HeroSkillTemplateVO skillTemplate = HeroSkillTemplateVODataCenter.GetTemplateVO(heroId, true);

        if (heroTemplate == null || skillTemplate == null) {
            return null;
        }
        bean.key = heroKey;
        heroKey++;
        bean.heroId = heroTemplate.heroID;
        bean.stepLv = heroTemplate.tier;
        bean.lv = heroTemplate.lv;
        bean.exp = heroTemplate.exp;
        bean.fightPower = heroTemplate.fightPower;
        bean.hp = heroTemplate.hp;
        bean.attack = heroTemplate.attack;
        bean.attackSpeed = heroTemplate.attackSpeed;
        bean.armor = heroTemplate.armor;
        bean.magicResistance = heroTemplate.magicResistance;
        bean.hit = heroTemplate.hit;
        bean.dodge = heroTemplate.dodge;
        bean.crit = heroTemplate.crit;
        bean.critDamage = heroTemplate.critDamage;
        bean.tenacity = heroTemplate.tenacity;
        bean.block = heroTemplate.block;
        bean.storm = heroTemplate.storm;
        bean.realDamage = 0;
        bean.realAvoid = 0;
        // `skill1` always uses up a key, even when `AddSkill` drops it for an id of zero or less.
        AddSkill(bean, skillTemplate.skill1, heroKey);
        heroKey++;
        if (skillTemplate.skill2 > 0) {
            AddSkill(bean, skillTemplate.skill2, heroKey);
            heroKey++;
        }
        if (skillTemplate.skill3 > 0) {
            AddSkill(bean, skillTemplate.skill3, heroKey);
            heroKey++;
        }
        if (skillTemplate.skill4 > 0) {
            AddSkill(bean, skillTemplate.skill4, heroKey);
            heroKey++;
        }
        return bean;
    }

    static void AddSkill(HeroAttributeBean bean, int skillID, int skillKey) {
        if (skillID <= 0) {
            return;
        }
        // The list is created only when a skill is added, so a hero with no positive skill ids
        // keeps whatever `heroSkillList` the new record held.
        if (bean.heroSkillList == null) {
            bean.heroSkillList = new List<HeroSkill>();
        }
        HeroSkill skill = new HeroSkill();
        skill.key = skillKey;
        skill.skillId = skillID;
        bean.heroSkillList.Add(skill);
    }
}
