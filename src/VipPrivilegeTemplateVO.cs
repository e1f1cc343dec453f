/// <summary>
/// VIP perks per level: extra buy and reset counts, crit rates, sweep options, extras for shop,
/// black market and boss, and feature switches. vipPrivilegeTypeID and dailyInstanceVip are
/// strings, and every other field is int.
/// </summary>
[System.Serializable]
public class VipPrivilegeTemplateVO {
	/** 编号 */
	public int ID;
	/** 需要VIP等级 */
	public int vipLv;
	/** 额外购买体力次数 */
	public int buyPhysical;
	/** 额外重置挑战次数 */
	public int replicaReset;
	/** 额外重置挑战次数 */
	public int replicaReset2;
	/** 额外重置挑战次数 */
	public int replicaReset3;
	/** 强化暴击几率 */
	public int strengthen;
	/** 强化暴击倍数 */
	public int strengthenCrit;
	/** 连击暴击几率 */
	public int repeatedlyCrit;
	/** 5倍扫荡 */
	public int loots5;
	/** 额外重置日常副本 */
	public int dailyInstance;
	/** 额外购买日常副本 */
	public int buyDailyInstance;
	/** 额外购买神秘商店次数 */
	public int mysticalShop;
	/** 额外免费次数 */
	public int mysticalShopFree;
	/** 是否开放黑市*/
	public int blackMarketOpen;
	/** 额外购买黑市次数 */
	public int blackMarket;
	/** 额外免费次数 */
	public int blackMarketFree;
	/** 5倍扫荡 */
	public int times5;
	/** 10倍扫荡 */
	public int times10;
	/** 特权服务获得优惠券 */
	public int impress;
	/** 每日赠送礼包 */
	public int vipGift;
	/** VIP特权礼包 */
	public int vipDailyGift;
	/** 玩家vip 可观看等级 */
	public string vipPrivilegeTypeID;
	/** vip 关卡5星跳转特权 */
	public int vip5Sao;
	/** vipBOSS额外购买 */
	public int bossBuyCount;
	/** vip 协会鼓舞上限 */
	public int clubInspire;
	/**  VIP财神的馈赠*/
	public int mammon;
	//vip图表_vip名片图表
	public int vipIcon;
	/**  vipPvp跳过战斗 */
	public int pvpSkip;
	// 无尽的额外练习次数
	public int endlessCount;
	//困难重置次数
	public int hardReset1;
	//困难重置次数
	public int hardReset2;
	/** 装备繁化开启 */
	public int synthesisAllOpen;
	/** 自动挖矿开启 */
	public int automaticSnatch;
	/** 额外召唤次数 */
	public int pubRecruitItem;
	/** 额外召唤次 */
	public int pubRecruitDiamond;
	/** 金币押注开启 */
	public int goldBetting;
	/** 英雄预览开启 */
	public int previewLimit;
	/** 藏宝图剩余次数 */
	public int treasureTimes;
	/** 好友互动额外次数*/
	public int talkBuyNum;
	/** vip终极挑战重置 */
	public string dailyInstanceVip;
	/** 神器强化开启 */
	public int artifactEnhance1;
	/** vip神器强化 */
	public int artifactEnhance2;
	/** vip终极挑战重置次数 */
	public int artifactEnhance3;
	//vip等级达到获得竞技场重置次数
	public int ladderResetNub;
}
