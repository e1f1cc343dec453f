/*
 * Holds public string constants that name UI panel assets as relative paths such as
 * "City/HeroPanel", plus one prefix, "PanelPrefab/". The class has no methods and no state, so the
 * values work only when other code reads them through the type name. The first segment of each
 * path (City, Global, Battle, Login, Club, WarHighest, Competition, Harem) sets where that asset
 * sits, whatever group heading appears above the line. Every member is const, so the literal is
 * compiled into each caller, and those callers must be rebuilt before an edited value takes
 * effect.
 */
using UnityEngine;

/// <summary>
/// The class is not static but has no instance members, so an instance carries nothing. Const
/// members cannot be read through an instance, so every use is written as UIPanelDefine.Name. The
/// prefix "PanelPrefab/" ends in a slash and no entry starts with one, so joining them, for example
/// PathPanelPrefab + HeroPanel, gives "PanelPrefab/City/HeroPanel" with no doubled slash.
/// </summary>
public class UIPanelDefine
{
    /// <summary>
    /// panel前辍
    /// </summary>
    public const string PathPanelPrefab = "PanelPrefab/";
    /// <summary>
    /// 打开宝箱UI
    /// </summary>
    public const string TreasureRewardPanel = "City/TreasureRewardPanel";
    //主城UI
    public const string MainCityPanel = "City/MainCityUIPanel";
    /// <summary>
    /// Its Club counterpart, SceneUIPanelClub, is "Club/SceneUIPanelClub". The two differ in both
    /// the segment and the file name, so one constant cannot be derived from the other by swapping
    /// text.
    /// </summary>
    public const string SceneUIPanelCity = "City/SceneUIPanelCity";
    public const string StrengthEnergyBuyPanel = "City/StrengthEnergyBuyPanel";
    //英雄主界面
    public const string HeroPanel = "City/HeroPanel";
    public const string HeroInfoPanel = "City/HeroInfoPanel";
    /// <summary>
    /// This entry sits in the hero group, but its value lives under "Global/", not "City/".
    /// heroArrtibutePanel further down holds the identical string, so changing one constant leaves
    /// the other pointing at the old asset.
    /// </summary>
    public const string HeroAttributePanel = "Global/HeroAttributePanel";
    public const string HeroDetailedAttributePanel = "City/HeroDetailedAttributePanel";
    /// <summary>
    /// The value puts "UI" after "Compose", the reverse of the constant's name. heroCompoundPanel,
    /// further down, is "City/HeroCompoundPanel", which is a separate asset.
    /// </summary>
    public const string UIHeroComposePanel = "City/HeroComposeUIPanel";
    public const string HeroChooseEquimentPanel = "City/HeroChooseEquimentPanel";
    /// <summary>
    /// HeroAdvancePanel, further down, points to "City/HeroEvolutionPanel". This success panel
    /// therefore shares no base name with the panel it follows.
    /// </summary>
    public const string HeroAdvanceSuccessPanel = "City/HeroAdvanceSuccessPanel";
    public const string HeroUpgradeSuccessPanel = "City/HeroUpgradeSuccessPanel";
    public const string HeroAwakeningRestitutionPanel = "City/HeroAwakeningRestitutionPanel";
    public const string FormationPanel = "City/FormationPanel";
    /// <summary>
    /// FormationPanel and FormationOthersPanel are two distinct assets. Picking the wrong constant
    /// loads the other layout, not an error.
    /// </summary>
    public const string FormationOthersPanel = "City/FormationOthersPanel";
    public const string ChooseHeroToFormationPanel = "City/ChooseHeroToFormationPanel";
    public const string EquipmentStrengthenMaster = "City/EquipmentStrengthenMaster";
    public const string UIFateTriggerPanel = "City/UIFateTriggerPanel"; //神兵天降
    public const string UIAwakeChoosePanel = "City/UIAwakeChoosePanel";
    public const string UIAwakeModelShowPanel = "City/UIAwakeModelShowPanel";
    public const string ChooseHeroPanel = "City/ChooseHeroPanel";

    //背包界面
    public const string BagPanel = "City/UIBagPanel";
    public const string EquipBagPanel = "City/EquipmentBagPanel";
    /// <summary>
    /// This one is upper case, unlike most names here. The daily task screen, UIDailyTaskPanel,
    /// resolves to "City/DailyTaskPanel", a different asset from "City/TaskPanel".
    /// </summary>
    public const string TASKPANEL = "City/TaskPanel";
    public const string BagBatchUse = "City/BagBatchUse";
    public const string BagMulSell = "City/BagMulSell";
    //穿戴合成界面
    public const string UISynthesePanel = "City/UISynthesePanel";

    //装备打造界面
    public const string EquipCompoundPanel = "City/EquipmentBuildPanel";
    /// <summary>
    /// HeroChooseEquimentPanel, above, is spelled differently and resolves to
    /// "City/HeroChooseEquimentPanel". That makes the two choose-equipment entries separate assets.
    /// </summary>
    public const string ChooseEquipmentPanel = "City/ChooseEquipmentPanel";

