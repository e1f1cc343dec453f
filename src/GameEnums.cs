/// <summary>
/// Named integer constants shared across the game code, one enum per concern; none carries
/// behavior, so everything here lives in the values. Every member is given an explicit number, so a
/// cast to or from int yields the listed number whatever the declaration order, and members can be
/// declared out of numeric order. Several enums have no member equal to 0, so a default or
/// uninitialized field of that type holds an unnamed value for which Enum.IsDefined returns false.
/// A few enums skip numbers, and one gives two names the same value.
/// </summary>
public enum EmPayOrderReturnCode
{
    /// <summary>
    /// Two separate blocks share this enum, 6000–6009 and 20200–20212, each opening with its _SUCC
    /// member and then its _FAIL member; any other int still casts to this type without error but
    /// matches no member.
    /// </summary>
    CHARGEORDER_SUCC = 6000,
    CHARGEORDER_FAIL = 6001,
    CHARGEORDER_PASSPORTID_CANNOT_NULL = 6002,
    CHARGEORDER_HUMANID_CANNOT_NULL = 6003,
    CHARGEORDER_SDKUIN_CANNOT_NULL = 6004,
    CHARGEORDER_PRODUCTID_CANNOT_NULL = 6005,
    CHARGEORDER_SERVERID_CANNOT_NULL = 6006,
    CHARGEORDER_GAMECODE_CANNOT_NULL = 6007,
    CHARGEORDER_SAFEMD5_CANNOT_NULL = 6008,
    CHARGEORDER_SAFEMD5_ERROE = 6009,
    QQGAMEBUYGOODS_SUCC = 20200,
    QQGAMEBUYGOODS_FAIL = 20201,
    QQGAMEBUYGOODS_SDKUIN_CANNOT_NULL = 20202,
    QQGAMEBUYGOODS_SDKTOKEN_CANNOT_NULL = 20203,
    QQGAMEBUYGOODS_SDKAPPID_CANNOT_NULL = 20204,
    QQGAMEBUYGOODS_PF_CANNOT_NULL = 20205,
    QQGAMEBUYGOODS_PFKEY_EXCEPTION = 20206,
    QQGAMEBUYGOODS_PAYITEM_CANNOT_NULL = 20207,
    QQGAMEBUYGOODS_GOODSMETA_CANNOT_NULL = 20208,
    QQGAMEBUYGOODS_GOODSURL_CANNOT_NULL = 20209,
    QQGAMEBUYGOODS_GAMECODE_CANNOT_NULL = 20210,
    QQGAMEBUYGOODS_SAFEMD5_CANNOT_NULL = 20211,
    QQGAMEBUYGOODS_SAFEMD5_ERROE = 20212,
}

public enum EmPolygonAreaType
{
    /// <summary>
    /// enemyPath is 0, so a default-valued field of this type reads as enemyPath; there is no
    /// separate empty member.
    /// </summary>
    enemyPath = 0,
    road = 1,
    moveable = 2,
    inaccessible = 3,
}

public enum EmRank
{
    /// <summary>
    /// Only 1 to 3 are named, so default(EmRank) is 0, which has no name here, and Enum.IsDefined
    /// rejects it.
    /// </summary>
    one = 1,
    two = 2,
    three = 3,
}

public enum EmRecommendHeroType
{
    None = 0,
    DPS = 1,
    Tank = 2,
    SUP = 3,
}

public enum EmRecruitItem
{
    HeroToFragment = 0,
    Hero = 1,
    Fragment = 2,
}

public enum EmRecruitType
{
    /// <summary>
    /// Junior, Senior and Top take 1–3 and the members ending in 10 take 4–6, each exactly 3 above
    /// its counterpart (Senior 2, Senior10 5); the two LimitRecruit members continue at 7 and 8.
    /// </summary>
    Junior = 1,
    Senior = 2,
    Top = 3,
    Junior10 = 4,
    Senior10 = 5,
    Top10 = 6,
    LimitRecruitOne = 7,
    LimitRecruitTen = 8,
}

