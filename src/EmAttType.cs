/// <summary>
/// 该枚举值与数据表1_1_角色属性(Att).txt对应
/// </summary>
public enum EmAttType
{
	/// <summary>
	/// Values 1 to 12 are set one for one, so each member's value equals its number suffix.
	/// </summary>
	EquipRefineType1 = 1,
	EquipRefineType2 = 2,
	EquipRefineType3 = 3,
	EquipRefineType4 = 4,
	EquipRefineType5 = 5,
	EquipRefineType6 = 6,
	EquipRefineType7 = 7,
	EquipRefineType8 = 8,
	EquipRefineType9 = 9,
	EquipRefineType10 =10,
	EquipRefineType11 =11,
	EquipRefineType12 =12,
	/// <summary>
	/// A second block runs from 101 to 112, again with each value equal to its suffix; no member
	/// uses 13 to 100.
	/// </summary>
	EquipRefineType101 =101,
	EquipRefineType102 =102,
	EquipRefineType103 =103,
	EquipRefineType104 =104,
	EquipRefineType105 =105,
	EquipRefineType106 =106,
	EquipRefineType107 =107,
	EquipRefineType108 =108,
	EquipRefineType109 =109,
	EquipRefineType110 =110,
	EquipRefineType111 =111,
	EquipRefineType112 =112,
    /// <summary>
    /// 群BUFFid=301
    /// </summary>
    EquipRefineType301 = 301,
}
