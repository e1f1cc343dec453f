/*
 * Defines the numeric message IDs that the client and the server exchange, grouped into commented
 * blocks by game feature. A request sent by the client is named with CG and the server's answer or
 * push with GC. In most blocks a request's value is followed directly by its answer's value, as
 * with CG_Show_ActivityDetail 10001 and GC_Show_ActivityDetail 10002. Some blocks break that
 * pattern, and some GC values have no CG partner at all. Code that builds or dispatches messages
 * refers to these names, so each number has to match the one the server uses for the same message.
 */
using UnityEngine;

/// <summary>
/// Every member is a public const short, so code reads NetMessageType.CG_Draw_Cdk directly as 10500
/// with no instance. A const value is copied into calling code when that code is compiled, so
/// anything built against an old value keeps the old number until it is rebuilt. A short holds at
/// most 32767; the highest value here is 30013, and a new ID above 32767 would not compile as a
/// short.
/// </summary>
public class NetMessageType   {
	/// <summary>
	/// CG_Show_ActivityDetail (10001) is answered in number order by GC_Show_ActivityDetail
	/// (10002). GC_Show_Activity takes 10000, the lowest value in the class, and has no CG constant
	/// with the same suffix.
	/// </summary>
	public const short CG_Show_ActivityDetail = 10001;
	public const short CG_Show_LimitRecruitDetail = 10007;
	/// <summary>
	/// The newer limited-recruit detail request, 10032, pairs with GC_Show_NewLimitRecruitDetail
	/// 10033. It sits well away from the older 10007/10008 pair, so the two versions have separate
	/// IDs.
	/// </summary>
	public const short CG_Show_NewLimitRecruitDetail = 10032;
	public const short CG_Get_ActivityReward = 10005; 	//请求活动奖励
	/// <summary>
	/// No GC constant in this class carries the Activity_Pvp suffix; 10012 and 10013 belong to the
	/// exchange pair.
	/// </summary>
	public const short CG_Activity_Pvp = 10011;    
    /// <summary>
    /// These upper-case names must be written with exactly this casing, because C# identifiers are
    /// case-sensitive. The three requests 10016, 10018 and 10020 each pair with the GC constant one
    /// above them: 10017, 10019 and 10021.
    /// </summary>
    public const short CG_GET_STARGIFTBAG_DATA = 10016; 
    public const short CG_GET_STARGIFTBAG = 10018;
    public const short CG_GET_RECHARGE_GIFT_DATA = 10020; 
    /// <summary>
    /// The exchange pair is declared after 10016 but numbered 10012/10013 and 10014/10015.
    /// Declaration order plays no part in a const's value, so the order of these lines can be
    /// rearranged freely.
    /// </summary>
    public const short CG_Exchange_Data = 10012; 
    public const short CG_Request_Exchange = 10014; 
    /// <summary>
    /// Activity box requests 10022 and 10024 pair with GC 10023 and 10025. The three egg requests
    /// that follow, 10026, 10028 and 10030, likewise pair with 10027, 10029 and 10031.
    /// </summary>
    public const short CG_Show_Activity_Box = 10022;
    public const short CG_Get_Activity_Box = 10024;
    public const short CG_Show_Egg_Data = 10026;
    public const short CG_Refresh_Egg_Data = 10028;
    public const short CG_Egg_Frenzy = 10030;
	/// <summary>
	/// CG_Show_SeckillGift (10035) pairs with GC_Show_SeckillGift (10036).
	/// GC_Show_SeckillGift_Detail (10034) is a GC value just below them with no CG of its own.
	/// </summary>
	public const short CG_Show_SeckillGift = 10035;
    /// <summary>
    /// Both HappyGo requests are odd, 10038 and 10040, with answers at 10039 and 10041. The
    /// activity detail push GC_Show_HappyGo_ActivityDetail takes 10037 and has no CG partner.
    /// </summary>
    public const short CG_HappyGo_Finger_Guessing = 10038;
    public const short CG_HappyGo_Dice = 10040;
	/// <summary>
	/// From here to 10053 the requests are odd numbers, each answered one higher: hero gift
	/// 10045/10046 and 10047/10048, equip exchange 10049/10050, favorable 10051/10052 and
	/// 10053/10054.
	/// </summary>
	public const short CG_Show_Hero_Gift_Data = 10045;
    public const short CG_Get_Hero_Gift_Award = 10047;
    public const short CG_Do_Equip_Exchage = 10049;
    public const short CG_Show_Favorable_Data = 10051;
	public const short CG_Buy_Favorable_Item = 10053;
	/// <summary>
	/// The treasure block is seven request/answer pairs in a row, from CG_Show_Treasure_Data 10055
	/// through CG_Buy_Treasure 10067. Each GC value is the CG value plus one, ending at
	/// GC_Buy_Treasure 10068.
	/// </summary>
	public const short CG_Show_Treasure_Data = 10055;
	public const short CG_Select_Hero = 10057;
	public const short CG_Play_Dice = 10059;
	public const short CG_Play_Blocking = 10061;
	public const short CG_Select_Incident = 10063;
	public const short CG_Reset_Treasure = 10065;
	public const short CG_Buy_Treasure = 10067;
    /// <summary>
    /// Comeback (10069/10070) and the two feedback pairs (10071/10072, 10073/10074) continue the
    /// odd-request, even-answer run.
    /// </summary>
    public const short CG_Comeback_Role = 10069;
    public const short CG_Show_FeedBack_Data = 10071;
    public const short CG_Get_FeedBack_Award = 10073;
    /// <summary>
    /// The year world boss uses IDs from two ranges. Show is 20116/20117, just above the club
    /// donate IDs, while fight (10313/10314) and buy (10315/10316) continue directly after the BOSS
    /// block's 10312.
    /// </summary>
    public const short CG_Show_Year_World_Boss_Data = 20116;
    public const short CG_Fight_Year_World_Boss = 10313;
    public const short CG_Buy_Fight_Boss =10315;


    /// <summary>
    /// This GC list repeats the suffixes of the CG list above, so a reply can usually be found by
    /// swapping the prefix and adding one to the request's value.
    /// </summary>
    public const short GC_Show_Activity = 10000; 			// 请求显示活动
	public const short GC_Show_ActivityDetail = 10002; 		// 显示活动详细信息
	public const short GC_Show_ExchangeDetail = 10003; 		// 兑换活动
	public const short GC_Show_GodGamblingDetail = 10004; 	// 神之赌注活动
    /// <summary>
    /// GC_Show_DoubleWarDetail (10075) has no CG partner. The resident IDs run 10076 to 10080, and
    /// their requests are declared further down among the GC lines.
    /// </summary>
    public const short GC_Show_DoubleWarDetail = 10075; 	//GC双倍战役
    public const short GC_Resident_Activity = 10076; 	// 全部驻留活动开始与结束通知
    public const short GC_Resident_GiftBuy = 10078; 	// GC获取驻留礼包信息
    public const short GC_Resident_Info = 10080; 	// GC获取驻留活动信息
	/// <summary>
	/// The limited-recruit detail answer is 10008, one above CG_Show_LimitRecruitDetail 10007. The
	/// rank update (10009) and score update (10010) are GC values with no CG partner.
	/// </summary>
	public const short GC_Show_LimitRecruitDetail = 10008;	// 显示限时神将详情
	public const short GC_Update_LimitRecruitRank = 10009;  // 更新限时神将排行榜
	public const short GC_Update_LimitRecruitGetScore = 10010;  // 更新限时神将获得积分，分数为0说明单抽，>0说明10连抽
	public const short GC_Show_NewLimitRecruitDetail = 10033; 	//GC新版限时神将
	