public enum EmRedPointType
{
    /// <summary>
    /// Values run from 1 to 66 without gaps; there is no 0 member, so a default field holds an
    /// unnamed value.
    /// </summary>
    TaskCanFinish = 1,
    OperationActivity = 2,
    ClubRedPoint = 3,
    ClimbTowerHaveReward = 4,
    MailHaveNew = 5,
    GrowthFundCanAward = 6,
    PriceShopUpdate = 7,
    ShareRedPont = 8,
    InviteActive = 9,
    Recruit = 10,
    Lottery = 11,
    TaskDaily = 12,
    VipDailyGift = 13,
    Betting = 14,
    BattleLevelStar = 15,
    EliteLevelStar = 16,
    MysteryShopFreeOpen = 17,
    MonthCardCanAward = 18,
    DailyInstance = 19,
    ClubDonation = 20,
    ClubWar = 21,
    drawphysical = 22,
    BlackMarket = 23,
    LadderMatchReward = 24,
    ChaosBelle = 25,
    TeamFightingReward = 26,
    GUAJI_COPY = 27,
    SignInCanSign = 28,
    GOLDMETALLURGY = 29,
    EliteInstanceHasTili = 30,
    HeroCanComposite = 31,
    FragmentCanComposite = 32,
    GiftCanOpen = 33,
    FlagBeastCanUnlock = 34,
    BattleFieldCanGetStar = 35,
    RecruitCanFree = 36,
    OrnementCanComposite = 37,
    EquipmentCanComposite = 38,
    HeroHasStrongEquip = 39,
    BattleFiledEliteCanFight = 40,
    HeroHasNewPurple = 41,
    TreasureHaveFree = 42,
    FirstRechargeCanGet = 43,
    RewardShopCanBuy = 44,
    PvpHaveStrongHero = 45,
    CanStrengthRaise = 46,
    NewFunctionOpen = 47,
    DailyTaskCanDo = 48,
    BattleWaveSpacialCanFight = 49,
    OperationActiviyModeExchange = 50,
    BattleWaveNightmareCanFight = 51,
    GodBeastSoulCanCompound = 52,
    GodBeastHigherSoulToEquip = 53,
    FormationHeroCouldUpgrade = 54,
    FormationHeroCouldAdvance = 55,
    FormationCouldSendHero = 56,
    FormationHeroHasBetterEquip = 57,
    FormationHeroCouldAwaken = 58,
    FormationHeroCouldStrength = 59,
    LevelRedPacket = 60,
    GrowthFoundation = 61,
    LevelRecommend = 62,
    Survey = 63,
    HeadIcon = 64,
    EliteInstanceHasPhysical = 65,
    UnionChipList = 66,
}

public enum EmSceneType
{
    MainCity = 0,
    PVEBattle = 1,
    PvpPlayer = 2,
    Login = 3,
    UI = 4,
    Club = 5,
    PVPBattle = 6,
    NoBlack = 7,
}

public enum EmSignInStatus
{
    Can = 0,
    Done = 1,
    Expried = 2,
    Charge = 3,
    /// <summary>
    /// CanNot is 9 while the other members stop at 3, leaving 4 to 8 unnamed; Can is 0, so a
    /// default-valued status reads as Can.
    /// </summary>
    CanNot = 9,
}

public enum EmSignInType
{
    sevenDays = 1,
    thirtyDays = 2,
    luxury = 3,
}

public enum EmSlideDirection
{
    left = 0,
    right = 1,
    up = 2,
    down = 3,
}

public enum EmSytemAwardType
{
    TASK = 1,
    MAIL = 2,
    LOTTERY = 3,
    CLIMB = 4,
    ARENA = 5,
    GIFT = 6,
    ACTIVITY = 7,
    TASKDAILY = 8,
    CLUB = 9,
    ELITEWAVESTART = 10,
    INVITATION = 11,
    SHARE = 12,
    CLUBDICE = 13,
    CONTEST = 14,
    TURNTABLE = 15,
    VIPDAILYGIFT = 16,
    ACTIVITYBOX = 17,
    EGG = 18,
    LVRE = 19,
    /// <summary>
    /// Numbering jumps from 19 to 22 and from 23 to 26, so 20, 21, 24 and 25 have no member;
    /// casting one of them gives a value whose ToString is just the digits, such as "20".
    /// </summary>
    HARDWAVE = 22,
    IDLE_AWARD = 23,
    HEROUPSTAR_REBACK = 26,
}

