
/// <summary>
/// 装备信息类，存储数据
/// </summary>
public class OrnamentDataInfo
{
    /// <summary>
    /// Within this class, fight is read only by PickShowSortFunc, where it breaks ties.
    /// </summary>
    public int fight;
    public OrnamentsInfo OrnamentBagInfo;
    public OrnamentsTemplateVO ornamentsTempVO;
	/// <summary>
	/// Set by CalculateProvideExp. Until that runs it stays 0, so EnhanceChooseMaterialSortFunc
	/// sees equal values and falls through to the ID.
	/// </summary>
	public int provideExp;
	/// <summary>
	/// 由HeroData.sortValue得出来
	/// </summary>
	private long ownHeroSortValue;
	
    /// <summary>
    /// 计算作为材料的时候能提供的经验值
    /// </summary>
    public void CalculateProvideExp()
    {
        // If either part is missing, provideExp keeps whatever value it had before.
        if (ornamentsTempVO == null || OrnamentBagInfo == null)
        {
            return;
        }
        // The upgrade row is looked up by the template grade together with the current enhance
        // level.
        OrnamentsUpTemplateVO upTemp = StaticDataCenter.GetOrnamentsUpTemplateData(ornamentsTempVO.grade, OrnamentBagInfo.lv);

		if (upTemp == null)
		{
			// With no row for this grade and level, only the base exp counts.
			provideExp = ornamentsTempVO.exp;
		}
		else
		{
			// Example: base exp 100 at a level whose totalExp is 250 gives 350.
			provideExp = ornamentsTempVO.exp + upTemp.totalExp;
		}
    }

	/// <summary>
	/// 更新归属伙伴的索引值
	/// </summary>
	public void UpdateHeroSortValue()
	{
		// Must run before BagListSortFunc. Unworn ornaments, and those whose owner can't be found,
		// get 0, which sorts after owners with a larger sortValue.
		if (OrnamentBagInfo.heroKey == 0)
		{
			ownHeroSortValue = 0;
		}
		else
		{
			HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(OrnamentBagInfo.heroKey);

			if (heroData == null)
			{
				ownHeroSortValue = 0;
			}
			else
			{
				ownHeroSortValue = heroData.sortValue;
			}
		}
	}

	/// <summary>
	/// 强化选择材料面板排序
	/// </summary>
	/// <param name="OrnamentA"></param>
	/// <param name="OrnamentB"></param>
	/// <returns></returns>
	public static int EnhanceChooseMaterialSortFunc(OrnamentDataInfo OrnamentA, OrnamentDataInfo OrnamentB)
	{
		// Two jewels are ordered by higher grade first, then by lower ornament ID.
		if (OrnamentA.ornamentsTempVO.equipType == (int)EmOrnamentType.Jewel && OrnamentB.ornamentsTempVO.equipType == (int)EmOrnamentType.Jewel)
		{
			if (OrnamentA.ornamentsTempVO.grade != OrnamentB.ornamentsTempVO.grade)
			{
				return -1 * OrnamentA.ornamentsTempVO.grade.CompareTo(OrnamentB.ornamentsTempVO.grade);
			}
			else
			{
				return OrnamentA.ornamentsTempVO.ornamentsID.CompareTo(OrnamentB.ornamentsTempVO.ornamentsID);
			}
		}
		else if (OrnamentA.ornamentsTempVO.equipType == (int)EmOrnamentType.Jewel || OrnamentB.ornamentsTempVO.equipType == (int)EmOrnamentType.Jewel)
		{
			// When exactly one item is a jewel, the order is equipType descending. The jewel goes
			// first or last depending on whether its type value is the larger one.
			return -1 * OrnamentA.ornamentsTempVO.equipType.CompareTo(OrnamentB.ornamentsTempVO.equipType);
		}
		else
		{
			// Two non-jewels are ordered by grade descending, then provideExp descending, then ID
			// ascending. For example, equal grades with exp 300 and 200 put the 300 item first.
			if (OrnamentA.ornamentsTempVO.grade != OrnamentB.ornamentsTempVO.grade)
			{
				return -1 * OrnamentA.ornamentsTempVO.grade.CompareTo(OrnamentB.ornamentsTempVO.grade);
			}
			else if (OrnamentA.provideExp != OrnamentB.provideExp)
			{
				return -1 * OrnamentA.provideExp.CompareTo(OrnamentB.provideExp);
			}
			else
			{
				return OrnamentA.ornamentsTempVO.ornamentsID.CompareTo(OrnamentB.ornamentsTempVO.ornamentsID);
			}

		}

	}

