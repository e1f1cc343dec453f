/// <summary>
/// Data类型
/// </summary>
public enum EmDataType
{
    /// <summary>
    /// NONE -1 marks no data kind. Every value after it is assigned by hand, running unbroken from
    /// 0 to 262, so the next new kind should take 263.
    /// </summary>
    NONE = -1,
    /// <summary>
    /// 商城所有的定制消息
    /// </summary>
    MALL_ALL_CUSTOM = 0,
    /// <summary>
    /// Entries without a doc comment still carry fixed numbers, so moving a line does not change
    /// its value.
    /// </summary>
    NEW_FUNCTION_OPEN = 1,
    /// <summary>
    /// 装备强化数据
    /// </summary>
    EQUIP_REFINE_DATA = 2,
    ORNAMENT_IN_SLOT = 3,
    /// <summary>
    /// 饰品碎片信息
    /// </summary>
    ORNAMENTCHIPS_INFO = 4,
    /// <summary>
    /// 人物信息
    /// </summary>
    PLAYERINFO = 5,
    /// <summary>
    /// 6 to 19 cover the player, heroes, bag slots, tasks and battle field data.
    /// </summary>
    PLAYER_STRENGTH_ENERY = 6,
    HERO_DATA_LIST = 7,
    HERO_DEBRIS_DATA_LIST = 8,
    HERO_GETNEWHERO_DATA = 9,
    ITEM_IN_SLOT = 10,
    FRAGMENT_IN_SLOT = 11,
    EQUIP_IN_SLOT = 12,
    BAG_COMPOSE_EQUIP = 13,
    PLAYER_ALL_TASK = 14,
    BATTLE_FIELD_LEVEL_INFO = 15,
    BATTLE_FIELD_WAR_INFO = 16,
    GET_STAR_REWARD = 17,
    POST_HERO_IN = 18,
    BATTLE_STATION_INFO = 19,
    BATTLE_STATION_GETREWARD = 20,
    RECRUIT_SHOW = 21,
    RECRUIT_HERO = 22,
    RECRUIT_SPECIALLY_HERO = 23,
    RECRUIT_SUBSTITUTION_HERO = 24,
    RECRUIT_SUBSTITUTION_CONFIRM = 25,
    SHOP_SHOW_LIST = 26,
    SHOP_BUY = 27,
    GROWTHFUND_SHOW = 28,
    GROWTHFUND_ACTIVE = 29,
    GROWTHFUND_AWARD = 30,
    /// <summary>
    /// The comments on 31 to 37 name the request message that fills each ranking kind; 36 and 37
    /// give only the message name.
    /// </summary>
    RANKING_SHOW = 31, //获取指定排行榜的排名信息（GetRankingReq）
    RANKING_SELF = 32, //获取自己相关的排行榜总排名信息
    RANKING_HERO = 33, //获取自己相关的英雄排行榜信息（GetPlayerHeroRankingReq）
    RANKING_EQUIPMENT = 34,//获取自己装备排行榜信息(GetPlayerEquipmentRankingReq)
    RANKING_ORNAMNET = 35, //获取自己饰品排行榜 (GetPlayerOrnamentsRankingReq)
    RANKING_ELITECOPY = 36, //GetEliteCopyReq
    RANKING_ELITECOPYSELF = 37, //GteEliteCopySelfRankingReq
    PVP_SHOW_ROLE_HERO = 38,
    ARENA_DATA = 39,
    GET_MAIL_LIST = 40,
    UPDATE_MAIL_LIST = 41,
    CHECK_MAIL = 42,
    CHECK_ANNEX = 43,
    /// <summary>
    /// 请求每日副本挑战次数
    /// </summary>
    DAILY_INSTANCE_CHALLEGE_TIME = 44,
    /// <summary>
    /// Daily instance kinds 44 to 49 are grouped together; only 44 has a description.
    /// </summary>
    DAILY_INSTANCE_CHALLEGE = 45,
    DAILY_INSTANCE_CHALLEGE_END = 46,
    DAILY_INSTANCE_HERO_IN = 47,
    DAILY_INSTANCE_SHOW_HERO = 48,
    DAILY_INSTANCE_IS_PASSED_PVP = 49,
    /// <summary>
    /// 聚义堂显示
    /// </summary>
    TREASURE_INFO = 50,
    /// <summary>
    /// TREASURE_UPDATESLIDER at 51 follows TREASURE_INFO at 50.
    /// </summary>
    TREASURE_UPDATESLIDER = 51,
    CLIMB_RANK_SHOW = 52,
    MYSTERY_SHOP_SHOW = 53,
    MYSTERY_SHOP_LIST = 54,
    MYSTERY_SHOP_BUY = 55,
    WORLDBOSS_INFO = 56,
    WORLDBOSS_PRE_INFO = 57,
    WORLDBOSS_ROLERANKINFO = 58,
    WORLDBOSS_CLUBRANK_INFO = 59,
    HITPLANNNER_INFO = 60,
    HITPLANNNER_BUYINFO = 61,
    PRICE_SHOP_SHOW = 62,
    PRICE_SHOP_BUY = 63,
    /// <summary>
    /// REBRON 64 and SPLIT 65 come before their SHOW variants at 66 and 67.
    /// </summary>
    RETRIEVE_REBRON = 64,
    RETRIEVE_SPLIT = 65,
    RETRIEVE_SHOW_REBRON = 66,
    RETRIEVE_SHOW_SPLIT = 67,
    /// <summary>
    /// Flag and pet data run 68 to 75.
    /// </summary>
    FLAG_OPEN_PET = 68,
    FLAG_SELECT_PET = 69,
    FLAG_INSTALL_FLAG = 70,
    FLAG_GET_PATLIST = 71,
    FLAG_INSTALL_FLAGLIST = 72,
    FLAG_GET_FLAGLIST = 73,
    FLAG_UPDATE_FLAGLIST = 74,
    FLAG_COMPOSE_FLAG = 75,
    FIRST_RECHARGE_DATA = 76,
    FIRST_RECHARGE_DOUBLE_DATA = 77,
    MONTH_CARD_DATA = 78,
    /// <summary>
    /// The daily task kinds 79 to 83 use mixed-case names and still take explicit values.
    /// </summary>
    DailyTaskList = 79,
    DailyTaskUpdate = 80,
    DailyTaskIntegral = 81,
    DailyTaskReward = 82,
    DailyTaskIntegrationReward = 83,
    STRENGTH_RAISE_FEEDBACK = 84,
    STRENGTH_RAISE_COUNTDOWN = 85,
    OperationActivityShowList = 86,
    OperationActivityShowItemDetail = 87,
    OperationActivityReward = 88,
    StaticDataOperationActivityShowItemDetail = 89,
    LimitRecruitShowDetail = 90,
    LimitRecruitUpdateRank = 91,
    LimitRecruitGetScore = 92,
    // 帮派
    CLUB_LIST = 93,
    /// <summary>
    /// Club kinds start at CLUB_LIST 93, under the group comment, and continue to CLUB_SHOW_RANK
    /// 104.
    /// </summary>
    CLUB_PUBLIC_INFO = 94,
    CLUB_PERSONAL_INFO = 95,
    CLUB_NOTICE_INFO = 96,
    CLUB_LOG_INFO = 97,
    CLUB_CONTRIBUTION_STATE = 98,
    CLUB_SCORE_REWARD = 99,
    CLUB_CONTRIBUTION = 100,
    CLUB_RECEIVE_LIMIT_SHOP = 101,
    CLUB_UPDATE_LIMIT_SHOP = 102,
    CLUB_BUY_LIMIT_SHOP = 103,
    CLUB_SHOW_RANK = 104,
    /// <summary>
    /// Army boss data spans 105 to 113.
    /// </summary>
    ARMY_BOSS_INFOLIST = 105,
    ARMY_BOSS_HURTRANKLIST = 106,
    ARMY_BOSS_BUYCOUNT = 107,
    ARMY_BOSS_WAREHOUSE = 108,
    ARMY_BOSS_FENFAITEM = 109,
    ARMY_BOSS_REWARDLIST = 110,
    ARMY_BOSS_GETREWARD = 111,
    ARMY_BOSS_GETBattleREWARD = 112,
    ARMY_BOSS_RANKING = 113,
    CLUB_REDPACKET_SEND_TIMES = 114,
    CLUB_REDPACKET_PICK_TIMES = 115,
    CLUB_ROLE_REDPACKET_INFO = 116,
    CLUB_MY_REDPACKET_INFO = 117,
    CLUB_CLUB_REDPACKET_INFO = 118,
    /// <summary>
    /// Club battle kinds 119 to 130 are consecutive.
    /// </summary>
    CLUB_BATTLE_ENTER = 119,
    CLUB_BATTLE_PVP_RANK = 120,
    CLUB_BATTLE_MY_INSPIRE = 121,
    CLUB_BATTLE_BUY_CHALLENGE = 122,
    CLUB_BATTLE_SEL_LEVEL = 123,
    CLUB_BATTLE_ALL_INSPIRE = 124,
    CLUB_BATTLE_MY_HERO = 125,
    CLUB_BATTLE_HERO_UPDATE = 126,
    CLUB_BATTLE_CLUB_RANK = 127,
    CLUB_BATTLE_HERO_IN = 128,
    CLUB_BATTLE_CHALLENGE = 129,
    CLUB_BATTLE_STATUS = 130,
    CLUB_DONATION_MAINDATA = 131,
    CLUB_DONATION_DEBRISDATA = 132,
    /// <summary>
    /// From 133 on, names mix upper and mixed case; only the number matters.
    /// </summary>
    INFINITE_TOWER_INFO = 133,
    UseHornSendResult = 134,
    UseHornContent = 135,
    worldRedPacketRequestTime = 136,
    BeastData = 137,
    BeasSoulData = 138,
    InviteActiveMainInfo = 139,
    InviteRewardidInfo = 140,
    InviteActiveCountInfo = 141,
    ShareList = 142,
    UpdateShare = 143,
    ShareReturn = 144,
    GiveShareReward = 145,
    ShakeData = 146,
    ShakeBestPlayer = 147,
    /// <summary>
    /// 主公宝藏排名
    /// </summary>
    WarHighestRankInfo = 148,
    /// <summary>
    /// 主公宝藏我的排行
    /// </summary>
    WarHighestMyRank = 149,
    /// <summary>
    /// 主公宝藏我的分数
    /// </summary>
    WarHighestMyScore = 150,
    /// <summary>
    /// The wave and level lists 151 and 152 close the WarHighest block, which starts at 148.
    /// </summary>
    WarHighestLevelDataList = 151,
    WarHighestWaveDataList =152,
    /// <summary>
    /// 天下第一宝藏报名状态
    /// </summary>
    Competition_SignState = 153,
    /// <summary>
    /// 武道会总状态
    /// </summary>
    Competition_Status = 154,
    /// <summary>
    /// 武道会轮次
    /// </summary>
    Competition_Round = 155,
    /// <summary>
    /// 昨日武道会前三名
    /// </summary>
    Competition_YesterdayTop3 = 156,
    /// <summary>
    /// 今日武道会晋级列表
    /// </summary>
    Competition_TodayKnockout = 157,
    /// <summary>
    /// 往日武道会晋级情况
    /// </summary>
    Competition_HistoryKnockout = 158,
    /// <summary>
    /// 之前所有的武道会记录
    /// </summary>
    Competition_MyHistory = 159,
    /// <summary>
    /// 战斗数据
    /// </summary>
    Competition_MyBattleData = 160,
    /// <summary>
    /// 海选赛结果(R32:32强晋级)
    /// </summary>
    Competition_AuditionInfo = 161,
    /// <summary>
    /// 竞猜者
    /// </summary>
    Competition_BetRoleInfo = 162,
    /// <summary>
    /// 竞猜状态
    /// </summary>
    Competition_BetStatus = 163,
    /// <summary>
    /// 天界会报名条件
    /// </summary>
    Competition_MeetCondition = 164,
    /// <summary>
    /// 天界会竞猜加成Buff
    /// </summary>
    Competition_Buff = 165,
    /// <summary>
    /// 后宫界面所需的所有数据
    /// </summary>
    Show_Harem_Info = 166,
    /// <summary>
    /// 后宫中单个美女互动
    /// </summary>
    Harem_Interact = 167,
    /// <summary>
    /// 后宫领取单个美女BUFFER
    /// </summary>
    Harem_Award = 168,
    /// <summary>
    /// 获得武将图鉴
    /// </summary>
    Get_AdvFigure = 169,
	/// <summary>
	/// 显示星级礼包
	/// </summary>
	GET_STARGIFTBAG_DATA_Msg = 170,
	/// <summary>
	/// 领取星级礼包
	/// </summary>
	GET_STARGIFTBAG = 171,
	/// <summary>
	/// 172 has no description, and 173 to 181 cover sign-in and mine data.
	/// </summary>
	GET_RECHARGE_GIFT_DATA_Msg = 172,
    SignInData = 173,//签到数据
    GetOnePageMineData = 174, //获取一页矿数据
    GetOneMine_Data = 175,    //只获取一个矿信息
    Mine_KickPlayer = 176,    //挤
    OccupyMineSuccess = 177,  //占领矿成功返回
    HelpMineSuccess = 178, //帮助占矿成功
    GiveUpMine = 179, //放弃
    HelperGiveUpMine = 180, //撤离
    GrabMineSettime = 181, //抢矿时间改变