public enum EmTabIndices
{
    None = 0,
    ArenaShop = 100,
    MysteriousShop = 200,
    ClubShop = 300,
    /// <summary>
    /// These three are 101–103, numerically between ArenaShop (100) and MysteriousShop (200) though
    /// declared after ClubShop, so Enum.GetValues lists them right after ArenaShop; integer
    /// division by 100 maps each of them to 1, the same as ArenaShop.
    /// </summary>
    ArenaJuniorShop = 101,
    ArenaSeniorShop = 102,
    ArenaTopShop = 103,
}

public enum EmTalkMsgType
{
    World = 0,
    Club = 1,
    RedPacket = 2,
    Team = 3,
}

public enum EmTimeType
{
    DAY = 0,
    HOUR = 1,
    MINUTE = 2,
}

public enum EmVipPriVilege
{
    /// <summary>
    /// None is -1 and the other members count up from 0 to 12, so a default-valued field holds
    /// StrengthEnergyBuyTimes rather than None.
    /// </summary>
    None = -1,
    StrengthEnergyBuyTimes = 0,
    DailyInstanceChallengeTimes = 1,
    DailyInstanceChallengeBuyTimes = 2,
    MesteryShopRefreshTimes = 3,
    NormalInsanceResetTimes = 4,
    EliteInstanceResetTimes = 5,
    EliteInstanceBuyTimes = 6,
    ImpressPlayTimes = 7,
    NightmareInstanceResetTimes = 8,
    NightmareInstanceBuyTimes = 9,
    ArmyBossRestTimes = 10,
    HornBuyTimes = 11,
    BLackMarketRefreshTimes = 12,
}

public enum EmWinLose
{
    None = 0,
    Win = 1,
    Lose = 2,
}

public enum EnumAniStatus
{
    None = 0,
    LuckyFlyStart = 1,
    LuckyFlyEnd = 2,
    LuckyItemShake = 3,
    LuckyItemFly = 4,
}

public enum EnumCompoundPanelFunc
{
    FuncHandBook = 0,
    FuncCompound = 1,
}

public enum EnumEliteCopyCardType
{
    Unopened = 0,
    Box = 1,
    SpecialEvent = 2,
    EliteMonster = 3,
    Boss = 4,
    JokerBox = 5,
    HappinessBox = 6,
    LoseBox = 7,
    NullBox = 8,
    Null = 9,
}

public enum EnumEliteCopySpecialEvent
{
    Null = 0,
    EndPointHp = 1,
    TowerReduce = 2,
    MonsterWeaken = 3,
    MoneyHalf = 4,
    MoneyDouble = 5,
}

public enum EnumHeroCompoundRedPointType
{
    Type_Hero = 0,
    Type_Material = 1,
}

public enum EnumRewardType
{
    All = 0,
    OneByOne = 1,
}

