/*
 * Fills a hero stats panel from either a HeroAttributeBean or a HeroStaticData. Both SetData
 * overloads reduce their source to integers and pass them to _SetData, which writes the labels.
 * The four main stats go to lists of labels, each also given its attribute icon. The secondary
 * stats go to single labels as scaled numbers.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroAttributeCtrl : MonoBehaviour {

    public List<UILabel> labelHealthyList;
    public List<UILabel> labelAttackList;
    public List<UILabel> labelPhyDefList;
    public List<UILabel> labelTdattackList;
    public UILabel attackSpeedLab;
    public UILabel dodgeLab;
    public UILabel hitLab;
    public UILabel critLab;
    public UILabel critDamageLab;
    public UILabel tenacityLab;
    public UILabel blockLab;

    public string titleColor;
    public string valueColor;

    /// <summary>
    /// 设置英雄面板信息
    /// </summary>
    /// <param name="data"></param>
    public void SetData(HeroAttributeBean data)
    {
        // The bean fields are cast to int, and TD attack is computed from hero id, step, level and
        // key instead of read from the bean.
        _SetData((int)data.hp, HeroDataCenter.GetHeroTDAttack((int)data.heroId, (int)data.stepLv, (int)data.lv, data.key), (int)data.attack, (int)data.armor, 
            (int)data.magicResistance, (int)data.attackSpeed, (int)data.dodge, (int)data.hit, (int)data.crit, (int)data.critDamage, (int)data.tenacity, 
            (int)data.block);
    }

    public void SetData(HeroStaticData data)
    {
        _SetData(data.hp, data.tdAttack, data.attack, data.armor, data.magicResistance, data.attackSpe, data.dodge, data.hit, data.crit,
            data.critDamage, data.tenacity, data.block);
    }

    private void _SetData(int hp, int tdAttack, int attack, int armor, int magicResistance, int attackSpe, int dodge, int hit, int crit, int critDamage, int tenacity, int block)
    {
        string nameValueFormat = titleColor + "{0}[-]" + valueColor + "\n{1}[-]";
        string nameValuePFormat = titleColor + "{0}[-]" + valueColor + "\n{1:0.##}%[-]";
        string valueFormat = valueColor + "{0}[-]";
        
        // Each list is optional and may be null or empty; the single labels further down are used
        // without checks.
        if (labelHealthyList != null)
        {
            for (int i = 0; i < labelHealthyList.Count; i++)
            {
                labelHealthyList[i].text = hp.ToString();
                MUtils.AddAttrIcon(labelHealthyList[i], EmHeroAttributes.HP);
            }
        }
        if (labelAttackList != null)
        {
            for (int i = 0; i < labelAttackList.Count; i++)
            {
                labelAttackList[i].text = attack.ToString();
                MUtils.AddAttrIcon(labelAttackList[i], EmHeroAttributes.Attack);
            }
        }
        if (labelPhyDefList != null)
        {
            for (int i = 0; i < labelPhyDefList.Count; i++)
            {
                labelPhyDefList[i].text = armor.ToString();
                MUtils.AddAttrIcon(labelPhyDefList[i], EmHeroAttributes.PhyDefense);
            }
        }
        if (labelTdattackList != null)
        {
            for (int i = 0; i < labelTdattackList.Count; i++)
            {
                labelTdattackList[i].text = tdAttack.ToString();
                MUtils.AddAttrIcon(labelTdattackList[i], EmHeroAttributes.TDAttack);
            }
        }

        // Attack speed is stored ten times larger, for example 15 prints as 1.5.
        attackSpeedLab.text = (attackSpe / 10f).ToString();
        // These rates are stored in ten-thousandths and printed with the "p2" format, so 2500
        // becomes 0.25 and prints as 25.00 percent, with the sign placed by the current culture.
        dodgeLab.text = (dodge / 10000f).ToString("p2");
        hitLab.text = (hit / 10000f).ToString("p2");
        critLab.text = (crit / 10000f).ToString("p2");
        critDamageLab.text = (critDamage / 10000f).ToString("p2");
        tenacityLab.text = (tenacity / 10000f).ToString("p2");
        blockLab.text = (block / 10000f).ToString("p2");
    }
}