    /// <summary>
    /// 182 is a mail where self attacked another (the counter-attack case); 183 is a mail where
    /// another attacked self.
    /// </summary>
    GrabMyMail = 182,//邮件信息（自己抢别人-反击）
    GrabOtherMail = 183,//邮件信息（别人抢自己）


    /// <summary>
    /// 184 to 193 cover best-sell, exchange, turntable and gold-egg activities.
    /// </summary>
    BESTSELLINFO = 184,
    BESTSELLREWARD = 185,
    OperationActivityExchangeData = 186,
    OperationActivityExchangeRequest = 187,
    OperationActivityExchangeEquipData = 188,
    TURNTABLE_SHOW = 189,//大转盘活动数据下发
    TURNTABLE_PLAY = 190,//大转盘活动数据返回
    GoldEgg_SHOW = 191,//砸金蛋下发
    GoldenEgg_Broken = 192,//砸金蛋结果
    GoldEgg_Refresh = 193, //砸金蛋刷新
    
    //限时招武将的活动
    OperationActivity_NEWLIMITRECRUIT = 194,
    /// <summary>
    /// 军团战主城排行榜
    /// </summary>
    ClubWarRank = 195,
    /// <summary>
    /// 军团战明星成员
    /// </summary>
    ClubStarMembers = 196,
    /// <summary>
    /// 军团战主城界面
    /// </summary>
    CLUB_WAR_MAIN_DATA = 197,
    /// <summary>
    /// 军团战成员列表
    /// </summary>
    CLUB_WAR_MEMBER_LIST = 198,
    /// <summary>
    /// 军团战城池信息
    /// </summary>
    CLUB_WAR_CITY_INFO = 199,
    /// <summary>
    /// Stage gift data is split in two: 200 sends it back and 201 pushes it down.
    /// </summary>
    OperationStageGift = 200,//阶段礼包
    OperationShowStageGift = 201,//阶段礼包下发
    OperationHappyGoDetail = 202, // 嗨GO活动详细信息下发
    /// <summary>
    /// 神器数据
    /// </summary>
    ArtifactData = 203,
    /// <summary>
    /// 神器分解
    /// </summary>
    ArtifactSplit = 204,
    /// <summary>
    /// 神器分解界面
    /// </summary>
    ArtifactSplitShowItem = 205,
    /// <summary>
    /// 神器继承
    /// </summary>
    ArtifactInherit = 206,
    /// <summary>
    /// ArtifactInheritTip at 207 has no description; the inherit preview sits at 209.
    /// </summary>
    ArtifactInheritTip = 207,
    /// <summary>
    /// 神器强化
    /// </summary>
    ArtifactStrengthen = 208,
    /// <summary>
    /// blueVipChange 210 separates the artifact block from the ladder match block, which starts at
    /// 211.
    /// </summary>
    ArtifactInheritPrew =209,
    blueVipChange = 210,
    /// <summary>
    /// 竞技场信息
    /// </summary>
    LadderMatchInfo = 211,
    /// <summary>
    /// 竞技场刷新信息
    /// </summary>
    LadderMatchRefreshInfo = 212,
    /// <summary>
    /// 竞技场排名信息
    /// </summary>
    LadderMatchRank = 213,
    /// <summary>
    /// 竞技场上一轮历史战报
    /// </summary>
    LadderMatchLastWeekInfo = 214,
    /// <summary>
    /// 竞技场展示奖品信息
    /// </summary>
    LadderMatchShowAward = 215,
    /// <summary>
    /// 竞技场领奖
    /// </summary>
    LadderMatchGetAward = 216,
    /// <summary>
    /// MoneyTree 217 to 219 and ChaosBelle 220 and 221 have no descriptions.
    /// </summary>
    MoneyTreeInfo = 217,
    MoneyTreeChallenge = 218,
    MoneyTreeShowAward = 219,
    ChaosBelleInfo = 220,
    ChaosBelleReceive = 221,
    /// <summary>
    /// FB游戏好友
    /// </summary>
    FBInvitation_GameFriendList = 222,
    /// <summary>
    /// FB可索取体力数
    /// </summary>
    FBInvitation_CanGetPhysicFriendList = 223,