public enum EventTypeDefine
{
    Login = 0,
    EnterCity = 1,
    EnterBattleField = 2,
    ClearBattleField = 3,
    ReciveTask = 4,
    CompleteTask = 5,
    OpenNewFunction = 6,
    BOSSHp_Half = 7,
    ComeWithBOSS = 8,
    CanComleteTask = 9,
    LevelUp = 10,
    JEWEL_INLAY = 11,
    JEWEL_UPDATA = 12,
    EQUIP_LVUP = 13,
    EQUIP_QualityUp = 14,
    PET_INARM = 15,
    PET_XILIAN = 16,
    PET_GET = 17,
    AVATARCHANGE = 18,
    Skill_LeveUp = 19,
    Mail_GetAward = 20,
    Friend_AddFriend = 21,
    BattleField_Hook = 22,
    World_Boss_Detail = 23,
    PET_LEVELUP = 24,
    /// <summary>
    /// After PET_LEVELUP at 24 the numbering resumes at 30, skips 34 and 35, runs to 50 and
    /// restarts at 100, so 25–29, 34, 35 and 51–99 have no member; Login is 0 and is what a default
    /// value reads as.
    /// </summary>
    GuideCurrentDone = 30,
    GuideCurrentFinish = 31,
    GuideTargetClicked = 32,
    GuideShowPicClicked = 33,
    OnStoryMode = 36,
    OnArriveNPC = 37,
    OnOpenPanel = 38,
    OnClosePanel = 39,
    OnBeginTalkWithNPC = 40,
    OnStartLevel = 41,
    LeaveCity = 42,
    OnHumanDataReceive = 43,
    OnPanelRefreshDone = 44,
    OnShowNewFuncEff = 45,
    OnShowHook = 46,
    OnSelectOffLinePlayer = 47,
    OnTaskDataReceive = 48,
    OnFuncListReceive = 49,
    ControlAppear = 50,
    PET_Advance = 100,
    PET_Decompose = 101,
    PET_Composition = 102,
    PET_Relive = 103,
    GetMoneyNow = 104,
    BattleWin = 105,
    BattleLose = 106,
    LookForOne = 107,
    LookForTen = 108,
    BuySomeItem = 109,
    PlayerRevive = 110,
}

public enum FBWaveOpenState
{
    CLOSE = 0,
    OPEN = 1,
    NEW = 2,
}

public enum FlightPathType
{
    Instant = 1,
    Line = 2,
    Arc = 3,
    Parabola = 4,
}

public enum FlyBallType
{
    /// <summary>
    /// FromToPos and FromPosToPos are both 0 and compare equal, so either name can be written;
    /// ToString on 0 may return either name, so code should not rely on which one comes back.
    /// </summary>
    FromToPos = 0,
    FromPosToPos = 0,
    FromPosAndToPos = 1,
}

public enum FormationType
{
    None = 0,
    Idle = 1,
    NormalBattle = 2,
    /// <summary>
    /// Max is one above NormalBattle, so a loop from 0 while below Max visits None, Idle and
    /// NormalBattle only.
    /// </summary>
    Max = 3,
}

public enum GPUSkinningWrapMode
{
    Once = 0,
    Loop = 1,
}

public enum GameGraphicsType
{
    /// <summary>
    /// HIGH is 0, so a default-valued field means HIGH, not LOW.
    /// </summary>
    HIGH = 0,
    LOW = 1,
}

public enum GameServerStatus
{
    CLOSE = 0,
    NORMAL = 1,
}

public enum GameServerTag
{
    CREATED = 0,
    NEW = 1,
    HOT = 2,
}

public enum GameState
{
    GS_NONE = 0,
    GS_SPLASH = 1,
    GS_LOGIN = 2,
    GS_CITY = 3,
    GS_BATTLE_PVE = 4,
    GS_BATTLE_PVP = 5,
    GS_ARENA = 6,
    GS_TOWER = 7,
    GS_ORNAMENT = 8,
    GS_LEVELMAP = 9,
    GS_CLUB = 10,
    GS_CLUB_BATTLE = 11,
    GS_CLUB_PVE = 12,
    GS_CLUB_PVP = 13,
    GS_WARHIGHEST = 14,
    GS_WARHIGHEST_PVE = 15,
    GS_CLUB_ARMY_BOSS = 16,
    GS_LADDER_MATCH = 17,
    GS_TEAMFIGHTING_PVE = 18,
}

public enum GiftsTemplateModel
{
    Recharge = 1,
    NotRecharge = 2,
}

public enum GoldListRankingStageType
{
    /// <summary>
    /// Members 1 and 2 are the DAY types; after them each TYPE_CONSUME_ member is 3 above the
    /// TYPE_CHARGE_ member with the same suffix (FINALIMPERIAL 3 and 6, PROVINCIAL 5 and 8).
    /// </summary>
    TYPE_CHARGE_DAY = 1,
    TYPE_CONSUME_DAY = 2,
    TYPE_CHARGE_FINALIMPERIAL = 3,
    TYPE_CHARGE_METROPOLITAN = 4,
    TYPE_CHARGE_PROVINCIAL = 5,
    TYPE_CONSUME_FINALIMPERIAL = 6,
    TYPE_CONSUME_METROPOLITAN = 7,
    TYPE_CONSUME_PROVINCIAL = 8,
}