    //副本关卡
    public const string UIFbLevelPanel = "City/UIFbLevelPanel";
    public const string FbWaveDetailPanel = "City/FbWaveDetailPanel";
    /// <summary>
    /// The value ends in "UIpanel" with a lower-case p, while nearby entries end in "Panel". The
    /// text must be kept character for character as written.
    /// </summary>
    public const string FbSpecialWaveDetailUIpanel = "City/FbSpecialWaveDetailUIpanel";
    public const string FbSaoDangResultpanel = "City/FbSaoDangResultpanel";
    /// <summary>
    /// FbStarAwardPanel, below, resolves to "City/FbAllStarAwardPanel". The two star-award
    /// constants point to different assets even though their names differ by two letters.
    /// </summary>
    public const string FbStarAwardUIpanel = "City/FbStarAwardUIpanel";
    public const string FbResetUIPanel = "City/FbResetUIPanel";
    public const string FbChallengeUIpanel = "City/FbChallengeUIpanel";
    public const string FbNightmareWaveUIpanel = "City/FbNightmareWaveUIpanel";
    /// <summary>
    /// The value drops "Wave" and adds "UI" compared with the constant name, giving
    /// "FbNightmareAddTimeUIpanel". ChooseHeroFbNightmareWavePanel, next, keeps "Wave".
    /// </summary>
    public const string FbNightmareWaveAddTimePanel = "City/FbNightmareAddTimeUIpanel";
    public const string ChooseHeroFbNightmareWavePanel = "City/ChooseHeroFbNightmareWavePanel";

    public const string FbWaveDetailAwardpanel = "City/FbWaveDetailAwardpanel";
    public const string FbIdleAwardPanel = "City/FbIdleAwardPanel";
    /// <summary>
    /// The value inserts "All", so this is "City/FbAllStarAwardPanel", not "City/FbStarAwardPanel".
    /// </summary>
    public const string FbStarAwardPanel = "City/FbAllStarAwardPanel";
    //解锁条件
    public const string FbLockConditionPanel = "City/ItemDetailTipsPanel_FB";
    /// <summary>
    /// The value is "City/CommonFormationPanel". UICommonFormationPanel, in the Global group,
    /// resolves to "Global/FbFomationPanel", so the two names cannot be swapped.
    /// </summary>
    public const string BattleFormationPanel = "City/CommonFormationPanel";
    public const string FbRankPanel = "City/FbRankPanel";