    /// <summary>
    /// 送出Charge_Day排行榜
    /// </summary>
    GoldListRanking_Charge_Day =224,
    /// <summary>
    /// 送出Consume_Day排行榜
    /// </summary>
    GoldListRanking_Consume_Day = 225,
    /// <summary>
    /// 送出Charge_FinalImperial排行榜
    /// </summary>
    GoldListRanking_Charge_FinalImperial = 226,
    /// <summary>
    /// 送出Charge_Metropolitan排行榜
    /// </summary>
    GoldListRanking_Charge_Metropolitan = 227,
    /// <summary>
    /// 送出Charge_Provincial排行榜
    /// </summary>
    GoldListRanking_Charge_Provincial = 228,
    /// <summary>
    /// 送出Consume_FinalImperial排行榜
    /// </summary>
    GoldListRanking_Consume_FinalImperial = 229,
    /// <summary>
    /// 送出Consume_Metropolitan排行榜
    /// </summary>
    GoldListRanking_Consume_Metropolitan = 230,
    /// <summary>
    /// 送出Consume_Provincia排行榜
    /// </summary>
    GoldListRanking_Consume_Provincial = 231,
    /// <summary>
    /// 领取黄金榜奖励
    /// </summary>
    GoldListRanking_Award = 232,
    /// <summary>
    /// 开启或关闭黄金榜的某个榜（LvPrepeopel也算在这里）
    /// </summary>
    GoldListRanking_Open_Data = 233,
    /// <summary>
    /// 武将帮送礼数据下发
    /// </summary>
    HeroGiftInfo = 234,
    /// <summary>
    /// 领取武将帮奖励返回
    /// </summary>
    HeroGiftAwardInfo = 235,
    /// <summary>
    /// 豪礼大放送
    /// </summary>
    HugeAwardArrive_ShowInfo = 236,
    /// <summary>
    /// 用货币购买礼包
    /// </summary>
    HugeAwardArrive_Buy = 237,

