/// <summary>
/// Values are implicit from None 0 up to WuExploit 33. Artifact then jumps to 35, so 34 is unused.
/// </summary>
public enum EItemType
{
    None = 0,   //没有
    /// <summary>
    /// 银币
    /// </summary>
    Silver, 
    /// <summary>
    /// 金币
    /// </summary>
    Diamond, 
    /// <summary>
    /// 武将经验
    /// </summary>
    HeroExp,
    /// <summary>
    /// 角色经验
    /// </summary>
    PlayerExp,
    /// <summary>
    /// 血量
    /// </summary>
    Strength,
    /// <summary>
    /// 体力
    /// </summary>
    Energy ,
    /// <summary>
    /// 功勋
    /// </summary>
    Honor ,
    /// <summary>
    /// 普通物品
    /// </summary>
    NormalItem,
    /// <summary>
    /// 装备/装备碎片物品
    /// </summary>
    EquipmentAndDebris, 
    /// <summary>
    /// 英雄碎片
    /// </summary>
    HeroDebris,
    /// <summary>
    /// 英雄
    /// </summary>
    Hero,
    /// <summary>
    /// 礼包物品
    /// </summary>
    GoodieBag,
    /// <summary>
    /// 加经验物品
    /// </summary>
    ExpItem,
    /// <summary>
    /// 饰品
    /// </summary>
    ornaments,
    /// <summary>
    /// 武魂:做为特殊技能碎片
    /// </summary>
    herosoul,
    /// <summary>
    /// VIP等级物品道具类型
    /// </summary>
    vipnumber,
    /// <summary>
    /// 战旗:做为特殊技能碎片
    /// </summary>
    flag,
    /// <summary>
    /// 活动条件
    /// </summary>
    ActivityCondition,
    /// <summary>
    /// 精魄
    /// </summary>
    Essence,
    /// <summary>
    /// 帮贡
    /// </summary>
    ClubContribute,
    /// <summary>
    /// 功勋值
    /// </summary>
    OwnFeats,
    /// <summary>
    /// 帮派经验
    /// </summary>
    ClubExp,
    /// <summary>
    /// 摇骰子货币
    /// </summary>
    ShakeDice,
    /// <summary>
    /// 主公宝藏积分
    /// </summary>
    WarHighestJiFen,
    /// <summary>
    /// 天下第一武道会积分
    /// </summary>
    CompetitionJiFen,
    /// <summary>
    /// 功勋
    /// </summary>
    MiddleHonor,
    /// <summary>
    /// AdvanceHonor has no doc comment and takes 27, right after MiddleHonor 26.
    /// </summary>
    AdvanceHonor,
    /// <summary>
    /// 武将礼包
    /// </summary>
    HeroGiftBag,
    /// <summary>
    /// 连抽分数
    /// </summary>
    RouletteScore,
    /// <summary>
    /// 副本材料
    /// </summary>
    InstanceMaterial,
    /// <summary>
    /// 矿石
    /// </summary>
    Mineral,
    /// <summary>
    /// 合成素材
    /// </summary>
    SyntheseItem,
	/// <summary>
	///武勋
	/// </summary>
	WuExploit,
    /// <summary>
    /// Artifact is set to 35 by hand, so 34 is skipped. LadderMatchMedal 36, LadderMatchScore 37
    /// and MysteryLandStrength 38 follow from it.
    /// </summary>
    Artifact = 35,
    /// <summary>
    /// 竞技场奖牌
    /// </summary>
    LadderMatchMedal,
    /// <summary>
    /// 竞技场积分
    /// </summary>
    LadderMatchScore,
    /// <summary>
    /// 幻境气力
    /// </summary>
    MysteryLandStrength,
    /// <summary>
    /// The explicit 39 equals what counting would give after 38. It pins the value, so inserting an
    /// entry above here would produce a duplicate 39 rather than shift Skin.
    /// </summary>
    Skin = 39,
    /// <summary>
    /// 英雄灵魂精华
    /// </summary>
    HeroDebrisNotSingle,
    /// <summary>
    /// 突破材料
    /// </summary>
    HeroAdvanceItem,
    /// <summary>
    /// 自定义积分奖励: a battle result holding only this reward shows its count as points
    /// </summary>
    NewCustomAward,
}