	/// <summary>
	/// CG_Get_ActivityReward 10005 is answered at 10006, breaking the numeric run of the activity
	/// detail pair at 10001/10002.
	/// </summary>
	public const short GC_Get_ActivityReward = 10006; 		// 应答活动奖励请求
    public const short GC_GET_STARGIFTBAG_DATA = 10017; 	// 开服大礼包初始化
    public const short GC_GET_STARGIFTBAG = 10019;          // 领取开服大礼包
    public const short GC_GET_RECHARGE_GIFT_DATA = 10021; 	// 充值大礼包初始化
    public const short GC_Exchange_Data = 10013;            // 兑换数据
    public const short GC_Request_Exchange = 10015;         // 请求兑换
    public const short GC_Show_Activity_Box = 10023;        // 春节活动更新货币数量
    public const short GC_Get_Activity_Box = 10025;      
    public const short GC_Show_Egg_Data = 10027;           // 砸金蛋活动显示
    public const short GC_Refresh_Egg_Data = 10029;        // 砸金蛋刷新
    public const short GC_Egg_Frenzy = 10031;              // 砸金蛋疯狂用完
    public const short GC_Show_SeckillGift_Detail = 10034;   // 显示秒杀礼包
	public const short GC_Show_SeckillGift = 10036;        // 秒杀礼包结束
	public const short GC_Show_HappyGo_ActivityDetail = 10037; 	//GC欢乐出发活动
	public const short GC_HappyGo_Finger_Guessing = 10039; 	//GC请求猜拳活动结果
	public const short GC_HappyGo_Dice = 10041; 	//GC请求骰子活动
	/// <summary>
	/// Both daily deal IDs, 10042 and 10043, are GC values, and no CG constant here shares their
	/// suffixes.
	/// </summary>
	public const short GC_Show_Daily_Deal_Detail = 10042; 	//GC请求每日特卖详情
	public const short GC_Trigger_Daily_Deal = 10043; 	//GC请求每日特卖触发
    /// <summary>
    /// This CG value, 10044, is declared among GC lines and shares its suffix with
    /// GC_Resident_Activity at 10076, not with 10045, which belongs to CG_Show_Hero_Gift_Data. The
    /// plus-one pairing does not hold for it.
    /// </summary>
    public const short CG_Resident_Activity = 10044; 	// 获取活动
	public const short GC_Show_Hero_Gift_Data = 10046; 	//GC请求英雄积德数据
    public const short GC_Get_Hero_Gift_Award = 10048; 	//GC请求获得英雄积德奖励
    /// <summary>
    /// Unlike CG_Resident_Activity, these two follow the plus-one pattern: GiftBuy 10077 to 10078
    /// and Info 10079 to 10080.
    /// </summary>
    public const short CG_Resident_GiftBuy = 10077;
    public const short CG_Resident_Info = 10079;
    /// <summary>
    /// CG_Activity_Plane (10081) follows directly after GC_Resident_Info 10080 and has no GC
    /// constant with the same suffix.
    /// </summary>
    public const short CG_Activity_Plane = 10081;
    public const short GC_Do_Equip_Exchage = 10050; 	//GC请求装备兑换
    public const short GC_Show_Favorable_Data = 10052; 	//GC请求周末优惠
	public const short GC_Buy_Favorable_Item = 10054; 	//GC请求购买优惠物品
	public const short GC_Show_Treasure_Data = 10056; 	//GC请求显示寻宝数据
	public const short GC_Select_Hero = 10058; 	//GC请求选择英雄
	public const short GC_Play_Dice = 10060; 	//GC请求掷骰子
	public const short GC_Play_Blocking = 10062; 	//GC请求前方路障
	public const short GC_Select_Incident = 10064; 	//GC请求触发事件
	public const short GC_Reset_Treasure = 10066; 	//GC请求重置寻宝
	public const short GC_Buy_Treasure = 10068; 	//GC请求购买寻宝物品
    public const short GC_Comeback_Role = 10070; 	//GC回归活动领取邀请奖励
    public const short GC_Show_FeedBack_Data = 10072; 	//GC显示回馈界面
    public const short GC_Get_FeedBack_Award = 10074; 	//GC领取回馈奖励
    public const short GC_Show_Year_World_Boss_Data = 20117;//GC显示年兽助力活动界面
    public const short GC_Fight_Year_World_Boss = 10314;//GC年兽单人挑战返回消息
    public const short GC_Buy_Fight_Boss =10316;//GC购买挑战次数返回

    //问卷调查--
    public const short CG_Complete_Questionnaire = 30012;
    /// <summary>
    /// The questionnaire pair 30012/30013 directly follows the club gift block, which ends at
    /// 30011.
    /// </summary>
    public const short GC_Complete_Questionnaire = 30013;
	// 这个段范围内定义所有的网络协议ID。
	// 命名规则为： 消息方向 + 英雄系统(或者其它) + 显示/刷新/使用或者查看
	// CG 代表客户端发往服务端消息。
	// GC 代表服务端发往客户端消息。

	/// <summary>
	/// 藏宝秘境
	/// </summary>
	public const short CG_Show_Arena = 10100;
	/// <summary>
	/// Arena requests are even and their answers are one higher: role hero 10102/10103, select
	/// 10104/10105, embattle hero 10107/10108, worship 10113/10114, apply 10115/10116, enter
	/// 10117/10118, not apply 10119/10120. CG_Show_Arena 10100 also pairs with GC_Show_Arena 10101.
	/// </summary>
	public const short CG_Show_RoleHero = 10102;
	public const short CG_Select_RoleHero = 10104;
	/// <summary>
	/// CG_Show_Arena_Embattle (10106) shares no suffix with a GC constant; the next value, 10107,
	/// starts the embattle hero pair.
	/// </summary>
	public const short CG_Show_Arena_Embattle = 10106;
	public const short CG_Arena_Embattle_Hero = 10107;
	/// <summary>
	/// CG_Challenge_Arena (10109) and CG_Challenge_Arena_Sweep (10112) have no same-suffix GC
	/// constants. The values between them, 10110 and 10111, are GC_Arena_History and
	/// GC_Update_ArenaLoseCdTime.
	/// </summary>
	public const short CG_Challenge_Arena = 10109;
	public const short CG_Challenge_Arena_Sweep = 10112;
    public const short CG_Arena_Worship = 10113; //CG请求膜拜
    public const short CG_Arena_Apply = 10115;//CG请求领取申请奖励
    public const short CG_Arena_Enter_New = 10117;//CG请求报名光进入，不是先报名
    public const short CG_Arena_Not_Apply = 10119; //CG伤病，请求本周停止申请
	public const short GC_Show_Arena = 10101;
	public const short GC_Update_ArenaLoseCdTime = 10111;

	public const short GC_Show_RoleHero = 10103;
	public const short GC_Select_RoleHero = 10105;
	public const short GC_Arena_Embattle_Hero = 10108;
	public const short GC_Arena_History = 10110;
    public const short GC_Arena_Worship = 10114; //GC请求膜拜成功
    public const short GC_Arena_Apply = 10116;//GC下发狄奥斯庇护奖励
    public const short GC_Arena_Enter_New = 10118;//GC下发进入的信息
    public const short GC_Arena_Not_Apply = 10120; //GC下发本周停止申请successful


	/// <summary>
	/// 至尊神器
	/// </summary>
	public const short CG_Equip_Artifact = 14202;
	/// <summary>
	/// Strengthening an artifact uses 11017/11018, which lie inside the equipment block between
	/// GC_SuccinctPromotion_Equip 11016 and GC_EquipMaster_Active 11019.
	/// </summary>
	public const short CG_Streng_Artifact = 11017;
	public const short CG_Advance_Artifact = 14206;
	public const short CG_Succinct_Artifact = 14208;
	public const short CG_Transmit_Artifact = 14210;
	public const short CG_Resolve_Artifact = 14212;
	public const short CG_Resolve_Show_Artifact = 14218;
	public const short CG_Show_Browse_Artifact = 14220;


	/// <summary>
	/// The artifact list show (14200) and update (14201) are GC values with no CG partner.
	/// </summary>
	public const short GC_Show_Artifact_List = 14200;
	public const short GC_UpDate_Artifact_List = 14201;
	public const short GC_Equip_Artifact = 14203;
	public const short GC_Streng_Artifact = 11018;
	public const short GC_Advance_Artifact = 14207;
	public const short GC_Succinct_Artifact = 14209;
	public const short GC_Transmit_Artifact = 14211;
	public const short GC_Resolve_Artifact = 14213;
	public const short GC_Resolve_Show_Artifact = 14219;
	public const short GC_Show_Browse_Artifact = 14221;
	/// <summary>
	/// 背包
	/// </summary>
	public const short CG_Show_BagInfo_List = 10200;
	/// <summary>
	/// Sort (10203), batch sell (10204) and use item (10207) have no same-suffix GC constants.
	/// Compose is the only bag request here with a plus-one partner, 10208 to 10209.
	/// </summary>
	public const short CG_Sort_BagInfo = 10203;
	public const short CG_BatchSell_BagInfo = 10204;
	public const short CG_UseItem_BagInfo = 10207;
	public const short CG_Compose_BagInfo = 10208;
	/// <summary>
	/// Selling equipment takes 11023/11024 from the equipment range, directly after
	/// CG_Compose_Equip 11021 and GC_Compose_Equip 11022.
	/// </summary>
	public const short CG_Sell_Equip = 11023;//出售装备
 