public enum GoldMetallurgyType
{
    FreeGold = 1,
    DiamondGold1 = 2,
    DiamondGold2 = 3,
}

public enum GoldRankingType
{
    CHARGE = 1,
    CONSUME = 2,
}

public enum HeroFormulaType
{
    Compound = 1,
    UpStar = 2,
}

public enum HeroGiftBOXStatus
{
    AlREADYBUY = 0,
    WAITBUY = 1,
    NOBUY = 2,
}

public enum HeroListSortType
{
    SortByPower = 1,
    SortByLevel = 2,
    SortByStar = 3,
    SortByTime = 4,
    /// <summary>
    /// SortById is 10, leaving 5 to 9 unnamed after SortByTime at 4.
    /// </summary>
    SortById = 10,
}

public enum HeroPropertyCampType
{
    Null = 0,
}

public enum HeroSkillPlayType
{
    None = 0,
    HeroSkillCircleRange = 1,
    HeroSkillAroundBody = 2,
    HeroSkillSector = 3,
}

public enum HitPlannnerFaceType
{
    Idle = 1,
    Attack = 2,
    Cast = 3,
    Damage = 4,
}

public enum ImageNumAnchor
{
    Left = 0,
    Center = 1,
    Right = 2,
}

public enum InviteType
{
    /// <summary>
    /// Declaration order differs from value order: ClubTeam is 1 and FriendTeam 2, so
    /// Enum.GetValues yields ClubTeam, FriendTeam, WorldTeam; no member is 0.
    /// </summary>
    FriendTeam = 2,
    ClubTeam = 1,
    WorldTeam = 3,
}

public enum KnockoutState
{
    Begin = 0,
    Audition = 1,
    Top8 = 2,
    Top4 = 3,
    Semifinals = 4,
    finals = 5,
    End = 6,
}

public enum LoadState
{
    LS_IDLE = 0,
    LS_DESTROY_OLD = 1,
    LS_LOAD_LEVEL = 2,
    LS_LOAD_ASSETS = 3,
    LS_FINISH = 4,
    LS_FASTLOAD = 5,
}

public enum LogPanelType
{
    type_01 = 0,
    type_02 = 1,
}

public enum LoginCenterOpType
{
    LOGIN_OP_NONE = 0,
    LOGIN_OP_ACCOUTLOGIN = 1,
    LOGIN_OP_GUESTLOGIN = 2,
    LOGIN_OP_USERREGISTER = 3,
    LOGIN_OP_PHONEREGISTER = 4,
    LOGIN_OP_NORMALOGIN = 5,
    LOING_OP_GETPHONECODE = 6,
    LOGIN_OP_FINDPWD = 7,
}

public enum LoginState
{
    LS_NONE = 0,
    LS_LOGIN_START = 1,
    LS_CHOOSE_LOGIN_TYPE = 2,
    LS_LOGIN_SUCCESS = 3,
    LS_CHOOSE_SERVER = 4,
    LS_USER_AGREENMENT = 5,
    LS_USER_NOTICE = 6,
    LS_NEW_LOGIN_REGIST = 7,
    LS_NEW_REGIST = 8,
    LS_FIND_PASSWORD = 9,
    LS_SWITCH_USER = 10,
    LS_LOING_CENTERSERVER = 11,
    LS_LOGIN_GAMESERVER = 12,
    LS_END = 13,
}

public enum NoticeType
{
    NORMAL = 0,
    HOT = 1,
    NEW = 2,
    END = 3,
}

public enum OperationStatusType
{
    None = 0,
    Hot = 1,
    ChaoZhi = 2,
    XianShi = 3,
}

public enum PetUpSuccessType
{
    PetStarUp = 1,
    PetAdvance = 2,
}

public enum PortalType
{
    Invisible = 0,
    Jump = 1,
    Fly = 2,
}