    //宝物系统
    public const string OrnamentBagPanel = "City/OrnamentBagPanel";
    public const string UIOrnamentPickPanel = "City/OrnamentPickPanel";
    /// <summary>
    /// OrnamentDetailPanel, in the Global group, lives under "Global/". The ornament screens are
    /// therefore split between two segments.
    /// </summary>
    public const string OrnamentQiangDuoResultpanel = "City/OrnamentQiangDuoResultpanel";
    public const string OrnamentStrengthAndRefiningPanel = "City/OrnamentStrengthAndRefiningPanel";
    public const string MaterialOriginPanel = "City/MaterialOriginPanel";
    //招募相关界面
    public const string RecruitPanel = "City/RecruitUIpanel";
    public const string RecruitPreviewPanel = "City/RecruitPreviewUIpanel";
    public const string RecruitResultPanel = "City/RecruitResultUIpanel";
    public const string DirectionalRecruitPanel = "City/DirectionalRecruitEntranceUIpanel";
    /// <summary>
    /// The value of this constant is "DirectionalRecruitUIpanel". DirectionalRecruitPanel, above,
    /// resolves to "DirectionalRecruitEntranceUIpanel". The constant names do not map one-to-one
    /// onto the asset names.
    /// </summary>
    public const string SubstitutionRecruitPanel = "City/DirectionalRecruitUIpanel";
    //邮件界面
    public const string MailPanel = "City/MailPanel";
    //融合商店界面
    public const string CombineShopPanel = "City/CombineShopPanel";
    //竞技场
    public const string ArenaPanel = "City/ArenaPanel";
    public const string ArenaLineUpPanel = "City/ArenaLineUpPanel";
    public const string ArenaRankUpPanel = "City/ArenaRankUpPanel";
    public const string ArenaShop = "City/ArenaShop";
    /// <summary>
    /// ShopMulBuy is placed among the arena entries but carries no "Arena" text in its value.
    /// </summary>
    public const string ShopMulBuy = "City/ShopMulBuy";
    public const string ArenaRankingPanel = "City/ArenaRankingPanel";
    /// <summary>
    /// The value is "City/RoleOwnHeroPanel". ClubMemberDetailInfoPanel resolves to
    /// "Club/ClubRoleOwnHeroPanel", a separate asset under another segment.
    /// </summary>
    public const string RankingOwnHeroPanel = "City/RoleOwnHeroPanel";
    public const string ArenaGoInHigherArenaPanel = "City/ArenaGoInHigherArenaPanel";
    public const string ArenaChallenge5TimesResultpanel = "City/ArenaChallenge5TimesResultpanel";
    //降妖
    public const string DailyInstance = "City/DailyInstance";
    public const string DailyInstanceChoice = "City/DailyInstanceChoice";
    /// <summary>
    /// Here the value gains a "UI" prefix the constant lacks, giving "City/UIDailyBuyChallege".
    /// </summary>
    public const string DailyBuyChallege = "City/UIDailyBuyChallege";
    //无限塔
    public const string InfiniteTowerPanel = "City/InfiniteTowerPanel";
    public const string InfiniteTowerChooseDifficultyPanel = "City/InfiniteTowerChooseDifficultyPanel";
    public const string InfiniteTowerAwardsPreviewPanel = "City/InfiniteTowerAwardsPreviewPanel";
    public const string ClimbRankingPanel = "City/ClimbRankingPanel";
    //世界boss
    public const string WorldBossUIPanel = "City/WorldBossUIPanel";
    //宝物搜寻 
    public const string TreasureUIPanel = "City/TreasureUIPanel";
    //遣散界面
    public const string UIRetrievePanel = "City/RetrievePanel";
    /// <summary>
    /// UIRetrievePanel, above, drops "UI" from its value. This entry keeps it, giving
    /// "City/UIRetrieveResultPanel".
    /// </summary>
    public const string UIRetrieveResultPanel = "City/UIRetrieveResultPanel";
    public const string UIRetrieveBatchUse = "City/RetrieveBatchUse";
    public const string UIEquipListPanel = "City/EquipListPanel";
    public const string EquipEnhanceAndRefiningPanel = "City/EquipEnhanceAndRefiningPanel";
    /// <summary>
    /// The value is "City/TotalRankingPanel", so "Rank" in the name becomes "Ranking" in the path.
    /// </summary>
    public const string UITotalRankPanel = "City/TotalRankingPanel";
    //好友界面
    public const string ImpressPanel = "City/ImpressPanel";
    /// <summary>
    /// OperationActivityPanel, in the operation group, resolves to "City/OperationActivity". That
    /// is a different asset from "City/SignInPanel".
    /// </summary>
    public const string SignInPanel = "City/SignInPanel";
    //赌盘
    public const string BettingPanel = "City/BettingPanel";
    //全服限购
    public const string UITotalShop = "City/TotalShop";
    //灵兽系统
    public const string PetPanel = "City/PetPanel";
    public const string PetUnrealPanel = "City/PetUnrealPanel";
    public const string PetUpSuccessPanel = "City/PetUpSuccessPanel";
    public const string ChooseBeastSoulPanel = "City/ChooseBeastSoulPanel";
    public const string CompoundBeastSoulPanel = "City/CompoundBeastSoulPanel";
    public const string BeastSoulDetailPanel = "City/BeastSoulDetailPanel";
    /// <summary>
    /// This is the only entry in this group whose name does not begin with Pet or BeastSoul-related
    /// text. Its value is still under "City/".
    /// </summary>
    public const string RoleGodBeastDetailPanel = "City/RoleGodBeastDetailPanel";
    //成长基金
    public const string UIGrowthFundPanel = "City/GrowthFundPanel";
    public const string UIGrowthFundResultPanel = "City/GrowthFundResultPanel";
    //充值界面
    public const string UIRechargePanel = "City/RechargePanel";
    //首冲界面
    public const string UIFirstRechargePanel = "City/FirstChargePanel";
    /// <summary>
    /// The value is "City/RechrgeResultPanel". The spelling matches the constant name and must be
    /// kept exactly.
    /// </summary>
    public const string RECHRGERESULTPANEL = "City/RechrgeResultPanel";
    /// <summary>
    /// 月卡界面
    /// </summary>
    public const string UIMonthCardPanel = "City/MonthCardPanel";
    //开启新功能界面
    public const string OpenNewFunctionPanel = "City/OpenNewFunctionPanel";
    //获得武将界面
    public const string GetNewHaremHeroPanel = "City/GetNewHaremHeroPanel";
    //橙将武技书界面
    public const string HeroSkillBook = "City/HeroSkillBook";
    //人物详细界面
    public const string CharacterDetailsInfoPanel = "City/CharacterDetailsInfoPanel";
    //冲级必备
    public const string LevelUpNotePanel = "City/LevelUpNotepanel";
    //活动界面
    public const string ActivityPanel = "City/ActivityPanel";
    /// <summary>
    /// The value is "City/CDKPanel", a plain name-to-path match.
    /// </summary>
    public const string CDKPanel = "City/CDKPanel";
    //修改头像
    public const string ChangeIconPanel = "City/ChangeIconPanel"; //修改头像界面
    //运营活动
    public const string OperationActivityPanel = "City/OperationActivity"; //每日签到活动
    public const string OperationDayDetail = "City/OperationDayDetail";
    public const string OperationActiviyMulBuy = "City/OperationActiviyMulBuy";
    public const string OperationGoldenEggPanel = "City/OperationGoldenEggPanel";
    public const string OperationLimitGodHeroPanel = "City/OperationLimitGodHeroPanel";
    public const string OperationLimitGodHeroInfoPanel = "City/OperationLimitGodHeroInfoPanel";
    public const string OperationSecondsKillPanel = "City/OperationSecondsKillPanel";
    public const string OperationHappyGoPanel = "City/OperationHappyGoPanel"; //全民福利嗨起来 
    /// <summary>
    /// This shares a heading comment with the entry above, but the "_mora" suffix makes it a
    /// separate asset, "City/OperationHappyGoPanel_mora".
    /// </summary>
    public const string OperationHappyGoMorraPanel = "City/OperationHappyGoPanel_mora"; //全民福利嗨起来 
    public const string OperationLimitedTimeOffersPanel = "City/OperationLimitedTimeOffersPanel"; //限时特惠
    /// <summary>
    /// The value carries a "z_" prefix, giving "City/z_TencentHallPanel". That prefix is part of
    /// the asset name, so it must stay.
    /// </summary>
    public const string  OperationTencentActivity = "City/z_TencentHallPanel";    //腾讯大厅专属页面
    public const string OperationChaosBellePanel = "City/OperationChaosBellePanel"; //幽州乱美人活动
    public const string OperationHugeAwardArrivePanel = "City/HugeAwardArrivePanel";  //巨额奖励来袭
    public const string OperationComebackRolePanel = "City/OperationComebackRolePanel"; //折扣英雄超值活动
    /// <summary>
    /// The value is "City/HitDesignerPanel", which shares no words with the constant name after
    /// "Hit".
    /// </summary>
    public const string OperationHitPlannnerPanel = "City/HitDesignerPanel";  //策划来怼
    /// <summary>
    /// This result panel sits in the operation group but lives under "Battle/", unlike its
    /// companion above under "City/".
    /// </summary>
    public const string OperationHitPlannnerResultPanel = "Battle/HitPlannnerResultPanel"; //策划来怼结算
    //广告界面
    public const string UIAdPanel = "City/AdPanel";
    //成就系统
    public const string UIDailyTaskPanel = "City/DailyTaskPanel";
    /// <summary>
    /// DailyTaskBoxAwardPanel and UIDailyTaskPanel are separate assets that both sit under "City/".
    /// </summary>
    public const string DailyTaskBoxAwardPanel = "City/DailyTaskBoxAwardPanel";
    //系统设置
    public const string UIGameSetting = "City/SetUpPanel";
    //强化面板
    public const string StrengthRaisePanel = "City/StrengthRaise";
    //等级排行榜
    public const string LevelRankPanel = "City/LevelRankPanel";
    //战士力排行榜
    public const string PowerRankPanel = "City/PowerRankPanel";
    //问卷调查
    public const string SurveyPanel = "City/SurveyPanel";
    //公会创建
    public const string ClubAddUIPanel = "City/ClubAddUIPanel";
    //公会列表
    public const string ClubCreateUIPanel = "City/ClubCreateUIPanel";
    //开服基金
    public const string UITeamPanel = "City/TeamPanel";
    //开团
    public const string UseHornPanel = "City/UseHornPanel";
    //限定召唤
    public const string LimitRecruitPanel = "City/UILimitRecruitPanel";
    // 功能开启界面
    public const string UIOpenFunctionPanel = "City/OpenFunctionPanel";
    //邀请活动
    public const string InviteActivePanel = "City/InviteActivePanel";
    /// <summary>
    /// UIShareFundPanel and UIShareJumpPanel follow InviteActivePanel, and all three are under
    /// "City/".
    /// </summary>
    public const string UIShareFundPanel = "City/ShareFundPanel";
    public const string UIShareJumpPanel = "City/ShareJumpPanel";
    public const string CompetitiveEntranceUIpanel = "City/CompetitiveEntranceUIpanel";
    /// <summary>
    /// Unlike the other entries here, this one is under "WarHighest/". It joins the two WarHighest
    /// entries further down.
    /// </summary>
    public const string WarHighestRankingPanel = "WarHighest/WarHighestRankingPanel";
    ///主城npc
    public const string TalkPanel = "City/UITalkPanel";
    //战斗日志
    public const string UILogPromptPanel = "City/UILogPromptPanel";
    //主城抽奖系统
    public const string RoulettePanel = "City/RoulettePanel";
    //抽奖奖励
    public const string RoulettleRewardPanel = "City/RoulettleRewardPanel";