	public const short GC_Show_EquipBagInfo_List = 10201;
	public const short GC_Show_ItemBagInfo_List = 10202;
	public const short GC_UpDate_EquipBagInfo_List = 10205;
	public const short GC_UpDate_ItemBagInfo_List = 10206;
	public const short GC_Compose_BagInfo = 10209;
	public const short GC_Sell_Equip = 11024;//出售装备
	/// <summary>
	/// 黑市商人
	/// </summary>
	public const short CG_Show_BlackMarketeer = 12106;
	public const short CG_Refresh_BlackMarketeer = 12107;
	public const short CG_Buy_BlackMarketeer = 12110;

	public const short GC_Show_BlackMarketeer = 12108;
	public const short GC_BlackMarketeer_List = 12109;
	public const short GC_Buy_BlackMarketeer = 12111;
	public const short GC_War_BlackMarketeer = 12112;
	/// <summary>
	/// BOSS
	/// </summary>
	public const short CG_Get_BossList = 10300;
	public const short CG_Get_CrrBoss = 10309;
	public const short CG_Get_BossRanking = 10302;
	public const short CG_Boss_battle = 10304;

	public const short GC_Get_BossList = 10301;
	public const short GC_Get_CrrBoss = 10310;
	public const short GC_Get_BossRoleRanking = 10311;
	public const short GC_Get_BossClubRanking = 10312;
	public const short GC_Boss_battle = 10305;
	public const short GC_Boss_battle_reward = 10306;

	/// <summary>
	/// 扭蛋
	/// </summary>
	public const short CG_Get_SystemBroadcastList = 10402;
	public const short CG_Get_FreeTime = 10404;

	public const short GC_Get_BroadcastList = 10400;
	public const short GC_Get_Broadcast = 10401;
	public const short GC_Get_SystemBroadcastList = 10403;

	/// <summary>
	/// 新手引导
	/// </summary>
	public const short CG_Sync_Newguide = 12200;

	public const short GC_Load_Newguide = 12201;
	public const short GC_Load_OpenFunction = 12202;
	public const short GC_Update_OpenFunction = 12203;
	public const short GC_Check_OpenFunction = 12204;
	public const short CG_Online_TimeReward = 12205;
	public const short GC_Online_TimeReward = 12206;
    
	/// <summary>
	/// 开服信息
	/// </summary>
	public const short GC_Offon = 12300;
	public const short GC_Update_Offon = 12301;

	/// <summary>
	/// 冲榜达人、任务系统
	/// </summary>
	public const short CG_Show_Rank = 12700;
	public const short CG_Self_Rank = 12702;
	public const short GC_Show_Rank = 12701;
	public const short GC_HeroShow_Rank = 12704;
	public const short GC_EquipOrnamentsShow_Rank = 12705;
	public const short GC_ElisitcopyKillBossShow_Rank = 12706;
	public const short GC_Self_Rank = 12703;
	/// <summary>
	/// 兑换码 
	/// </summary>
	public const short CG_Draw_Cdk = 10500;
	public const short GC_Draw_Cdk = 10501;

	/// <summary>
	/// 充值/补签
	/// </summary>
	public const short CG_Charge_Info = 10600;
	public const short CG_Charge_First_Draw = 10602;
	public const short CG_Check_Charge_Status = 10606;
	public const short CG_Charge_Direct = 10608;
	public const short CG_Open_First_Charge = 10610;
	public const short CG_Open_Charge = 10611;
	public const short CG_Get_SeckillReward = 10613;
	//比划比划
	public const short CG_Show_Belles = 10615;
	public const short CG_Get_Belles_Award = 10617;
	//活动馒头大放送
	public const short CG_Show_Caton_Data = 10619;
	public const short CG_Show_Caton_Award = 10621;
	public const short CG_Show_Caton_Open_Data = 10623;
	public const short GC_Charge_Info = 10601;
	public const short GC_Charge_First = 10603;
	public const short GC_Charge_First_Double = 10604;
	public const short GC_Update_Charge_First_Double = 10605;
	public const short GC_Check_Charge_Status = 10607;
	public const short GC_Charge_Direct = 10609;
	public const short GC_Get_SeckillCharge = 10612;
	public const short GC_Get_SeckillReward = 10614;
	//比划比划
	public const short GC_Show_Belles = 10616;
	public const short GC_Get_Belles_Award = 10618;
	//活动馒头大放送
	public const short GC_Show_Caton_Data = 10620;
	public const short GC_Show_Caton_Award = 10622;
	public const short GC_Show_Caton_Open_Data = 10624;
	/// <summary>
	/// 登天塔
	/// </summary>
	public const short CG_Get_ClimbInfo = 10700;
	public const short CG_Get_ClimbRanking = 10704;
	public const short CG_Buy_Precious = 10706;
	public const short CG_Sweep_Steps = 10708;
	public const short CG_Reset_Climb = 10710;
	public const short CG_Select_Att = 10712;
	public const short CG_Dekaron_HiddenPass = 10714;
	public const short CG_Dekaron_Pass = 10716;
	public const short CG_Pass_Reward = 10718;

	public const short GC_Climb_StepsInfo = 10701;
	public const short GC_Climb_ExpandInfo = 10702;
	public const short GC_Climb_Info = 10703;
	public const short GC_Get_ClimbRanking = 10705;
	public const short GC_Buy_Precious = 10707;
	public const short GC_Sweep_Steps = 10709;
	public const short GC_Reset_Climb = 10711;
	public const short GC_Select_Att = 10713;
	public const short GC_Dekaron_HiddenPass = 10715;
	public const short GC_Dekaron_Pass = 10717;
	public const short GC_Pass_Reward = 10719;
    ///20160209 活动难度--
    //充值难度
    public const short CG_Show_ChargeFee = 15100;
    public const short CG_Rob_ChargeFee = 15102;
    public const short CG_Click_Best_ChargeFee = 15104;
    public const short CG_FeeLv_Info = 15108;
    public const short GC_Show_ChargeFee = 15101;
    public const short GC_Rob_ChargeFee = 15103;
    public const short GC_Click_Best_ChargeFee = 15105;
    public const short GC_ChargeFee_Time = 15106;
    public const short GC_FeeRmb_Info = 15107;
    public const short GC_FeeLv_Info = 15109;

    /// <summary>
    /// 派系   
    /// </summary>
    public const short CG_Enter_Club = 20000;
	public const short CG_Out_Club = 20008;
	/// <summary>
	/// CG_Get_Club_List (20010) lines up by number with GC_Club_List_Info (20011), whose suffix is
	/// worded differently.
	/// </summary>
	public const short CG_Get_Club_List = 20010;
	public const short CG_Show_Club_Info = 20012;
	public const short CG_Join_Club = 20014;
	public const short CG_ReFresh_Club_Name = 20016;
	public const short CG_Create_Club = 20018;
	public const short CG_Search_Club = 20020;
	public const short CG_Get_Club_Member_Info = 20022;
	public const short CG_Get_Apply_Info = 20024;
	public const short CG_Modify_Club_Name = 20026;
	public const short CG_Modify_Club_Notice = 20028;
	public const short CG_Modify_Club_Affiche = 20030;
	public const short CG_Modify_Club_Apply = 20032;
	public const short CG_Get_Contribute_State = 20034;
	public const short CG_Get_Score_Reward = 20036;
	public const short CG_Contribution = 20038;
	public const short CG_Quit_Club = 20040;
	public const short CG_Evict_Club = 20042;
	public const short CG_Abdicate_Club = 20044;
	public const short CG_Replace_Lead = 20046;
	public const short CG_Accept_Apply = 20048;
	public const short CG_Reject_Apply = 20050;
	public const short CG_Show_Club_Rank = 20052;
	public const short CG_Get_Club_Id = 20054;
	public const short CG_Appoint_ViceLead = 20056;
	public const short CG_Cancle_ViceLead = 20058;
	public const short CG_Dissolve_Club = 20060;