public enum PushMessageStatus
{
    /// <summary>
    /// ENABLE is declared first but DISABLE is 0, so a default-valued field reads as DISABLE.
    /// </summary>
    ENABLE = 1,
    DISABLE = 0,
}

public enum QQGameEnum
{
    /// <summary>
    /// 20300–20312 overlaps neither the 6000 nor the 20200 block of EmPayOrderReturnCode, so ints
    /// cast from either enum stay distinct.
    /// </summary>
    QQGAMETOKEN_SUCC = 20300,
    QQGAMETOKEN_FAIL = 20301,
    QQGAMETOKEN_PASSPORTID_CANNOT_NULL = 20302,
    QQGAMETOKEN_SDKTOKEN_CANNOT_NULL = 20303,
    QQGAMETOKEN_SDKAPPID_CANNOT_NULL = 20304,
    QQGAMETOKEN_PF_CANNOT_NULL = 20305,
    QQGAMETOKEN_DISCOUNTID_CANNOT_NULL = 20306,
    QQGAMETOKEN_TOKENTYPE_CANNOT_NULL = 20307,
    QQGAMETOKEN_GAMECODE_CANNOT_NULL = 20308,
    QQGAMETOKEN_SAFEMD5_CANNOT_NULL = 20309,
    QQGAMETOKEN_SAFEMD5_ERROE = 20310,
    QQGAMETOKEN_PFKEY_EXCEPTION = 20311,
    QQGAMETOKEN_SERVERID_ERROE = 20312,
}

public enum WelmeRoAniType
{
    DaiJi01 = 0,
    YaoDong01 = 1,
}

public enum RECHARGE_MODE
{
    NORMAL_PAY = 0,
    QQ_BLUE_VIP_PAY = 1,
    QQ_BLUE_VIP_RENEWAL = 2,
}

public enum RecruitPreviewType
{
    LowType = 1,
    HighType = 2,
}

public enum ResidentActivityType
{
    None = 0,
    WeekGiftBag = 1,
    MonthGiftBag = 2,
    GrowUpGiftBag1 = 3,
    GrowUpGiftBag2 = 4,
    CopyGiftBag = 5,
    LevelGiftBag = 6,
}

public enum SceneInteractiveTriggerConditions
{
    /// <summary>
    /// Members 1–12 form three groups of four in the same AI, Player, Or, And order, each group 4
    /// above the last (OnHaveAI 1, OnHaveAICastMagic 5, OnHaveAIDead 9); OnPlayerCastSelfSkill at
    /// 13 stands outside the groups.
    /// </summary>
    OnHaveAI = 1,
    OnHavePlayer = 2,
    OnHaveAIOrPlayer = 3,
    OnHaveAIAndPlayer = 4,
    OnHaveAICastMagic = 5,
    OnHavePlayerCastMagic = 6,
    OnHaveAIOrPlayerCastMagic = 7,
    OnHaveAIAndPlayerCastMagic = 8,
    OnHaveAIDead = 9,
    OnHavePlayerDead = 10,
    OnHaveAIOrPlayerDead = 11,
    OnHaveAIAndPlayerDead = 12,
    OnPlayerCastSelfSkill = 13,
}

public enum ShakeType
{
    None = 0,
    UpDown = 1,
    DownUp = 2,
    LeftRight = 3,
    RightLeft = 4,
    Round = 5,
}

public enum ShareStatu
{
    UNREACH = 0,
    SHARE = 1,
    REWARD = 2,
    GAIN = 3,
}

public enum ShopLimitType
{
    /// <summary>
    /// NoLimit is 1, not 0, so a default-valued field matches no member rather than NoLimit.
    /// </summary>
    NoLimit = 1,
    ForeverLimit = 2,
    DayLimit = 3,
    WeekLimit = 4,
}

public enum ShowBattleNumberType
{
    /// <summary>
    /// SHOW is declared first but NOSHOW is 0, so a default-valued field reads as NOSHOW.
    /// </summary>
    SHOW = 1,
    NOSHOW = 0,
}

public enum SkillAddEffectPoint
{
    TargetHpPercent = 1,
    TargetBuff = 2,
    MyHpPercent = 3,
    MyBuff = 4,
}