    /// <summary>
    /// The value drops the "UI" prefix the constant has, giving "City/RouletteShop".
    /// </summary>
    public const string UIRouletteShop = "City/RouletteShop";
    //临时充值页面
    public const string UITempRechargePanel = "City/UITempRechargePanel";

    /// <summary>
    /// The artifact panels begin here and are all under "City/" except ArtifactShowDetailPanel.
    /// </summary>
    public const string ArtifactStrongerPanel = "City/ArtifactStrongerPanel";
    public const string ArtifactAdvancePanel = "City/ArtifactAdvancePanel";
    
    public const string ArtifactRefinePanel = "City/ArtifactRefinePanel";

    public const string ArtifactBagPanel = "City/ArtifactBagPanel";
    /// <summary>
    /// The value uses "Details" plural, "City/ArtifactDetailsPanel", while the constant says
    /// "Detail".
    /// </summary>
    public const string ArtifactDetailPanel = "City/ArtifactDetailsPanel";
    public const string ArtifactInheritancePanel = "City/ArtifactInheritancePanel";
    public const string ArtifactRefinePreviewPanel = "City/ArtifactRefinePreviewPanel";
    public const string ArtifactSplitResultPanel = "City/ArtifactSplitResultPanel";
    public const string ArtifactPreviewNextArtifactPanel = "City/ArtifactPreviewNextArtifactPanel";
    public const string ArtifactAdvanceSuccessPanel = "City/ArtifactAdvanceSuccessPanel";
    /// <summary>
    /// This is the only artifact entry under "Global/". Moving it to "City/" would change the
    /// resolved path.
    /// </summary>
    public const string ArtifactShowDetailPanel = "Global/ArtifactShowDetailPanel";
    /// <summary>
    /// The constant says "Preview", but the value is "City/ArtifactInheritanceInfoPanel".
    /// ArtifactRefinePreviewPanel, by contrast, keeps "Preview" in its value.
    /// </summary>
    public const string ArtifactInheritancePreview = "City/ArtifactInheritanceInfoPanel";