	/// <summary>
	/// Donate and job-award requests run from 20094 to 20112 in steps of two, with each GC one
	/// above, ending with GC_Get_Job_Award at 20113.
	/// </summary>
	public const short CG_Show_DonateData = 20094;
	public const short CG_Show_ChipData = 20096;
	public const short CG_Request_Donate = 20098;
	public const short CG_Answer_Donate = 20100;
	public const short CG_Show_GetChipData = 20102;
	public const short CG_Acknowledge = 20104;
	public const short CG_Close_Acknowledge = 20106;
	public const short CG_Show_Week_Contribute_Rank = 20108;
	public const short CG_Show_Job_Award = 20110;
	public const short CG_Get_Job_Award = 20112;

	public const short GC_Enter_Club = 20001;
	public const short GC_Load_Club_Info = 20002;
	public const short GC_Load_Club_Log_Info = 20003;
	public const short GC_Update_Club_Info = 20004;
	public const short GC_Update_Club_Notice_Info = 20005;
	public const short GC_Update_My_Club_Info = 20006;
	public const short GC_Update_Club_Log_Info = 20007;
	public const short GC_Out_Club = 20009;
	public const short GC_Club_List_Info = 20011;
	public const short GC_Show_Club_Info = 20013;
	public const short GC_Join_Club = 20015;
	public const short GC_ReFresh_Club_Name = 20017;
	public const short GC_Create_Club = 20019;
	public const short GC_Search_Club = 20021;
	public const short GC_Get_Club_Member_Info = 20023;
	public const short GC_Get_Apply_Info = 20025;
	public const short GC_Modify_Club_Name = 20027;
	public const short GC_Modify_Club_Notice = 20029;
	public const short GC_Modify_Club_Affiche = 20031;
	public const short GC_Modify_Club_Apply = 20033;
	public const short GC_Get_Contribute_State = 20035;
	public const short GC_Get_Score_Reward = 20037;
	public const short GC_Contribution = 20039;
	public const short GC_Quit_Club = 20041;
	public const short GC_Evict_Club = 20043;
	public const short GC_Abdicate_Club = 20045;
	public const short GC_Replace_Lead = 20047;
	public const short GC_Accept_Apply = 20049;
	public const short GC_Reject_Apply = 20051;
	public const short GC_Show_Club_Rank = 20053;
	public const short GC_Get_Club_Id = 20055;
	public const short GC_Appoint_ViceLead = 20057;
	public const short GC_Cancle_ViceLead = 20059;
	public const short GC_Dissolve_Club = 20061;

	public const short GC_Show_DonateData = 20095;
	public const short GC_Show_ChipData = 20097;
	public const short GC_Request_Donate = 20099;
	public const short GC_Answer_Donate = 20101;
	public const short GC_Show_GetChipData = 20103;
	public const short GC_Acknowledge = 20105;
	public const short GC_Close_Acknowledge = 20107;
	public const short GC_Show_Week_Contribute_Rank = 20109;
	public const short GC_Show_Job_Award = 20111;
	public const short GC_Get_Job_Award = 20113;

	/// <summary>
	/// 派系战  pvp部分、关口
	/// </summary>
	public const short CG_Club_Enter_Battle = 21000;
	public const short CG_Club_BuyChallenge_Info = 21003;
	public const short CG_Club_Level_Info = 21005;
	public const short CG_Club_Battle_Inspire = 21007;
    /// <summary>
    /// CG_Club_Battle_Show_Inspire (21009) lines up by number with GC_Club_Battle_InspireList
    /// (21010), whose suffix differs.
    /// </summary>
    public const short CG_Club_Battle_Show_Inspire = 21009;
	public const short CG_Club_Help_Hero = 21012;
	public const short CG_Club_Get_Help_Hero = 21030;
	public const short CG_Club_Help_Hero_Up = 21015;
	public const short CG_Club_Help_Hero_Down = 21016;
	public const short CG_Club_Battle_Show_Help_Hero = 21017;
	public const short CG_Club_Battle_Status = 21020;
	public const short CG_Club_Battle_Rank = 21022;
	/// <summary>
	/// The separate PvE (21024) and PvP (21025) hero-in requests share one GC suffix,
	/// GC_Club_Battle_HeroIn at 21026. This block has no Pve or Pvp hero-in GC of its own.
	/// </summary>
	public const short CG_Club_Battle_Pve_HeroIn = 21024;
	public const short CG_Club_Battle_Pvp_HeroIn = 21025;
	public const short CG_Club_Battle_Challenge = 21027;

	public const short GC_Club_Enter_Battle = 21001;
	/// <summary>
	/// GC_Club_Pvp_Rank (21002), GC_Club_HeroHelpList_Show (21011), the help hero update (21018)
	/// and delete (21019), and GC_Club_Battle_FirstKill (21031) are GC values with no CG partner.
	/// </summary>
	public const short GC_Club_Pvp_Rank = 21002;
	public const short GC_Club_BuyChallenge_Info = 21004;
	public const short GC_Club_Level_Info = 21006;
	public const short GC_Club_Battle_Inspire = 21008;
	public const short GC_Club_Battle_InspireList = 21010;
	public const short GC_Club_HeroHelpList_Show = 21011;
	public const short GC_Club_Help_Hero = 21014;
	public const short GC_Club_Help_Hero_Update = 21018;
	public const short GC_Club_Help_Hero_Delete = 21019;
	public const short GC_Club_Battle_Status = 21021;
	public const short GC_Club_Battle_Rank = 21023;
	public const short GC_Club_Battle_HeroIn = 21026;
	public const short GC_Club_Battle_Challenge = 21028;
	public const short GC_Club_Battle_FirstKill = 21031;

	/// <summary>
	/// 派系BOSS
	/// </summary>
	public const short CG_Get_Club_BossInfo = 22000;
	public const short CG_Get_Club_BossRanking = 22002;
	public const short CG_ClubBoss_Buy_BattleCount = 22004;
	public const short CG_ClubBoss_battle = 22006;
	public const short CG_ClubBoss_Show_BagInfo_List = 22009;
	public const short CG_ClubBoss_Send_Item = 22011;
	public const short CG_ClubBoss_Lv_Reward_List = 22013;
	public const short CG_Get_ClubBoss_Lv_Reward = 22015;
	public const short CG_Show_Club_Boss_Rank = 22017;
	public const short CG_Club_Boss_reset = 22019;//玩家挑战次数重置

	public const short GC_Get_Club_BossInfo = 22001;
	public const short GC_Get_Club_BossRanking = 22003;
	public const short GC_ClubBoss_Buy_BattleCount = 22005;
	public const short GC_ClubBoss_battle = 22007;
	public const short GC_ClubBoss_battle_reward = 22008;
	public const short GC_ClubBoss_Show_BagInfo_List = 22010;
	public const short GC_ClubBoss_Send_Item = 22012;
	public const short GC_ClubBoss_Lv_Reward_List = 22014;
	public const short GC_Get_ClubBoss_Lv_Reward = 22016;
	public const short GC_Show_Club_Boss_Rank = 22018;
	public const short GC_Club_Boss_reset = 22020;//玩家挑战次数重置

	/// <summary>
	/// 派系抽奖
	/// </summary>
	public const short CG_Club_Enter_Dice = 21032;
	public const short CG_Club_Start_Dice = 21034;
	public const short CG_Club_Change_Dice = 21036;
	public const short CG_Club_Accounts_Dice = 21038;
	public const short CG_Club_Dice_Rank = 21040;
	public const short CG_Club_Show_Image = 21042;

	public const short GC_Club_Enter_Dice = 21033;
	public const short GC_Club_Dice_Best = 21044;
	public const short GC_Club_Start_Dice = 21035;
	public const short GC_Club_Change_Dice = 21037;
	public const short GC_Club_Accounts_Dice = 21039;
	public const short GC_Club_Dice_Rank = 21041;
	public const short GC_Club_Show_Image = 21043;

	/// <summary>
	/// 派系战（新的）
	/// </summary>
	public const short CG_Show_Club_Fight_Info = 13900;
	public const short CG_Club_Fight_Member_Info = 13902;
	public const short CG_Club_Fight_City_Info = 13904;
	public const short CG_Club_Fight_Info = 13906;
	public const short CG_Club_Fight_Member_Detail_Info = 13908;
	public const short CG_Club_Fight_Match_Info = 13910;
	public const short CG_Club_Fight_battle = 13912;
	public const short CG_Club_Fight_Embattle_Hero = 13914;
	public const short CG_Club_Fight_Member_Star_Info = 13916;