    /// <summary>
    /// 组队战斗队伍信息
    /// </summary>
    TeamFightingShowTeamData = 238,

    /// <summary>
    /// 匹配队伍的预加载数据
    /// </summary>
    TeamFightingMatchLoading= 239,

    /// <summary>
    /// 军团职位奖励查看
    /// </summary>
    ClubShowJobAward= 240,
    /// <summary>
    /// 领取军团职位奖励
    /// </summary>
    ClubGetJobAward=241,
    /// <summary>
    /// 幻境开始
    /// </summary>
    MysteryLandData=242,
    /// <summary>
    /// 操作反馈进度加一
    /// </summary>
    FeedbackPlay=243,
    /// <summary>
    /// 已有皮肤信息
    /// </summary>
    HeroSkinShow = 244,
    /// <summary>
    /// 挂机槽位数据
    /// </summary>
    HeroSlotState = 245,
    /// <summary>
    /// 挂机波次数据
    /// </summary>
    HangUpWaveUpdate = 246,
    /// <summary>
    /// 挂机刷新
    /// </summary>
    HangUpRefresh = 247,
    /// <summary>
    /// 挂机收取
    /// </summary>
    HangIdleReward = 248,
    /// <summary>
    /// 249 to 251 hold compound and advance preview data.
    /// </summary>
    EquipCompoundData = 249,
    HeroAdvancePreviewData  = 250,

    //装备合成，英雄合成
    HeroCompoundData = 251,
    /// <summary>
    /// Gold metallurgy uses 252 to show and 253 to receive.
    /// </summary>
    Show_GoldmetallurgyData = 252,
    Receive_GoldmetallurgyData = 253,

    //精英副本
    //精英副本
    ELISITCOPY_INFODATA = 254,
    /// <summary>
    /// 查看过关记录
    /// </summary>
    ELISITCOPY_CHECKPOINT = 255,
    /// <summary>
    /// Elite copy kinds run 254 to 259.
    /// </summary>
    ELISITCOPY_OPEN = 256,
    ELISITCOPY_OPENBOX = 257,
    ELISITCOPY_INTO = 258,
    /// <summary>
    /// 完成精英副本
    /// </summary>
    ELISITCOPY_FINISH =259,
    OPERATIONACTIVITYSTATICLIST = 260,
    OnlineRewardData = 261,
    /// <summary>
    /// HeroLvUpInBattle is the last and highest value, 262.
    /// </summary>
    HeroLvUpInBattle = 262
}