    //战斗界面
    public const string BattlePanel = "Battle/UIBattlePanel";
    /// <summary>
    /// Every entry in this battle group resolves under "Battle/". The prefixed form of the first
    /// one is "PanelPrefab/Battle/UIBattlePanel".
    /// </summary>
    public const string TalkTips = "Battle/TalkTips";
    public const string BloodPackage = "Battle/BloodPackage";
    public const string PVPResultPanel = "Battle/PVPResultPanel";
    public const string WorldBossResultPanel = "Battle/WorldBossResultPanel";
    public const string FbJieSuanUIpanel = "Battle/FbJieSuanUIpanel";
    public const string UIBattlePausePanel = "Battle/UIBattlePausePanel";
    public const string UIBattleTutorialPanel = "Battle/UIBattleTutorialPanel";
    /// <summary>
    /// The value drops "Fb", giving "Battle/EmptyTowerTip".
    /// </summary>
    public const string FbEmptyTowerTip = "Battle/EmptyTowerTip";
    public const string MonsterTutorial = "Battle/MonsterTutorial";
    public const string BubbleDialoguePanel = "Battle/BubbleDialoguePanel";
    public const string BubblingPanel = "Battle/BubblingPanel";
    public const string UIScreenEffectPanel = "Battle/UIScreenEffectPanel";
    public const string PvpPanel = "Battle/PvpPanel";
    public const string PvpPanelStart = "Battle/PvpPanelStart";
    /// <summary>
    /// The value adds "UI", giving "Battle/UIMassPVPPanel". MassPvpPostPanel, next, uses mixed-case
    /// "Pvp".
    /// </summary>
    public const string MassPVPPanel = "Battle/UIMassPVPPanel";
    public const string MassPvpPostPanel = "Battle/UIMassPvpPostPanel";
    /// <summary>
    /// The value drops "UI", giving "Battle/DailyResultPanel".
    /// </summary>
    public const string UIDailyResultPanel = "Battle/DailyResultPanel";
    public const string ClubFbResultPanel = "Battle/ClubFbResultPanel";

    //登录界面
    public const string UILoginBgPanel = "Login/UILoginBgPanel";
    /// <summary>
    /// Every entry in this login group resolves under "Login/".
    /// </summary>
    public const string UILoginServerPanel = "Login/UILoginServerPanel";
    public const string ChooseLoginTypePanel = "Login/ChooseLoginTypePanel";
    public const string ChooseServerPanel = "Login/ChooseServerPanel";
    public const string ProtectNoticePanel = "Login/ProtectNoticePanel";
    public const string UserAgreenmentPanel = "Login/UserAgreenmentPanel";
    /// <summary>
    /// The value ends in "PanelPanel", "Login/SelectAreaPanelPanel". The string must be kept
    /// exactly as written.
    /// </summary>
    public const string UISelectAreaPanel = "Login/SelectAreaPanelPanel";
    public const string UILoginAndRegistpanel = "Login/LoginAndRegistpanel";
    public const string UIFindPasswordpanel = "Login/FindPasswordpanel";
    /// <summary>
    /// UIBindAccountPanel, in the Global group, resolves to "Global/GuestBindNoticeInGame", a
    /// different asset.
    /// </summary>
    public const string UIBindAccountRegistpanel = "Login/BindAccountRegistpanel";
    public const string UISplashPanel = "Login/UISplashPanel";

    //通用界面
    public const string UIMoneyTipsPanel = "Global/UIMoneyTipsPanel";
    /// <summary>
    /// Most entries in this group resolve under "Global/". WakeUpInPalacePanel and
    /// ZhangFeiVSLvBuPanel, further down, are under "Battle/".
    /// </summary>
    public const string UILogPanel = "Global/UILogPanel";
    public const string UIReconnectPanel = "Global/ReconnectPanel";
    public const string UIGameExit = "Global/GameExitPanel";
    public const string UILuckyValueHintPanel = "Global/UILuckyValueHintPanel";
    /// <summary>
    /// The value uses "JuHePanel" with a capital H and no "Choose", unlike the constant name.
    /// </summary>
    public const string JuheChoosePanel = "Global/JuHePanel";
    /// <summary>
    /// The value is "Global/GuestRegistNotice", with no "Panel" ending.
    /// </summary>
    public const string UIRegistAccountNoticePanel = "Global/GuestRegistNotice";
    public const string CommonRewardPanel = "Global/CommonRewardPanel";
    public const string OrnamentDetailPanel = "Global/OrnamentDetailPanel";
    public const string PlayIntroVideoPanel = "Global/PlayIntroVideoPanel";
    public const string UIHelpPanel = "Global/UIHelpPanel";
    public const string IdleRewardPanel = "Global/IdleRewardPanel";
    /// <summary>
    /// The value is "Global/ItemDetailTipsPanel". FbLockConditionPanel resolves to
    /// "City/ItemDetailTipsPanel_FB", a suffixed asset under another segment.
    /// </summary>
    public const string ITEMPOPTIPS = "Global/ItemDetailTipsPanel";
    public const string UICommonTips = "Global/UICommonTipsPanel";
    public const string UIEquipDetailPanel = "Global/EquipDetailPanel";
    /// <summary>
    /// The value is "Global/FbFomationPanel", spelled as written here. BattleFormationPanel
    /// resolves to "City/CommonFormationPanel".
    /// </summary>
    public const string UICommonFormationPanel = "Global/FbFomationPanel";
    public const string UIPlayerHornPanel = "Global/UIPlayerHornPanel";
    public const string UISystemHornPanel = "Global/UISystemHornPanel";
    public const string UICombineHornPanel = "Global/UICombineHornPanel";
    public const string RenamePanel = "Global/RenamePanel";
    public const string BeginnersGuidePanel = "Global/BeginnersGuidePanel";
    public const string DialoguePanel = "Global/DialoguePanel";
    /// <summary>
    /// Both this entry and the next are placed among the Global entries but resolve under
    /// "Battle/".
    /// </summary>
    public const string WakeUpInPalacePanel = "Battle/WakeUpInPalacePanel";
    public const string ZhangFeiVSLvBuPanel = "Battle/ZhangFeiVSLvBuPanel";
    public const string ForceInputCtrl = "Global/ForceInputCtrl";
    public const string Announcement = "Global/Announcement";
    /// <summary>
    /// The value is "Global/GuestBindNoticeInGame". It shares no base name with
    /// UIBindAccountRegistpanel under "Login/".
    /// </summary>
    public const string UIBindAccountPanel = "Global/GuestBindNoticeInGame";
    public const string StorytellingPanel = "Global/StorytellingPanel";
    public const string UICommonlyFragmentPanel = "Global/UICommonlyFragmentPanel";
    public const string UIUpdateVersionPanel = "Global/UIUpdateVersionPanel";
    public const string UIGamePausePanel = "Global/UIGamePausePanel";