	public const short GC_Show_Club_Fight_Info = 13901;
	public const short GC_Club_Fight_Member_Info = 13903;
	public const short GC_Club_Fight_City_Info = 13905;
	public const short GC_Club_Fight_Info = 13907;
	public const short GC_Club_Fight_Member_Detail_Info = 13909;
	public const short GC_Club_Fight_Match_Info = 13911;
	public const short GC_Club_Fight_battle = 13913;
	public const short GC_Club_Fight_Embattle_Hero = 13915;
	public const short GC_Club_Fight_Member_Star_Info = 13917;
	/// <summary>
	/// 派系赠送礼物
	/// </summary>
	public const short CG_SendClubGift = 30004;
	public const short CG_GetClubGift = 30006;
	public const short CG_Show_RoleSendGiftRank = 30008;
	public const short CG_Show_GiftRewardInfo = 30010;

	public const short GC_Load_Club_Gift_Info = 30000;
	public const short GC_Update_GetClubGift = 30001;
	public const short GC_Update_MyGetClubGift = 30002;
	public const short GC_Update_ClubGiftInfo = 30003;
	public const short GC_SendClubGift = 30005;
	public const short GC_GetClubGift = 30007;
	public const short GC_Show_RoleSendGiftRank = 30009;
	public const short GC_Show_GiftRewardInfo = 30011;

	/// <summary>
	/// 竞技系统相关网络协议
	/// </summary>
	public const short CG_Get_MainContestInfo = 14100;
	public const short CG_ContestSignup = 14107;
	/// <summary>
	/// CG_Contest_Betting is 14109 but GC_Contest_Betting is 14120, so this pair does not follow
	/// the plus-one pattern. The signup role list pair 14110/14111 sits in between.
	/// </summary>
	public const short CG_Contest_Betting = 14109;
	public const short CG_Get_SignupRoleList = 14110;
	public const short CG_Get_SelfScheduleInfo = 14112;
	public const short CG_Get_LastContest = 14116;
	public const short CG_Get_SelfContest = 14118;
	/// <summary>
	/// Status (14121/14122), reward (14123/14124), buff (14125/14126) and wonderful (14127/14128)
	/// resume the plus-one pattern on odd requests. GC_TopOne_Info 14129 closes the block without a
	/// CG.
	/// </summary>
	public const short CG_Get_ContestStatus = 14121;
	public const short CG_Get_ContestReward = 14123;
	public const short CG_Get_ContestOpen = 14103;
	public const short CG_Select_Buff = 14125;
	public const short CG_Click_Wonderful = 14127;

	public const short GC_Get_MainContestInfo = 14102;
	public const short GC_Get_HistroyHigh = 14101;
	public const short GC_Get_Eliminate = 14105;
	public const short GC_ContestSignup = 14108;
	public const short GC_Contest_Betting = 14120;
	public const short GC_Get_SignupRoleList = 14111;
	public const short GC_Get_SelfScheduleInfo = 14113;
	public const short GC_Get_LastContest = 14117;
	public const short GC_Get_SelfContest = 14119;
	public const short GC_Get_ContestStatus = 14122;
	public const short GC_Get_ContestReward = 14124;
	public const short GC_Get_ContestOpen = 14104;
	public const short GC_Select_Buff = 14126;
	public const short GC_Click_Wonderful = 14128;
	public const short GC_TopOne_Info = 14129;
	/// <summary>
	/// 玩家邮件系统相关网络协议
	/// </summary>
	public const short CG_Get_EmailList = 10900;
	public const short CG_Read_Email = 10903;
	public const short CG_Receive_Annex = 10905;
	public const short CG_Delete_Email = 10907;
	public const short CG_Receive_All_Annex = 10909;

	public const short GC_Get_Email_List = 10901;
	public const short GC_UpDate_Email_List = 10902;
	public const short GC_Read_Email = 10904;
	public const short GC_Receive_Annex = 10906;
	public const short GC_Delete_Email = 10908;
	public const short GC_Receive_All_Annex = 10910;
	/// <summary>
	/// 装备相关网络协议
	/// </summary>
	public const short CG_Dress_Equip = 11000;
	public const short CG_Unsnatch_Equip = 11002;
	public const short CG_QuickDress_Equip = 11004;
	public const short CG_Streng_Equip = 11006;
	public const short CG_QuickStreng_Equip = 11008;
	public const short CG_Succinct_Equip = 11011;
	public const short CG_SuccinctConfirm_Equip = 11013;
	public const short CG_SuccinctPromotion_Equip = 11015;
	public const short CG_Compose_Equip = 11021;

	public const short GC_Dress_Equip = 11001;
	public const short GC_Unsnatch_Equip = 11003;
	public const short GC_QuickDress_Equip = 11005;
	public const short GC_Streng_Equip = 11007;
	public const short GC_QuickStreng_Equip = 11009;
	public const short GC_Equip_SuccinctInfo = 11010;
	public const short GC_Succinct_Equip = 11012;
	public const short GC_SuccinctConfirm_Equip = 11014;
	public const short GC_SuccinctPromotion_Equip = 11016;
	/// <summary>
	/// Equip master active (11019) and inactive (11020) are GC values with no CG partner.
	/// </summary>
	public const short GC_EquipMaster_Active = 11019;
	public const short GC_EquipMaster_UnActive = 11020;
	public const short GC_Compose_Equip = 11022;

	/// <summary>
	/// 缘分相关网络协议
	/// </summary>
	public const short GC_Update_HeroFate_Info = 11100;

	/// <summary>
	/// 战旗系统相关网络协议
	/// </summary>
	public const short CG_Install_Flag = 11204;
	public const short CG_Compose_Flag = 11206;
	public const short CG_Compose_All_Flag = 11213;
	public const short CG_Get_PetList = 11215;

	public const short GC_Install_Flag = 11205;
	public const short GC_Compose_Flag = 11207;
	public const short GC_Compose_All_Flag = 11214;
	public const short GC_Get_PetList = 11208;
	public const short GC_Update_PetList = 11212;
	public const short GC_Get_FlagList = 11210;
	public const short GC_Update_FlagList = 11211;

	/// <summary>
	/// 求签系统相关网络协议
	/// </summary>
	public const short CG_Show_Draw_Data = 15000;
	public const short CG_Do_Draw = 15002;

	public const short GC_Show_Draw_Data = 15001;
	public const short GC_Do_Draw = 15003;

	/// <summary>
	/// 聚宝盆相关网络协议
	/// </summary>
	public const short CG_Show_GoldTree = 11905;
	public const short CG_Challenge_GoldTree = 11907;
	public const short CG_Award_GoldTree = 11909;

	public const short GC_Show_GoldTree = 11906;
	public const short GC_Challenge_GoldTree = 11908;
	public const short GC_Award_GoldTree = 11910;
	public const short GC_Update_TreeTreasureBowl = 11911;

    /// <summary>
    /// 后宫相关网络协议
    /// </summary>
    public const short CG_Show_Harem_Info = 21200;
    public const short CG_Harem_Interact = 21202;
    public const short CG_Harem_Award = 21204;

    public const short GC_Show_Harem_Info = 21201;
    public const short GC_Harem_Interact = 21203;
    public const short GC_Harem_Award = 21205;
	/// <summary>
	/// 英雄系统相关网络协议
	/// </summary>
	public const short CG_HeroFragment_ShowList = 11300;
	public const short CG_Compose_HeroInfo = 11305;
	public const short CG_UpTrait_HeroInfo = 11306;
	public const short CG_LevelUp_HeroInfo = 11307;
	public const short CG_UpStep_HeroInfo = 11311;
	public const short CG_Convert_HeroFragment = 11309;
	public const short CG_Change_Hero = 11312;
	public const short CG_Exchange_Hero_Index = 11314;
	/// <summary>
	/// CG_Awaken_Hero (11316) is answered by name at 11318, with GC_Awaken_Hero_Show_Reward taking
	/// 11317 between them. From skin data at 11319, every request is odd and answered one higher,
	/// up to the fragment sale pair 11333/11334.
	/// </summary>
	public const short CG_Awaken_Hero = 11316;
	public const short CG_Show_Skin_Data = 11319;
	public const short CG_Wear_Skin = 11321;
	public const short CG_Open_Hero_Index = 11323;
	public const short CG_Hero_Up_Star = 11325;
	public const short CG_Lock_Hero = 11327;
	public const short CG_Preview_HeroDetail = 11329;
	public const short CG_Show_Obtain_HeroIds = 11331;
	public const short CG_Sell_Herofragment = 11333;

