/// <summary>
/// Each entry has a fixed number, so the listing order does not match the value order and has gaps.
/// For example, PvpLowRanking 12 to 14 sits below ClubRanking 99.
/// </summary>
public enum ERankingType
{
    None = 0,
	/// <summary>
	/// Values 1, 3 to 5, 8 to 10 and 34 to 98 are not used by any entry here.
	/// </summary>
	LevelRanking = 2,   //主公等级排行
	TowerRanking = 6,   //擂台排行
	WorldBossRanking = 7,   //世界boss排行
	TowerStarRanking = 11,    //试炼塔排行
	CompetitionRanking = 15,    //武道会排行
	ArmyBossRanking = 16,   //军团boss排行
	/// <summary>
	/// ClubRanking 99 and FbRanking 102 lie well above the 2 to 33 band; 100 and 101 are free.
	/// </summary>
	ClubRanking = 99,   //军团人数排行

	/// <summary>
	/// 声望低级英雄排行榜
	/// </summary>
	PvpLowRanking = 12,
	/// <summary>
	/// 声望中级英雄排行榜
	/// </summary>
	PvpMiddleRanking = 13,
	/// <summary>
	/// 声望高级英雄排行榜
	/// </summary>
	PvpAdvanceRanking = 14,
	/// <summary>
	/// 星级低级英雄排行榜
	/// </summary>
	PveStarsLowRanking = 17,
	/// <summary>
	/// 星级中级英雄排行榜
	/// </summary>
	PveStarsMiddleRanking = 18,
	/// <summary>
	/// 星级高级英雄排行榜
	/// </summary>
	PveStarsAdvanceRanking = 19,
	/// <summary>
	/// 战力低级英雄排行榜
	/// </summary>
	FightPowerLowRanking = 20,
	/// <summary>
	/// 战力中级英雄排行榜
	/// </summary>
	FightPowerMiddleRanking = 21,
	/// <summary>
	/// 战力高级英雄排行榜
	/// </summary>
	FightPowerAdvanceRanking = 22,
	/// <summary>
	/// 等级低级英雄排行榜
	/// </summary>
	HeroFightLowRanking = 23,
	/// <summary>
	/// 等级中级英雄排行榜
	/// </summary>
	HeroFightMiddleRanking = 24,
	/// <summary>
	/// 等级高级英雄排行榜
	/// </summary>
	HeroFightAdvanceRanking = 25,
	/// <summary>
	/// 装备低级排行榜
	/// </summary>
	EquipLowRanking = 26,
	/// <summary>
	/// 装备中级排行榜
	/// </summary>
	EquipMiddleRanking = 27,
	/// <summary>
	/// 装备高级排行榜
	/// </summary>
	EquipAdvanceRanking = 28,
	/// <summary>
	/// 饰品低级排行榜
	/// </summary>
	OrnamentLowRanking = 29,
	/// <summary>
	/// 饰品中级排行榜
	/// </summary>
	OrnamentMiddleRanking = 30,
	/// <summary>
	/// 饰品高级排行榜
	/// </summary>
	OrnamentAdvanceRanking = 31,
	/// <summary>
	/// 玩家战力排行
	/// </summary>
	PowerRanking = 32,
	/// <summary>
	/// 玩家精英关卡排行
	/// </summary>
	EliteCopyRanking = 33,
	/// <summary>
	/// FbRanking has no doc comment; it is the highest value at 102.
	/// </summary>
	FbRanking = 102,
}