    //公会
    public const string ClubMainUIPanel = "Club/ClubMainUIPanel";
    /// <summary>
    /// Every entry in this club group resolves under "Club/". Club entries also reappear among the
    /// boss lines further down.
    /// </summary>
    public const string SceneUIPanelClub = "Club/SceneUIPanelClub";
    public const string ClubDetailInfoPanel = "Club/ClubDetailInfoPanel";
    public const string ClubInfoPanel = "Club/ClubInfoPanel";
    public const string ClubNamePanel = "Club/ClubNamePanel";
    public const string ClubJoinSettingPanel = "Club/ClubJoinSettingPanel";
    public const string ClubInputNoticePanel = "Club/ClubInputNoticePanel";
    public const string ShakeDicePanel = "Club/ShakeDicePanel";
    public const string ClubShakeDiceRankPanel = "Club/ClubShakeDiceRankPanel";
    /// <summary>
    /// The value is "Club/Clubcontribution", with a lower-case c and no "Panel" ending.
    /// </summary>
    public const string ClubContributePanel = "Club/Clubcontribution";
    public const string ClubBoxRewardPanel = "Club/ClubBoxRewardPanel";
    public const string UIClubShopPanel = "Club/ClubShop";
    /// <summary>
    /// The value is "Club/ClubRoleOwnHeroPanel", the club-side counterpart of
    /// "City/RoleOwnHeroPanel".
    /// </summary>
    public const string ClubMemberDetailInfoPanel = "Club/ClubRoleOwnHeroPanel";
    public const string ClubRedPacket = "Club/ClubRedPacket";
    public const string ClubRedPacketSendChoosePanel = "Club/ClubRedPacketSendChoosePanel";
    public const string ClubRPPickRankListPanel = "Club/ClubRPPickRankListPanel";
    public const string ClubRPPickTotalRankPanel = "Club/ClubRPPickTotalRankPanel";
    public const string ClubRPSendTotalRankPanel = "Club/ClubRPSendTotalRankPanel";
    public const string ClubFBSelectedLevelPanel = "Club/ClubFBSelectedLevelPanel";
    public const string ClubFbEntrancePanel = "Club/ClubFbEntrancePanel";
    public const string ClubFbPVPPanel = "Club/ClubFbPVPPanel";
    public const string ClubFbPvpLineUpPanel = "Club/ClubFbPvpLineUpPanel";
    public const string ClubFbHelpHeroPanel = "Club/ClubFbHelpHeroPanel";
    public const string ClubFBRankPanel = "Club/ClubFBRankPanel";
    public const string ClubDonationPanel = "Club/ClubDonationPanel";
    public const string ClubDonationChooseHeroPanel = "Club/ClubDonationChooseHeroPanel";
    /// <summary>
    /// The constant ends in "Panle", but the value ends in "Panel". Renaming the constant does not
    /// affect the asset path.
    /// </summary>
    public const string ClubDonationRequestInputPanle = "Club/ClubDonationRequestInputPanel";
    public const string ClubDonationReceivedDebrisPanel = "Club/ClubDonationReceivedDebrisPanel";
    public const string ClubDonationThanksPanel = "Club/ClubDonationThanksPanel";
    public const string ClubWarMainPanel = "Club/ClubWarMainPanel";
    public const string ClubWarLineUpPanel = "Club/ClubWarLineUpPanel";
    public const string ClubWarMainBattlePanel = "Club/ClubWarMainBattlePanel";
    public const string ClubWarCityInfoPanel = "Club/ClubWarCityInfoPanel";
    public const string ClubWarSituationDetailsPanel = "Club/ClubWarSituationDetailsPanel";
    public const string ClubWarQueryTheMatchPanel = "Club/ClubWarQueryTheMatchPanel";
    public const string ClubWarRankingPanel = "Club/ClubWarRankingPanel";
    public const string ClubWarAllotPanel = "Club/ClubWarAllotPanel";
    public const string ClubWarDefensiveFormationPanel = "Club/ClubWarDefensiveFormationPanel";
    /// <summary>
    /// The value is "Club/ClubOfficeAwardPanel", with "Office" in place of the name's
    /// "JobAwardMainUI".
    /// </summary>
    public const string ClubJobAwardMainUIPanel = "Club/ClubOfficeAwardPanel";