	public const short GC_HeroFragment_ShowList = 11301;
	public const short GC_HeroDetailedList_Show = 11302;
	public const short GC_HeroDecomposeList = 11303;
	public const short GC_HeroSkill_Show = 11304;
	public const short GC_Update_HeroFragment_Info = 11308;
	public const short GC_Convert_HeroFragment = 11310;
	public const short GC_Change_Hero = 11313;
	public const short GC_Exchange_Hero_Index = 11315;
	public const short GC_Awaken_Hero_Show_Reward = 11317;
	public const short GC_Awaken_Hero = 11318;
	public const short GC_Show_Skin_Data = 11320;
	public const short GC_Wear_Skin = 11322;
	public const short GC_Open_Hero_Index = 11324;
	public const short GC_Hero_Up_Star = 11326;
	public const short GC_Lock_Hero = 11328;
	public const short GC_Preview_HeroDetail = 11330;
	public const short GC_Show_Obtain_HeroIds = 11332;
	public const short GC_Sell_Herofragment= 11334;
	/// <summary>
	/// 膜拜相关网络协议
	/// </summary>
	public const short CG_Show_Worship = 11400;
	public const short CG_Worship = 11402;
	public const short CG_Show_Ballot = 11404;
	public const short CG_Ballot = 11406;
	public const short CG_Show_Ranks = 11408;

	public const short GC_Show_Worship = 11401;
	public const short GC_Worship = 11403;
	public const short GC_Show_Ballot = 11405;
	public const short GC_Ballot = 11407;
	public const short GC_Show_Ranks = 11409;

	/// <summary>
	/// 天梯相关网络协议
	/// </summary>  
	public const short CG_Show_Ladder_Match_Info = 20200;
	public const short CG_Ladder_Match_Show_Reward = 20202;
	public const short CG_Ladder_Match_Get_Reward = 20204;
	public const short CG_Show_Ladder_Match_Rank = 20206;
	public const short CG_Kneel = 20208;
	public const short CG_Refresh_Rival = 20210;
	public const short CG_Ladder_Challenge = 20212;
	public const short CG_Show_Ladder_HeroInfo = 20214;
	public const short CG_LastWeek_Rank_Data = 20216;

	public const short GC_Show_Ladder_Match_Info = 20201;
	public const short GC_Ladder_Match_Show_Reward = 20203;
	public const short GC_Ladder_Match_Get_Reward = 20205;
	public const short GC_Show_Ladder_Match_Rank = 20207;
	public const short GC_Kneel = 20209;
	public const short GC_Refresh_Rival = 20211;
	public const short GC_Ladder_Challenge = 20213;
	public const short GC_Show_Ladder_HeroInfo = 20215;
	public const short GC_LastWeek_Rank_Data = 20217;

	/// <summary>
	/// 升级基金
	/// </summary>
	public const short CG_Show_LevelUpFund = 11500;
	public const short CG_Active_LevelUpFund = 11502;
	public const short CG_Award_LevelUpFund = 11504;

	public const short GC_Show_LevelUpFund = 11501;
	public const short GC_Active_LevelUpFund = 11503;
	public const short GC_Award_LevelUpFund = 11505;

	/// <summary>
	/// 摇奖
	/// </summary>
	public const short CG_Show_Lottery = 11700;
	public const short CG_Lottery = 11702;
	public const short CG_Get_Lottery_BroadCast = 11708;
	public const short CG_Ref_Prop = 11704;

	public const short GC_Show_Lottery = 11701;
	public const short GC_Lottery = 11703;
	public const short GC_Get_Lottery_BroadCast = 11709;
	public const short GC_Ref_Prop = 11705;
	public const short GC_Get_Luck_Prop_Id = 11706;

	/// <summary>
	/// 神秘商店
	/// </summary>
	public const short CG_Buy_Mall = 11801;

	public const short GC_Show_Mall_List = 11800;
	public const short GC_Buy_Mall = 11802;

	/// <summary>
	/// 聚财神
	/// </summary>
	public const short CG_Mammon_Betting = 11900;
	public const short CG_Mammon_Broad = 11902;
	public const short GC_Mammon_Betting = 11901;
	public const short GC_Mammon_Broad = 11903;
	public const short GC_Get_MammonInfo = 11904;
	/// <summary>
	/// 霸城相关网络协议
	/// </summary>
	public const short CG_Tab_Data = 14600;
	public const short CG_Mine_Data = 14602;
	public const short CG_Mine_Occupy = 14604;
	public const short CG_Mine_Help = 14606;
	public const short CG_Mine_Kick = 14608;
	public const short CG_Mine_GiveUp = 14612;
	public const short CG_Mine_Helper_GiveUp = 14620;
	public const short CG_Mine_SetTime = 14610;
	public const short CG_Mine_Loot = 14614;
	public const short CG_Mine_BeatBack = 14616;
	public const short CG_Mine_LogData = 14618;

	public const short GC_Tab_Data = 14601;
	public const short GC_Mine_Data = 14603;
	public const short GC_Mine_Occupy = 14605;
	public const short GC_Mine_Help = 14607;
	public const short GC_Mine_Kick = 14609;
	public const short GC_Mine_GiveUp = 14613;
	public const short GC_Mine_Helper_GiveUp = 14621;
	public const short GC_Mine_SetTime = 14611;
	public const short GC_Mine_MyLog = 14619;

	/// <summary>
	/// 月卡
	/// </summary>
	public const short CG_Get_MonthCard = 12001;
	public const short GC_Show_MonthCard_Info = 12000;
	public const short GC_Update_MonthCard_Info = 12002;

	/// <summary>
	/// 神秘商人
	/// </summary>
	public const short CG_Show_MysteryShop = 12100;
	public const short CG_Refresh_MysteryShop = 12101;
	public const short CG_Buy_MysteryShop = 12104;

	public const short GC_Show_MysteryShop = 12102;
	public const short GC_MysteryShop_List = 12103;
	public const short GC_Buy_MysteryShop = 12105;


	/// <summary>
	/// This GC value, 13409, belongs numerically to the system block, where
	/// CG_Get_Equipment_Ornaments is 13408, rather than to the ornaments block that follows.
	/// </summary>
	public const short GC_Get_Equipment_Ornaments = 13409;
	/// <summary>
	/// 挂饰相关网络协议
	/// </summary>
	public const short CG_Get_OrnamentsChipList = 12400;
	public const short CG_Get_OrnamentsList = 12403;
	public const short CG_Dress_Ornaments = 12406;
	public const short CG_Unsnatch_Ornaments = 12408;
	public const short CG_Streng_Ornaments = 12410;
	public const short CG_Refine_Ornaments = 12412;
	/// <summary>
	/// CG_Streng_Compose (12414) lines up by number with GC_Compose_Ornaments (12415). The grab
	/// requests 12416 and 12418 line up with GC_Grab_RoleInfoList 12417 and GC_Grab_Result 12419.
	/// </summary>
	public const short CG_Streng_Compose = 12414;
	public const short CG_Grab_RoleList = 12416;
	public const short CG_Grab_OrnamentsChip = 12418;

	public const short GC_UpDate_OrnamentsChipInfo_List = 12401;
	public const short GC_Get_OrnamentsChipInfo_List = 12402;
	public const short GC_UpDate_OrnamentsInfo_List = 12404;
	public const short GC_Get_OrnamentsInfo_List = 12405;
	public const short GC_Dress_Ornaments = 12407;
	public const short GC_Unsnatch_Ornaments = 12409;
	public const short GC_Streng_Ornaments = 12411;
	public const short GC_Refine_Ornaments = 12413;
	public const short GC_Compose_Ornaments = 12415;
	public const short GC_Grab_RoleInfoList = 12417;
	public const short GC_Grab_Result = 12419;

	/// <summary>
	/// 宠物相关网络协议
	/// </summary>
	public const short CG_Show_Pet_Info = 11216;
	public const short CG_Pet_Up = 11218;
	public const short CG_Pet_Change_Dress = 11220;
	public const short CG_Pet_Unlock_Dress = 11222;
	public const short GC_Show_Pet_Info = 11217;
	public const short GC_Pet_Up = 11219;
	public const short GC_Pet_Change_Dress = 11221;
	public const short GC_Pet_Unlock_Dress = 11223;
	/// <summary>
	/// 体力模块网络协议
	/// </summary>
	public const short CG_Show_Physical = 12500;
	public const short CG_Free_Add_Physical = 12503;
	public const short CG_Get_Count_Down = 12505;