	/// <summary>
	/// 装备背包排序方法
	/// </summary>
	/// <param name="OrnamentA"></param>
	/// <param name="OrnamentB"></param>
	/// <returns></returns>
	public static int BagListSortFunc(OrnamentDataInfo OrnamentA, OrnamentDataInfo OrnamentB)
	{
		// If either item is worn, the larger owner sortValue comes first. Equal values fall
		// through to the checks below.
		if (OrnamentA.OrnamentBagInfo.heroKey != 0 || OrnamentB.OrnamentBagInfo.heroKey != 0)
		{
			if (OrnamentA.ownHeroSortValue != OrnamentB.ownHeroSortValue)
			{
				return OrnamentB.ownHeroSortValue.CompareTo(OrnamentA.ownHeroSortValue);
			}
		}

		// Whenever the types differ, both this check and the next one order by equipType
		// ascending.
		if (OrnamentA.ornamentsTempVO.equipType != OrnamentB.ornamentsTempVO.equipType)
		{
			if (OrnamentA.ornamentsTempVO.equipType == (int)EmOrnamentType.Jewel || OrnamentB.ornamentsTempVO.equipType == (int)EmOrnamentType.Jewel)
			{
				return OrnamentA.ornamentsTempVO.equipType.CompareTo(OrnamentB.ornamentsTempVO.equipType);
			}
		}
		if (OrnamentA.ornamentsTempVO.equipType != OrnamentB.ornamentsTempVO.equipType)
		{
			return OrnamentA.ornamentsTempVO.equipType.CompareTo(OrnamentB.ornamentsTempVO.equipType);
		}
		else if (OrnamentA.ornamentsTempVO.grade != OrnamentB.ornamentsTempVO.grade)
		{
			// The remaining keys are grade, isGold, refine level and enhance level, each with the
			// higher value first, and finally ornament ID descending.
			return OrnamentB.ornamentsTempVO.grade.CompareTo(OrnamentA.ornamentsTempVO.grade);
		}
		else if (OrnamentA.ornamentsTempVO.isGold != OrnamentB.ornamentsTempVO.isGold)
		{
			return OrnamentB.ornamentsTempVO.isGold.CompareTo(OrnamentA.ornamentsTempVO.isGold);
		}
		else if (OrnamentA.OrnamentBagInfo != null && OrnamentB.OrnamentBagInfo != null && OrnamentA.OrnamentBagInfo.refinelv != OrnamentB.OrnamentBagInfo.refinelv)
		{
			return OrnamentB.OrnamentBagInfo.refinelv.CompareTo(OrnamentA.OrnamentBagInfo.refinelv);
		}
		else if (OrnamentA.OrnamentBagInfo != null && OrnamentB.OrnamentBagInfo != null && OrnamentA.OrnamentBagInfo.lv != OrnamentB.OrnamentBagInfo.lv)
		{
			return OrnamentB.OrnamentBagInfo.lv.CompareTo(OrnamentA.OrnamentBagInfo.lv);
		}
		else
		{
			return OrnamentB.ornamentsTempVO.ornamentsID.CompareTo(OrnamentA.ornamentsTempVO.ornamentsID);
		}
	}

	/// <summary>
	/// 推荐使用面板排序
	/// </summary>
	/// <param name="OrnamentA"></param>
	/// <param name="OrnamentB"></param>
	/// <returns></returns>
	public static int PickShowSortFunc(OrnamentDataInfo OrnamentA, OrnamentDataInfo OrnamentB)
	{
		// Orders by grade descending, then enhance level descending, then equipType ascending,
		// fight ascending, and finally ornament ID descending.
		if (OrnamentA.ornamentsTempVO.grade != OrnamentB.ornamentsTempVO.grade)
		{
			return -1 * OrnamentA.ornamentsTempVO.grade.CompareTo(OrnamentB.ornamentsTempVO.grade);
		}
		else if (OrnamentA.OrnamentBagInfo != null && OrnamentB.OrnamentBagInfo != null && OrnamentA.OrnamentBagInfo.lv != OrnamentB.OrnamentBagInfo.lv)
		{
			return -1 * OrnamentA.OrnamentBagInfo.lv.CompareTo(OrnamentB.OrnamentBagInfo.lv);
		}
		else if (OrnamentA.ornamentsTempVO.equipType != OrnamentB.ornamentsTempVO.equipType)
		{
			return OrnamentA.ornamentsTempVO.equipType.CompareTo(OrnamentB.ornamentsTempVO.equipType);
		}
		else if (OrnamentA.fight != OrnamentB.fight)
		{
			return OrnamentA.fight.CompareTo(OrnamentB.fight);
		}
        else
		{
			return -1 * OrnamentA.ornamentsTempVO.ornamentsID.CompareTo(OrnamentB.ornamentsTempVO.ornamentsID);
		}
    }
}