    /// <summary>
    /// These two and WarHighestRankingPanel are the only entries under "WarHighest/".
    /// </summary>
    public const string WarHighestPVEPanel = "WarHighest/WarHighestPveUIpanel";
    public const string WarHighestChoosePanel = "WarHighest/WarHighestChoosePanel";

    /// <summary>
    /// All six entries in this group resolve under "Competition/".
    /// </summary>
    public const string CompetitionSignUpPanel = "Competition/CompetitionSignUpPanel";
    public const string CompetitionPanel = "Competition/CompetitionPanel";
    public const string CompetitionHeroUpPanel = "Competition/CompetitionHeroUpPanel";
    public const string CompetitionBetPanel = "Competition/CompetitionBetPanel";
    public const string CompetitionRankingPanel = "Competition/CompetitionRankingPanel";
    public const string CompetitionBetChooseType = "Competition/CompetitionBetChooseType";

    /// <summary>
    /// These use "Army" in the constant names but "Club" in the values, for example
    /// "Club/ClubWorldBossUIPanel". WorldBossUIPanel stays under "City/".
    /// </summary>
    public const string ArmyBossUIPanel = "Club/ClubWorldBossUIPanel";
    /// <summary>
    /// The value is "Club/ClubBossPropsPanel", with "Props" where the constant says
    /// "DistributeItem".
    /// </summary>
    public const string ArmyBossDistributeItemPanel = "Club/ClubBossPropsPanel";
    public const string ArmyBossSendItemPanel = "Club/ClubBossSendItemPanel";
    public const string ClubAssignTheTreasurePanel = "Club/ClubAssignTheTreasurePanel";
    public const string ClubWorldBossDonatePanel = "Club/ClubWorldBossDonatePanel";

    //红包
    public const string UIGetRedPacketPanel = "City/UIRedPacketOpenPanel";
    /// <summary>
    /// The value is "City/UIRedPacketResultPanel", with "Result" where the constant says "Detail".
    /// </summary>
    public const string UIRedPacketDetailPanel = "City/UIRedPacketResultPanel";
    /// <summary>
    /// The three open-panel variants differ only by suffix: none, "_cash" and "_spokesperson". Each
    /// suffix is a separate asset.
    /// </summary>
    public const string UIGetCashRedPacketPanel = "City/UIRedPacketOpenPanel_cash";
    public const string UIGetLevelCashRedPacketPanel = "City/UIRedPacketOpenPanel_spokesperson";

    /// <summary>
    /// All six entries in this group resolve under "Harem/".
    /// </summary>
    public const string UIHaremPanel = "Harem/HaremPanel";
    public const string UIHaremSinglePanel = "Harem/HaremSinglePanel";
    public const string UIHaremSleepActivityPanel = "Harem/HaremSleepActivityPanel";
    public const string UIHaremGameTouchPanel = "Harem/UIHaremGameTouchPanel";
    public const string HaremQuickBuyPanel = "Harem/HaremQuickBuyPanel";
    public const string HaremBatchUsePanel = "Harem/HaremBatchUsePanel";

    public const string UIAdvActivityPanel = "City/AdvActivityPanel";
    /// <summary>
    /// These two red packet entries use underscores in both the name and the value.
    /// </summary>
    public const string UIRedPacket_star = "City/UIRedPacket_star";
    public const string UIRedPacket_backmoney = "City/UIRedPacket_backmoney";

    public const string GrabMineDetailPanel = "City/GrabMineDetailPanel";
    public const string GrabMineMessagePanel = "City/GrabMineMessagePanel";
    /// <summary>
    /// The constant and the value are both spelled "GrabMinePanle", so they agree with each other.
    /// </summary>
    public const string GrabMinePanle = "City/GrabMinePanle";
    public const string GrabMineSetTimePanel = "City/GrabMineSetTimePanel";
    public const string GrabMineShopPanel = "City/GrabMineShopPanel";

    /// <summary>
    /// The value is "City/PreferentialRewardsPanel", which shares no words with "BestSell".
    /// </summary>
    public const string BestSellPanel = "City/PreferentialRewardsPanel";
    public const string OperationActivityInstanceMaterialExchangePanel = "City/OperationActivityInstanceMaterialExchangePanel";
    /// <summary>
    /// The value is "City/EquipExchangePanel", which drops the "OperationActivity" part of the
    /// name.
    /// </summary>
    public const string OperationActivityEquipExchangePanel = "City/EquipExchangePanel";
    /// <summary>
    /// This entry, OpenNewFunctionPanel and UIOpenFunctionPanel resolve to three separate "City/"
    /// assets.
    /// </summary>
    public const string NextNewFunctionPanel = "City/NextNewFunctionPanel";
    public const string OperationLevelRecommendedPanel = "City/OperationLevelRecommendedPanel";
    public const string OperationLevelPreferentialPanel = "City/OperationLevelPreferentialPanel";