	public const short GC_Show_Physical = 12501;
	public const short GC_Update_Physical = 12502;
	public const short GC_Free_Add_Physical = 12504;
	public const short GC_Get_Count_Down = 12506;
	/// <summary>
	/// PVP
	/// </summary>
	public const short CG_PVP_Battle = 12600;
	public const short CG_PVP_Battle_Report = 12602;

	public const short GC_PVP_Battle = 12601;
	/// <summary>
	/// 招募神将
	/// </summary>
	public const short CG_Show_Recruit = 12800;
	public const short CG_Hero_Recruit = 12803;
	public const short CG_Hero_Substitution_Info = 12805;
	public const short CG_Open_Substitution = 12809;//CG请求开启替代
	public const short CG_Hero_Substitution = 12807;

	public const short GC_Show_Recruit = 12801;
	public const short GC_Hero_Recruit_Specially = 12802;
	public const short GC_Hero_Recruit = 12804;
	public const short GC_Open_Substitution = 12810;//GC下发开启替代
	public const short GC_Hero_Substitution_Info = 12806;
	public const short GC_Hero_Substitution = 12808;
	/// <summary>
	/// 更新玩家
	/// </summary>
	public const short CG_Red_Point = 12901;

	public const short GC_Red_Point = 12900;
	/// <summary>
	/// runtime
	/// </summary>
	public const short CG_Aync_Request = 13000;
	public const short CG_Loading_Role = 13002;
	/// <summary>
	/// CG_CompleteNewWave (13007) has no same-suffix GC constant. The next value, 13008, is
	/// GC_Enter_Game.
	/// </summary>
	public const short CG_CompleteNewWave = 13007;
	public const short CG_ReFreshname = 13009;
	public const short CG_Rename = 13011;
	public const short CG_Role_Bind = 13013;
	public const short CG_Change_HeadIcon = 13017;
	public const short CG_Show_Level_Preferential = 13023;
	public const short CG_Reward_Level_Preferential = 13025;
	public const short CG_Update_Role = 13028;
	public const short CG_Update_FightPower = 13030;

	public const short GC_Aync_Request = 13001;
	public const short GC_Loading_Role = 13003;
	public const short GC_Update_Role = 13004;
	public const short GC_Update_RoleRes = 13005;
	public const short GC_Update_RoleWar = 13006;
	public const short GC_Enter_Game = 13008;
	public const short GC_ReFreshname = 13010;
	public const short GC_Rename = 13012;
	public const short GC_Role_Bind = 13014;
	public const short GC_Role_PveHero = 13015;
	public const short GC_Role_PvpHero = 13016;
	public const short GC_Change_HeadIcon = 13018;
	public const short GC_FirstLogin = 13019;
	public const short GC_Get_AdvFigure = 13020;
	public const short GC_Show_Recommend_Preferential = 13021;
	public const short GC_Update_Level_Recommend = 13022;
	public const short GC_Show_Level_Preferential = 13024;
	public const short GC_Reward_Level_Preferential = 13026;
    public const short GC_Get_LoginTime = 13027;
    public const short GC_Role_LvUpRewardData = 13029;
    public const short GC_Update_FightPower = 13031;
	/// <summary>
	/// 邀请码
	/// </summary>
	public const short CG_Get_InvitationReward = 13804;
	public const short CG_Get_ActionReward = 13806;
	public const short CG_Invitation = 13808;
	public const short CG_Get_ActionCount = 13817;
	public const short CG_Get_Invitation = 13819;// 获得邀请码
	public const short CG_Share = 13813;
	public const short CG_Give_ShareReward = 13815;


	public const short GC_Get_Share = 13810;//获得分享
	public const short GC_Get_InvitationRewardList = 13803;
	public const short GC_Get_InvitationReward = 13805;
	public const short GC_Get_ActionReward = 13807;
	public const short GC_Invitation = 13809;
	public const short GC_Get_ActionCount = 13818;
	public const short GC_Get_Invitation = 13820;
	public const short GC_Get_ShareList = 13811;
	public const short GC_Update_Share = 13812;
	public const short GC_Share = 13814;
	public const short GC_Give_ShareReward = 13816;
	/// <summary>
	/// 签到
	/// </summary>
	public const short CG_Show_SignIn = 13100;
	public const short CG_SignIn = 13102;

	public const short GC_Show_SignIn = 13101;
	public const short GC_SignIn = 13103;

	/// <summary>
	/// 熔炉系统相关网络协议
	/// </summary>
	public const short CG_Smelter_Decompose = 13200;
	public const short CG_Smelter_Recover = 13202;
	public const short CG_Smelter_Show_Decompose = 13204;
	public const short CG_Smelter_Show_Recover = 13206;

	public const short GC_Smelter_Decompose = 13201;
	public const short GC_Smelter_Recover = 13203;
	public const short GC_Smelter_Show_Decompose = 13205;
	public const short GC_Smelter_Show_Recover = 13207;


	/// <summary>
	/// 特惠商店
	/// </summary>
	public const short CG_Show_SpecialPriceShop = 13300;
	public const short CG_Refresh_SpecialPriceShop = 13301;
	public const short CG_Buy_SpecialPriceShop = 13303;

	public const short GC_Show_SpecialPriceShop = 13302;
	public const short GC_Buy_SpecialPriceShop = 13304;

	/// <summary>
	/// 系统相关网络协议
	/// </summary>
	public const short CG_Sys_GetTime = 13401;
	public const short CG_Sys_Backstage = 13404;
	public const short CG_Sys_Exit = 13406;
	public const short CG_Get_Equipment_Ornaments = 13408;
	public const short CG_Send_WorldOut = 13414;
	public const short CG_Key = 13411;
	public const short CG_OpenPanle = 13412;

	public const short GC_Sys_Reward = 13400;
	public const short GC_System_Time = 13402;
	public const short GC_User_Unusual = 13403;
	public const short GC_Sys_Backstage = 13405;
	public const short GC_Sys_Exit = 13407;
	public const short GC_Send_WorldOut = 13415;
	public const short GC_WorldOut_Content = 13416;
	public const short GC_Key = 13410;
	/// <summary>
	/// 系统任务模块
	/// </summary>
	public const short CG_Task_OpenTaskPanel = 13501;
	public const short CG_Task_CommitTask = 13502;
	public const short CG_TaskDaily_Reward = 13507;
	public const short CG_TaskDaily_IntegrationReward = 13509;

	public const short GC_Task_AllTaskList = 13500;
	public const short GC_Task_RewardList = 13503;
	public const short GC_DailyTask_List = 13504;
	public const short GC_DailyTask_Integration = 13505;
	public const short GC_DailyTask_Info = 13506;
	public const short GC_TaskDaily_Reward = 13508;
	public const short GC_TaskDaily_IntegrationReward = 13510;

	/// <summary>
	/// 组队
	/// </summary>
	public const short CG_Show_Open_Level = 20315;
	public const short CG_Show_Team_Data = 20300;
	public const short CG_Match_Team = 20302;
	public const short CG_Prepare_Team = 20304;
	public const short CG_Set_Ban_On_Match = 20306;
	public const short CG_Invite_Team = 20308;
	public const short CG_Quick_Join_Team = 20310;
	public const short CG_Check_Fight = 20317;

	public const short GC_Show_Open_Level = 20316;
	public const short GC_Show_Team_Data = 20301;
	public const short GC_Match_Team = 20303;
	public const short GC_Prepare_Team = 20305;
	public const short GC_Set_Ban_On_Match = 20307;
	public const short GC_Invite_Team = 20309;
	public const short GC_Quick_Join_Team = 20311;
	public const short GC_Check_Fight = 20318;
	public const short GC_Fight_Result = 20312;

	/// <summary>
	/// 转盘
	/// </summary>
	public const short CG_Show_TurnTable = 14500;
	public const short CG_Play_TurnTable = 14501;

	public const short GC_Show_TurnTable = 14214;
	public const short GC_Play_TurnTable = 14215;

	/// <summary>
	/// VIP每日礼物
	/// </summary>
	public const short CG_Show_VipDailyGift = 13642;
	public const short CG_Draw_VipDailyGift = 13644;

