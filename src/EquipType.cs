/// <summary>
/// Grades are numbered 1 to 6 and rise with quality, from common to immortal going by the doc
/// comments, so numeric comparisons follow rarity.
/// </summary>
public enum EmEquipGrade
{
	/// <summary>
	/// 普通
	/// </summary>
	lv = 1,
	/// <summary>
	/// 精良
	/// </summary>
	lan = 2,
	/// <summary>
	/// 史诗
	/// </summary>
	zi = 3,
	/// <summary>
	/// 传奇
	/// </summary>
	hong = 4,
	/// <summary>
	/// 神话
	/// </summary>
	jin = 5,
	/// <summary>
	/// 不朽
	/// </summary>
	cheng = 6,
}

/// <summary>
/// Slots 1 to 8 are fixed. 0 is unnamed, so a default value matches no slot.
/// </summary>
public enum EmEquipPosition
{
	/// <summary>
	/// 兵器
	/// </summary>
	WUQI = 1,
	/// <summary>
	/// 战盔
	/// </summary>
	TOUKUI = 2,
	/// <summary>
	/// 战甲
	/// </summary>
	KAIJIA = 3,
	/// <summary>
	/// 战靴
	/// </summary>
	XIEZI = 4,
	/// <summary>
	/// 法宝
	/// </summary>
	FABAO = 5,
	/// <summary>
	/// 护符
	/// </summary>
	HUFU = 6,
	/// <summary>
	/// 经验
	/// </summary>
	JINGYANSHIPING = 7,
	/// <summary>
	/// 神器
	/// </summary>
	SHENQI = 8,
}