    /// <summary>
    /// All six TeamFighting entries resolve under "City/" with matching names.
    /// </summary>
    public const string TeamFightingMainPanel = "City/TeamFightingMainPanel";
    public const string TeamFightingInstancePanel = "City/TeamFightingInstancePanel";
    public const string TeamFightingCreateTeamPanel = "City/TeamFightingCreateTeamPanel";
    public const string TeamFightingTeamPanel = "City/TeamFightingTeamPanel";
    public const string TeamFightingDrawPanel = "City/TeamFightingDrawPanel";
    public const string TeamFightingTimePanel = "City/TeamFightingTimePanel";

    /// <summary>
    /// All five of these carry the "z_" prefix in the value. That prefix has to stay for each path
    /// to match its asset.
    /// </summary>
    public const string BlueDiamondRenewalPanel = "City/z_BlueDiamondRenewalPanel";
    public const string BlueDiamondGiftBagPanel = "City/z_BlueDiamondGiftBagPanel";
    public const string YellowDiamondDailyGiftPanel = "City/z_YellowDiamondDailyGiftPanel";
    public const string YellowDiamondNewPlayerGiftPanel = "City/z_YellowDiamondNewPlayerGiftPanel";
    public const string YellowDiamondLvUpGiftPanel = "City/z_YellowDiamondLvUpGiftPanel";

    /// <summary>
    /// The constant says "Labber", but the value is "City/UILadderMatchPanel". The next two entries
    /// add the "_GoHigher" and "_NewSeason" suffixes to that value.
    /// </summary>
    public const string LabberMatchPanel = "City/UILadderMatchPanel";
    public const string LadderMatchPanelGoHigher = "City/UILadderMatchPanel_GoHigher";
    public const string LadderMatchPanelNewSeason = "City/UILadderMatchPanel_NewSeason";

    public const string MoneyTreePanel = "City/MoneyTreePanel";
    /// <summary>
    /// The value uses "Tip" where the constant says "Prompt", giving
    /// "City/BlackMarketOpenTipPanel".
    /// </summary>
    public const string BlackMarketOpenPromptPanel = "City/BlackMarketOpenTipPanel";
    /// <summary>
    /// The value is "City/FBInvite_popUIpanel", which differs in case and underscores from the
    /// constant name.
    /// </summary>
    public const string FB_invite_PopPanel = "City/FBInvite_popUIpanel";

    public const string GoldListRankingSelectPanel = "City/GoldListRankingSelectPanel";
    public const string GoldListRankingPanel = "City/GoldListRankingPanel";
    public const string GoldListRankingAwardPanel = "City/GoldListRankingAwardPanel";

    /// <summary>
    /// The value is "City/HeroGiftAwardUIpanel", with "Award" where the constant says "Box".
    /// </summary>
    public const string HeroGiftBoxPanel = "City/HeroGiftAwardUIpanel";
    public const string HeroGiftUIPanel = "City/HeroGiftUIPanel";
    /// <summary>
    /// FbSaoDangResultpanel resolves to "City/FbSaoDangResultpanel", a separate asset from this
    /// "City/DailySaoDangResultPanel".
    /// </summary>
    public const string DailySaoDangResultPanel = "City/DailySaoDangResultPanel";

    /// <summary>
    /// All five MysteryLand entries resolve under "City/" with matching names.
    /// </summary>
    public const string MysteryLandMainPanel = "City/MysteryLandMainPanel";
    public const string MysteryLandChooseHeroPanel = "City/MysteryLandChooseHeroPanel";
    public const string MysteryLandEventPanel = "City/MysteryLandEventPanel";
    public const string MysteryLandMorraPanel = "City/MysteryLandMorraPanel";
    public const string MysteryLandQuickBuyPanel = "City/MysteryLandQuickBuyPanel";

    /// <summary>
    /// The constant is spelled "Greate", but the value is "City/OperationGreatFeedbackPanel".
    /// </summary>
    public const string OperationGreateFeedback = "City/OperationGreatFeedbackPanel";
    public const string HeroSkinChangePanel = "City/HeroSkinPanel";
    public const string ChooseHeroNeedMaterialItemPanel = "City/ChooseHeroTomaterialPanel";
    /// <summary>
    /// The value is "City/HeroEvolutionPanel", with "Evolution" where the constant says "Advance".
    /// </summary>
    public const string HeroAdvancePanel = "City/HeroEvolutionPanel";
    public const string heroCompoundPanel = "City/HeroCompoundPanel";
    /// <summary>
    /// This holds the same string as HeroAttributePanel, "Global/HeroAttributePanel", so both
    /// constants resolve to one asset.
    /// </summary>
    public const string heroArrtibutePanel = "Global/HeroAttributePanel";
    public const string heroHandBookPanel = "City/HeroHandBookPanel";
    public const string heroStaticSHowPanel = "City/HeroStaticShowPanel";
    public const string SystemGoldMetallurgyPanel = "City/UIGoldMetallurgyPanel";

    /// <summary>
    /// The help, tips and rank variants that follow add underscore suffixes to this base value, for
    /// example "City/EliteCopyPanel_rank".
    /// </summary>
    public const string EliteCopyPanel = "City/EliteCopyPanel";
    public const string EliteCopyPanel_help = "City/EliteCopyPanel_help";
    public const string EliteCopyPanel_tips = "City/EliteCopyPanel_tips";
    public const string EliteCopyPanel_rank = "City/EliteCopyPanel_rank";
}