public enum SkillEffectPoint
{
    Damage = 1,
    Cure = 2,
    Vampire = 3,
    Counterattack = 4,
    Summon = 5,
    GroundDamage = 6,
    Buff = 7,
    Aura = 8,
    ChangeId = 9,
    GroundCure = 10,
    Revive = 11,
    Taunt = 12,
    SummonShadow = 13,
    SummonShow = 15,
    ShiftShape = 16,
    Attraction = 17,
    ClearBuff = 18,
    CalcBuff = 19,
    HpConvertDmg = 20,
}

public enum SkillRangeCenter
{
    mine = 1,
    worldPoint = 2,
    target = 3,
    enemyPath = 4,
}

public enum SkillRangeType
{
    Null = 0,
    Circle = 1,
    Sector = 2,
    Rectangle = 3,
    Line = 4,
}

public enum SkillSpecialEffect
{
    None = 0,
    Bounce = 1,
    ChainLightning = 2,
    MultiShot = 3,
    Penetrate = 4,
    ChainHeal = 5,
    Follow = 6,
    Ground = 7,
    Screen = 8,
    ScrAuto = 9,
}

public enum SkillTargetType
{
    NoTarget = 0,
    EnemyAll = 1,
    EnemyHpMax = 2,
    EnemyHpMin = 3,
    /// <summary>
    /// FriendAll jumps to 9 and Mine to 14, leaving 4–8, 12 and 13 unnamed; NoTarget is 0 and is
    /// the default.
    /// </summary>
    FriendAll = 9,
    FriendHpMaxLose = 10,
    FriendHpMinLose = 11,
    Mine = 14,
    Target = 15,
}

public enum SkillTriggerConditions
{
    OnAttack = 1,
    BeDodge = 2,
    OnDodge = 3,
    /// <summary>
    /// BeCrit is 5, so 4 has no member; there is also no 0 member.
    /// </summary>
    BeCrit = 5,
    BeParry = 6,
    OnParry = 7,
    BeHpPercent = 8,
    OnHppercent = 9,
    OnDie = 10,
    OnKill = 11,
    OnAttackCount = 12,
    OnPressSkill = 13,
    Always = 14,
    BeAttack = 15,
    OnSomeOneHpNotEnough = 16,
    BeAttackCount = 17,
    BeSkillAttack = 18,
    OnHit = 19,
    OnCastSkill = 20,
    OnPathPercent = 21,
    BeforeSkill = 22,
    AttackTime = 23,
    AttackCount = 24,
    CalcBuffCount = 25,
    RemoveBuffCount = 26,
    HasBuff = 27,
    NonOfUse = 28,
}

public enum SkillType
{
    Normal = 0,
    Active = 1,
    Passive = 2,
    Buff = 3,
}

public enum StarAwardLevel
{
    Level1 = 1,
    Level2 = 2,
    Level3 = 3,
}

public enum TemporaryAssetType
{
    Null = 0,
    Model = 1,
    Texture = 2,
}

public enum TerminalTypeEnum
{
    WEB = 1,
    IPAD = 2,
    IPHONE = 3,
    ANDDROID = 4,
    AND_GPLAY = 5,
    AND_KINDLE = 6,
}

public enum TextType
{
    Character = 0,
    Expression = 1,
}

public enum TowerState
{
    /// <summary>
    /// The low bit is set only on the two Select members (1 and 3) and the next bit only on
    /// TowerHero and TowerHeroSelect (2 and 3), so value &amp; 1 and value &amp; 2 each split the
    /// four states in half.
    /// </summary>
    TowerNoHero = 0,
    TowerNoHeroSelect = 1,
    TowerHero = 2,
    TowerHeroSelect = 3,
}

public enum battleTipsType
{
    Damage = 1,
    Dodge = 2,
    Crit = 3,
    Block = 4,
    Cure = 5,
    CommonTimes = 6,
    Grave = 7,
    Skill = 8,
    Res = 9,
    Score = 10,
    CastInterrupt = 11,
    DeadWord = 12,
}
