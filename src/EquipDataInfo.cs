/*
 * Pairs an equipment's bag record with its static template and sorts equipment lists in two ways.
 * EquipBagListSortFunc compares the fields directly each time it is called. CompareTo compares
 * only two cached values, sortValue and ownHeroSortValue, which UpdateSortValue must fill in
 * first; until then both are zero and every pair compares equal. GetEquipPower turns template
 * stats, scaled by enhance level, into one fight score.
 */
using UnityEngine;
using System;

public class EquipDataInfo : IComparable
{
    public int fight; //战斗力

    // 装备背包数据
    public EquipBagInfo equipBagInfo;

    // 装备静态数据
    public EquipTemplateVO equipTemplateVO;

    //排序值
    private long sortValue;
    /// <summary>
    /// Copied from the owning hero's sortValue; it stays 0 when the equipment is not worn or the
    /// hero cannot be found.
    /// </summary>
    private long ownHeroSortValue;

    /// <summary>
    /// The order is: a higher owner-hero sort value first (checked only when at least one piece is
    /// worn and the values differ), then equipType ascending, then grade, refine level, enhance
    /// level and equipId, each descending.
    /// </summary>
    public static int EquipBagListSortFunc(EquipDataInfo equipA, EquipDataInfo equipB)
    {
        //是否已经武将身上
        if (equipA.equipBagInfo.heroKey != 0 || equipB.equipBagInfo.heroKey != 0)
        {
            if (equipB.ownHeroSortValue != equipA.ownHeroSortValue)
            {
                return equipB.ownHeroSortValue.CompareTo(equipA.ownHeroSortValue);
            }
        }

        //道具类型 如果不相等返回道具类型排序
        if (equipA.equipTemplateVO.equipType != equipB.equipTemplateVO.equipType)
        {
            return equipA.equipTemplateVO.equipType.CompareTo(equipB.equipTemplateVO.equipType);
        }

        // 如果品阶不相等返回品阶高得
        if (equipA.equipTemplateVO.grade != equipB.equipTemplateVO.grade)
        {
            return equipB.equipTemplateVO.grade.CompareTo(equipA.equipTemplateVO.grade);
        }

        //,如果精炼等级 不相等返回精炼等级高的
        int refineLevA = BagDataCenter.GetEquipRefineLev(equipA.equipBagInfo.key);
        int refineLevB = BagDataCenter.GetEquipRefineLev(equipB.equipBagInfo.key);
        if (refineLevA != refineLevB)
        {
            return refineLevB.CompareTo(refineLevA);
        }

        //如果强化等级不相等返回强化等级高的
        if (equipA.equipBagInfo.lv != equipB.equipBagInfo.lv)
        {
            return equipB.equipBagInfo.lv.CompareTo(equipA.equipBagInfo.lv);
        }

        // 返回节点 id 排序
        return equipB.equipBagInfo.equipId.CompareTo(equipA.equipBagInfo.equipId);
    }

    public void UpdateSortValue()
    {
        sortValue = 0;
        // The fields are packed into separate bit ranges: the type term at bit 0, lv at bit 6,
        // grade at bit 16 and an equipped flag at bit 21. For example, type 2, lv 5, grade 3,
        // equipped gives 8 + 320 + 196608 + 2097152 = 2294088. Ranges stay apart only while the
        // type term is below 64, lv is below 1024 and grade is below 32.
        sortValue |= GetSortValue(10 - equipTemplateVO.equipType, 0);
        sortValue |= GetSortValue(equipBagInfo.lv, 6);
        sortValue |= GetSortValue(equipTemplateVO.grade, 16);
        sortValue |= GetSortValue(equipBagInfo.heroKey > 0 ? 1 : 0, 21);

        if (equipBagInfo.heroKey == 0)
        {
            ownHeroSortValue = 0;
        }
        else
        {
            HeroData ownHero = HeroDataCenter.GetHeroDataByHeroKey(equipBagInfo.heroKey);
            if (ownHero == null)
            {
                ownHeroSortValue = 0;
            }
            else
            {
                ownHeroSortValue = ownHero.sortValue;
            }
        }
    }

    /// <summary>
    /// Widens the value to long and then shifts it left by weight bits; a weight outside 0..62 logs
    /// an error and yields 0.
    /// </summary>
    public static long GetSortValue(int value, int weight)
    {
        if (weight >= 63 || weight < 0)
        {
            Debug.LogError("权重应该大于等于0 小于 62  weight : " + weight);
            return 0;
        }

        long sortValue = value;
        sortValue <<= weight;
        return sortValue;
    }

    //获得装备战斗力
    public int GetEquipPower()
    {
        // Integer arithmetic is used throughout, so the halved defence terms truncate: armor 3 at
        // lv 0 gives 3 * 5 / 2 = 7.
        return
        //属性转战斗力  攻击类1伤=10战斗力  防御类 1伤=2.5战斗力
        (equipTemplateVO.attack + equipBagInfo.lv * equipTemplateVO.attackUp) * 10 +
         (equipTemplateVO.armor + equipBagInfo.lv * equipTemplateVO.armorUp) * 5 / 2 +
         (equipTemplateVO.magicResistance + equipBagInfo.lv * equipTemplateVO.magicResistanceUp) * 5 / 2 +
          equipTemplateVO.hp + equipBagInfo.lv * equipTemplateVO.hpUp;
    }

    #region IComparable 成员
    public int CompareTo(object obj)
    {
        // The cast throws for any object that is not an EquipDataInfo; a null argument makes this
        // instance compare greater.
        EquipDataInfo other = (EquipDataInfo)obj;
        if (other == null)
        {
            return 1;
        }

        if (this.sortValue == other.sortValue)
        {
            // Negating the comparison puts higher values first; equal packed values fall back to
            // the owner hero's sort value.
            return -this.ownHeroSortValue.CompareTo(other.ownHeroSortValue);
        }

        return -this.sortValue.CompareTo(other.sortValue);
    }
    #endregion
}