	public const short GC_Show_VipDailyGift = 13643;
	public const short GC_Draw_VipDailyGift = 13645;
	/// <summary>
	/// 怪物相关网络协议
	/// </summary>
	public const short CG_War_Start = 13600;
	public const short CG_War_Sweeps = 13601;
	public const short CG_EliteWar_getReward = 13616;
	public const short CG_HardWave_getReward = 13620;
	public const short CG_War_End = 13605;
	public const short CG_War_Info = 13607;
	public const short CG_War_Hero_In = 13609;
	public const short CG_War_getReward = 13611;
	public const short CG_Reset_WaveInfo = 13613;
	public const short CG_Buy_EliteWaveTimes = 13615;
	public const short CG_Buy_HardWaveTimes = 13622;
	/// <summary>
	/// The war report pair 13800/13801 lies next to the invitation block, which starts at 13803,
	/// rather than in the 13600 war range.
	/// </summary>
	public const short CG_War_Report = 13800;
	public const short CG_Pvp_CheckInfo = 13625;
	/// <summary>
	/// 驻守
	/// </summary>
	public const short CG_Show_StationedInfo = 13646;
	public const short CG_StationedInfo = 13651;
	public const short CG_AddTime_StationedInfo = 13652;
	public const short CG_Income_StationedInfo = 13647;
	public const short CG_Cancel_StationedInfo = 13654;
	public const short CG_QuickIncome_StationedInfo = 13649;
	public const short CG_QuickGarrison_StationedInfo = 13655;

	/// <summary>
	/// The war GC values are declared together with the stationed GC values, so GC_War_Level 13640
	/// and GC_QuickGarrison_StationedInfo 13656 appear in the same list.
	/// </summary>
	public const short GC_War_Level = 13640;
	public const short GC_War_Update_Level = 13641;
	public const short GC_War_Start = 13602;
	public const short GC_War_Xtreme_Info = 13603;
	public const short GC_UpdateWar_Xtreme_Info = 13604;
	public const short GC_UpdateEliteWar_Gift_Info = 13617;
	public const short GC_War_HardWave_Info = 13618;
	public const short GC_UpdateWar_HardWave_Info = 13619;
	public const short GC_UpdateHardWave_Gift_Info = 13621;
	public const short GC_War_End = 13606;
	public const short GC_War_Info = 13608;
	public const short GC_UpdateFirstKill_Info = 13623;
	public const short GC_UpdateMaxWaveCount_Info = 13624;
	public const short GC_War_Hero_In = 13610;
	public const short GC_War_getReward = 13612;
	public const short GC_Reset_WaveInfo = 13614;
	public const short GC_War_Report = 13801;
	public const short GC_Update_WavePvp = 13626;
	public const short GC_AddTime_StationedInfo = 13653;
	public const short GC_Update_StationedInfo = 13648;
	public const short GC_QuickIncome_StationedInfo = 13650;
	public const short GC_QuickGarrison_StationedInfo = 13656;
	
    /// <summary>
    /// 收获请求与刷新挂机收益 20160524
    /// </summary>
    public const short CG_On_Hook_Info = 13659;
    public const short CG_Get_On_Hook_Reward = 13661;
    /// <summary>
    /// 切换挂机关卡 20160605
    /// </summary>
    public const short CG_Change_On_Hook_WaveId = 13663;
    public const short CG_Change_Battle_Array = 13665;//CG请求编辑阵型
    public const short CG_Get_War_Star_Reward = 13667;//CG通关星星领取
    public const short CG_Show_War_Star_Reward = 13669;//CG通关星星领取信息

    public const short GC_On_Hook_Info = 13660;
    public const short GC_Get_On_Hook_Reward = 13662;
    public const short GC_Change_On_Hook_WaveId = 13664;
    public const short GC_Change_Battle_Array = 13666;//GC请求编辑阵型
    public const short GC_Get_War_Star_Reward = 13668;//GC通关星星领取
    public const short GC_Show_War_Star_Reward = 13670;//GC通关星星领取信息

    /// <summary>
    /// The fight scene request 13657 is answered at 13658, just below the on-hook block. Leave,
    /// start and restart continue at 13671 to 13676 after the on-hook IDs.
    /// </summary>
    public const short CG_GetInto_Fight_Scene = 13657;//20160711 CG进入战斗场景
    public const short CG_Leave_Fight_Scene = 13671;//20160711 CG离开战斗场景
    public const short CG_Start_Fight = 13673;//30160711 CG点击开始战斗
    public const short CG_Restart_Fight = 13675;//20160719 CG再次战斗

    public const short GC_GetInto_Fight_Scene = 13658;//20160711 GC通知进入战斗
    public const short GC_Leave_Fight_Scene = 13672;//20160711 GC通知离开战斗场景
    public const short GC_Start_Fight = 13674;//30160711 GC通知点击开始战斗
    public const short GC_Restart_Fight = 13676;//20160719 GC通知再次战斗
    /// <summary>
    /// GC_Init_Battle_Array (13677) is a GC value with no CG partner. Under its existing comment,
    /// two heroes would give two semicolon-separated groups of four comma-separated fields.
    /// </summary>
    public const short GC_Init_Battle_Array = 13677;//GC通知初始化战斗对象,多个英雄用;分隔 ID,Type,HeroId,HeroType;

    /// <summary>
    /// 招募陌生人，活动副本
    /// </summary>
    public const short CG_WarDaily_ChallengeTimes = 13700;
	public const short CG_WarDaily_Challenge = 13702;
	public const short CG_WarDaily_End = 13704;
	public const short CG_WarDaily_Buy = 13705;
	public const short CG_WarDaily_Hero_In = 13706;
	public const short CG_WarDaily_Show_Hero = 13708;
	public const short CG_WarDaily_Info = 13710;
	public const short CG_WarDaily_Sweeps = 13712;

	public const short GC_WarDaily_ChallengeTimes = 13701;
	public const short GC_WarDaily_Challenge = 13703;
	public const short GC_WarDaily_Hero_In = 13707;
	public const short GC_WarDaily_Show_Hero = 13709;
	/// <summary>
	/// GC_Update_WarDailyPvp takes 13627 from the war range, directly after GC_Update_WavePvp
	/// 13626, rather than a value in the 13700 block.
	/// </summary>
	public const short GC_Update_WarDailyPvp = 13627;
	public const short GC_WarDaily_Info = 13711;

	/// <summary>
	/// 怪物历史战绩
	/// </summary>
	public const short CG_WarHighest_Enter = 13628;
	public const short CG_WarHighest_Wave = 13631;
	public const short CG_WarHighest_Hero_In = 13638;
	public const short CG_WarHighest_Start = 13634;
	public const short CG_WarHighest_Rank = 13636;

	public const short GC_WarHighest_Enter = 13629;
	public const short GC_WarHighest_Update = 13630;
	public const short GC_WarHighest_Wave = 13632;
	public const short GC_WarHighest_Wave_Update = 13633;
	public const short GC_WarHighest_Hero_In = 13639;
	public const short GC_WarHighest_Start = 13635;
	public const short GC_WarHighest_Rank = 13637;


	/// <summary>
	/// 无核之境的无核之心
	/// </summary>
	public const short CG_DiamondClon_Betting = 20400;
	public const short CG_DiamondClon_Broad = 20402;

	public const short GC_DiamondClon_Betting = 20401;
	public const short GC_DiamondClon_Broad = 20403;
	public const short GC_Get_DiamondClonInfo = 20404;

	/// <summary>
	///点金/冶金术
	/// </summary>
	public const short CG_Show_Goldmetallurgy = 14300;
	public const short CG_Receive_Goldmetallurgy = 14302;

	public const short GC_Show_Goldmetallurgy = 14301;
	public const short GC_Receive_Goldmetallurgy = 14303;

	/// <summary>
	///精英副本
	/// </summary>
	public const short CG_Elisitcopy_Info = 14400;
	public const short CG_Elisitcopy_open = 14402;
	public const short CG_Elisitcopy_openBox = 14407;
	public const short CG_Elisitcopy_finish = 14410;
	public const short CG_Elisitcopy_nextIn = 14414;

	public const short GC_Elisitcopy_Info = 14401;
	public const short GC_Elisitcopy_open = 14403;
	public const short GC_Elisitcopy_openBox = 14406;
	public const short GC_Elisitcopy_finish = 14411;
    public const short GC_Elisitcopy_nextIn = 14415;
}
