/*
 * Holds the display data for one item and derives two flags from its type, ID and grade: whether
 * it counts as a hero fragment and whether it counts as important.
 */
using UnityEngine;

public class CommonItemInfoBundle
{
	public int itemType;

	public int itemID;

	public int iconID;

	public string nameID;

	public string myName;

	public int grade;

	public string desc;

	public long ownCount;

	public bool isGoldEdge;

	public int heroLevelIconID;

	public int textStar;

	public int campType;

	/// <summary>
	/// True for HeroDebris and HeroDebrisNotSingle. EquipmentAndDebris and ornaments count only
	/// when itemID is above 999999, so 1000000 counts and 999999 does not. Every other type gives
	/// false.
	/// </summary>
	public bool isHeroFragment
	{
		get
		{
			bool result = false;
			EItemType eItemType = (EItemType)this.itemType;
			switch (eItemType)
			{
			case EItemType.HeroDebris:
				result = true;
				break;
			default:
				if (eItemType != EItemType.HeroDebrisNotSingle)
				{
					if (eItemType == EItemType.EquipmentAndDebris)
					{
						result = (this.itemID > 999999);
					}
					else if (eItemType == EItemType.ornaments)
					{
						result = (this.itemID > 999999);
					}
				}
				else
				{
					result = true;
				}
				break;
			}
			return result;
		}
	}

	/// <summary>
	/// NormalItem needs grade 4 or more. EquipmentAndDebris, HeroDebris, ornaments and flag need
	/// grade 3 or more. Any other type is never important.
	/// </summary>
	public bool isImportant
	{
		get
		{
			EItemType eItemType = (EItemType)this.itemType;
			if (eItemType != EItemType.NormalItem)
			{
				if (eItemType != EItemType.EquipmentAndDebris)
				{
					if (eItemType != EItemType.HeroDebris)
					{
						if (eItemType != EItemType.ornaments)
						{
							if (eItemType == EItemType.flag)
							{
								return this.grade >= 3;
							}
							return false;
						}
					}
					return this.grade >= 3;
				}
				return this.grade >= 3;
			}
			return this.grade >= 4;
		}
	}
}
