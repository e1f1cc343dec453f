/// <summary>
/// City buildings use 1 to 21 and club buildings start at 100, leaving room for more city entries
/// below 100.
/// </summary>
public enum EmBuildingName
{
	None = 0,
    CityInstanceEntrance = 1, //副本
    CityArena = 2,            //竞技场
    CityJuXianTai = 3,        //聚贤台
    CityKunLunMirror = 4,     //将星录
    CityLunHuiFurnase = 5,    //战灵图
    CityGrabField = 6,         //校场
    CityShop = 7,             //神秘商店
    CityMysteriousShop = 8,   //黑市
    CityInfiniteTower = 9,    //通天塔
    CityMailOffice = 10,      //信箱
    CityGuillotineForMonsters = 11,  //斩妖台
    CityLookForFairy = 12,             //仙遁
    CityClub = 13,              //军团
    CityHarem = 14,              //后宫系统
    CityBlackMarketTip = 15,          //supersale
    CityInstance = 16,                //好友副本（普通关卡）
    CityGodClub = 17,                 //神武殿
    /// <summary>
    /// CityCreationArray at 18 has no description comment.
    /// </summary>
    CityCreationArray = 18,
    CityTreeOfProphet = 19,           //天机
    CitySmithy = 20,                   //冶炼坊
    CityDailyInstance = 21,                   //每日副本

    /// <summary>
    /// Club buildings run from 100 to 109. ClubFight 105 and ClubWar 108 carry the same comment but
    /// are distinct values.
    /// </summary>
    ClubHall = 100,         //军团大厅
    ClubTreasury = 101,     //聚义堂
    ClubContribution = 102, //点将堂
    ClubInstance = 103,     //军团副本
    ClubRedEnvelope = 104,  //发红包
    ClubFight = 105,        //军团战
    ClubNotice = 106,       //军团公告
    ClubShakeDice = 107,    //军团摇骰子
    ClubWar = 108,          //军团战
    Flight = 109,           //飞行控制
}
