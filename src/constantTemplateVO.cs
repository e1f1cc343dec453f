/*
 * Serializable bag of game-wide settings with no behaviour: one object carries every value, almost
 * all as int fields and a few as strings. Whatever loads it fills the public fields directly, and
 * callers read them by name. The class checks nothing, so ranges, min/max or begin/end pairs and
 * the match between numbered fields are left to the reading code. Numbered fields such as
 * newGuideGiftType1 to newGuideGiftNum3 are separate members, not arrays.
 */
using System;

/// <summary>
/// [Serializable] marks the type for serializers that require the attribute; only its public fields
/// carry data, and no explicit constructor or property runs when it is filled.
/// </summary>
[Serializable]
public class constantTemplateVO
{
	/// <summary>
	/// Any field a loader leaves unset keeps the C# default, 0 for ints and null for strings, so
	/// readers cannot tell a missing value from a real 0 and must guard the string fields against
	/// null before using them.
	/// </summary>
	public int id;
	public int time;
	public int angle;
	public int frameRate;
	public int chance;
	public int critChance;
	public int dodge;
	public int parryChance;
	public int blockValue;
	public int parabola;
	public int ejection;
	public int lightningChain;
	public int rangeAtkNumHeight;
	public int angularVelocity;
	public int loseLvCoe;
	public int loseAdjCoe;
	public int attackAnger;
	public int hitAnger;
	/// <summary>
	/// two to six here, and seven further down, are independent fields; picking one by a number
	/// means writing the mapping by hand, for example 4 selects four.
	/// </summary>
	public int two;
	public int three;
	public int four;
	public int five;
	public int six;
	public int heroEnd;
	public int playerEnd;
	public int heroBreach;
	public int refiningLimit;
	public int upperLimit;
	public int mianzhan1;
	public int mianzhan2;
	public int energyConsumption;
	public int promotion;
	public int dailyInstanceConsume;
	public int resolve;
	public int bagCap;
	public int lowExp;
	public int highExp;
	public int worldBoss;
	public int rankingList;
	public int vip;
	public int eliteBattle;
	public int pvpSp;
	public int mammon;
	public int firstRecharge;
	public int greenHeroGrowUp;
	public int blueHeroGrowUp;
	public int strengthInterval;
	public int mpMax;
	public int pretermissionWeapon;
	public int pretermissionHeadpiece;
	public int pretermissionCuirass;
	public int pretermissionShoes;
	public int pretermissionTrump;
	public int pretermissionphylactery;
	public int unbreak;
	public int unbreakDam;
	public int lvupbanlevel;
	public int hornbanlevel;
	public int physicalRecoverTime;
	public int energyRecoverTime;
	public int ornamentsprojectlimit;
	public int initroleicon;
	public int grapMaxLevel;
	public int goalHero;
	public int goalHeroDialogue;
	/// <summary>
	/// Unlike the int time fields around it, this one is a string, so code that wants a number has
	/// to parse it and deal with text that does not parse.
	/// </summary>
	public string worldBossOpenTime;
	public int commonTime;
	public int goalHeroLevel;
	public int highHurple;
	public int mammonNum;
	/// <summary>
	/// growthFundBase, growthFundMin and growthFundMax are three separate ints; nothing here keeps
	/// Min at or below Max, or Base between them.
	/// </summary>
	public int growthFundBase;
	public int growthFundMin;
	public int growthFundMax;
	public int worldBossBattleCount;
	public int worldBossKillgift;
	public int greenHeroID;
	public int blueHeroID;
	public int purpleHeroID1;
	public int purpleHeroID2;
	public int onSaleShopTime;
	public int arenaBaseSpace;
	public int arenaWaveSpace;
	public int worldoutid;
	public int worldoutmax;
	public int worldoutdatacount;
	public int arenaRank;
	public int bluerefiningLimit;
	public int useHornCount;
	public int ornamentobtain;
	public int arenawinexpratio;
	public int arenawingoldratio;
	public int arenaloseexpratio;
	public int arenalosegoldratio;
	public int ornamentwinexpratio;
	public int ornamentwingoldratio;
	public int ornamentloseexpratio;
	public int ornamentlosegoldratio;
	public int hornintervaltime;
	public int hornrequesttime;
	public int hornloginrequesttime;
	/// <summary>
	/// notificationavoidbegintime and notificationavoidendtime are stored as a plain pair; this
	/// class does not order them, so a reader must decide what an end below the begin means.
	/// </summary>
	public int notificationavoidbegintime;
	public int notificationavoidendtime;
	public int hornpanelintervaltime;
	public int sendmsgtimeGap;
	public int emailcount;
	public int hardBattle;
	public int limitpubpoint;
	/// <summary>
	/// The Star1 to Star3 groups here and at eliteBattleTimeStar1 to 3 hold one value per suffix;
	/// code selecting by a star count of 1, 2 or 3 must branch to the matching field itself, and
	/// any other count has no field.
	/// </summary>
	public int hardBattleAidNumStar1;
	public int hardBattleAidNumStar2;
	public int hardBattleAidNumStar3;
	public int towerSpeedThreeVIP;
	public int towerSpeedThreeLevel;
	public int limitpubhero;
	public int bindAccountRoleLev;
	public int worldbossbufftime;
	public int ornamentExp3;
	public int ornamentExp4;
	public int mailpvpnum;
	public int seven;
	public int mysticalLayer;
	public int impress5;
	public int invitegift;
	/// <summary>
	/// The fields ending in correct, through fightpowercorrect2, form one run of ints;
	/// fightpowercorrect2 is its own member with its own value, not a second copy of
	/// fightpowercorrect.
	/// </summary>
	public int atkcorrect;
	public int pdefcorrect;
	public int mdefcorrect;
	public int hpdefcorrect;
	public int critcorrect;
	public int tenacitycorrect;
	public int hitcorrect;
	public int dodgecorrect;
	public int damcorrect;
	public int undamcorrect;
	public int damupcorrect;
	public int damdowncorrect;
	public int fightpowercorrect;
	public int blockcorrect;
	public int stormcorrect;
	public int fightpowercorrect2;
	public int godherotime;
	public int godherogametime;
	public int godherochangetime;
	public int godheroicon;
	public int energyCode;
	public int eliteBattleTimeStar1;
	public int eliteBattleTimeStar2;
	public int eliteBattleTimeStar3;
	public int cluboutmax;
	public int cluboutdatacount;
	public int warhighest_type2_score;
	public int warhighest_type3_score;
	public int clubHornCount;
	public int hornLengthMax;
	/// <summary>
	/// Like mustbevaluemin and mustbevaluemax, and chargefeeLow and chargefeeTop, this min/max pair
	/// is two free ints with no check that the first does not exceed the second.
	/// </summary>
	public int diceHavetodonemin;
	public int diceHavetodonemax;
	public int maxChapterNum;
	public int growupAdvanceLimit;
	public int nextWaveReward;
	public int successiveKill;
	public int bagPage;
	public int newGuidehero;
	public int purpleHeroGrowUp;
	public int redHeroGrowUp;
	public int arenaCD;
	public int arenaSweepNum;
	public int artifactenhanceitemid;
	/// <summary>
	/// artifactenhanceitemcost has separate numbered siblings, artifactenhanceitemcost2 and
	/// artifactenhanceitemcost3, further down; the unnumbered field is not an alias for either.
	/// </summary>
	public int artifactenhanceitemcost;
	public int artifactsuccinctitemid;
	public int artifactenhancereturn;
	public int artifactsuccinctreturn;
	public int artifactfastenhancereturn;
	public int artifactback;
	public int pretermissionArtifact;
	public int artifactsuccinctprompt;
	public int openDays;
	public int refreshTime;
	public int armyBOSS;
	public int armyBOSSNum;
	public int interruptCast;
	public int failstrengthnum;
	public int settlementTime1;
	public int settlementTime2;
	public int chargefeetime;
	public int freetalknum;
	public int chargefeeintervaltime;
	public int mustbevaluemin;
	public int mustbevaluemax;
	public int luckynum;
	public int worshipReward;
	public int petEssence;
	public int petEssenceID;
	public int treasureHuntCountdown;
	public int messageMaxNum;
	public int powerRankTime;
	public int heroRankTime;
	public int chargefeeLow;
	public int chargefeeTop;
	public int allservicerecordmaxnum;
	public int personalrecordmaxnum;
	public int chargeFeeClose;
	public int limitPubVipLevel;
	public int unittime;
	public int helpvalue;
	public int helpproduce;
	public int mymailmaxnum;
	public int allmailmaxnum;
	public int discountValue;
	public int strengthid;
	public int energyid;
	public int vipBattlestart;
	public int initialTask;
	public int warhighest_basescore;
	public int warhighest_monsterscore;
	public int generalCardRed;
	public int generalCardGold;
	public int generalFragmentRed;
	public int generalFragmentGold;
	public int clubDonationIntegralGold;
	public int clubDonationIntegralRed;
	public int clubDonationIntegralPurple;
	public int clubDonationMessageNum;
	public int generalCardPurple;
	public int generalFragmentPurple;
	public int oldYserRecommendTime;
	public int goldenEggItemId;
	public int goldenEggValue;
	public int goldenEggRefreshTime;
	public int goldenEggRefreshCost;
	public int clubWarChallengeNum;
	public int battleReportHeroAddNum;
	public int newGuideGift;
	public int newGuideRedPoint;
	public int happyGOFreeTime;
	public int happyGOItemId;
	public int clubWarTime;
	public int battleHardTime;
	public int artifactenhanceitemcost2;
	public int artifactenhanceitemcost3;
	public int battleHardTime1;
	public int blueDiamondGiftId;
	public int artifactBackId;
	public int ladderRefresh;
	public int moneyTreeStatusId;
	public int ladderRankNum;
	public int ladderVictoryNum;
	public int ladderDefeatedNum;
	public int blackMarketTime;
	public int blackMarketPve;
	public int ornamentsExpNum;
	public int minOrnamentsExpId;
	public int minOrnamentsExpNum;
	public int maxOrnamentsExpId;
	public int maxOrnamentsExpNum;
	public int armyBOSSReduceLv;
	public int worldbossComeTime;
	public int worldbossGoldRatio;
	public int player_name_max;
	public int club_name_max;
	public int club_name_symbol_max;
	public int heroSendGiftStatusId;
	public int antiAddictionTime;
	public int bonusNum;
	public int teamInvite;
	public int teamDissolve;
	public int maxFormationSize;
	public int pvpBattleHeroSize;
	public int mysteryLandCostLife;
	public int mysteryLandLifeRecover;
	public int mysteryLandBuyLifeCost;
	public int mysteryLandBuyLifeNum;
	public int worldbossDamageRatio;
	public int worldbossDamageTime1;
	public int worldbossDamageTime2;
	public int worldbossDamageFreeTime;
	public int armyBossResetNum;
	/// <summary>
	/// Nine fields form three Type/ID/Num triples; values sharing a suffix go together, so changing
	/// one triple means editing all three of its fields.
	/// </summary>
	public int newGuideGiftType1;
	public int newGuideGiftID1;
	public int newGuideGiftNum1;
	public int newGuideGiftType2;
	public int newGuideGiftID2;
	public int newGuideGiftNum2;
	public int newGuideGiftType3;
	public int newGuideGiftID3;
	public int newGuideGiftNum3;
	public int anniversaryBossBattleCount;
	public int anniversaryBossHPTime;
	public int anniversaryBossHP;
	public int anniversaryBossGold;
	public int anniversaryBossGoldSkill;
	public int greenEquipNum;
	public int exclusiveValue;
	public int anniversaryBoss_attack_chance;
	public int anniversaryBoss_attack_cd;
	public int anniversaryBoss_hide_chance;
	public int anniversaryBoss_hide_cd;
	public int anniversarybossMaxGold;
	public int diamondcloneStartTime;
	public int idleTime;
	public int idleMustTime;
	public int idleMaybeTime;
	public int pubRewardPointsVip;
	public int resolveHeroStar;
	public int idleHeroPosition;
	public int idleHero10xRecruit;
	public int idleHeroSpecialRecruit;
	/// <summary>
	/// giftsTime1 to giftsTime3 are three independent ints, read by name rather than by index.
	/// </summary>
	public int giftsTime1;
	public int giftsTime2;
	public int giftsTime3;
	public int freeGoldRefreshTime;
	public int freeGold1Num;
	public int freeGold2Num;
	public int lokiTrickNumber;
	public int lokiTrickKey;
	public int lokiTrickEvent;
	public int lokiTrickKeyNum1;
	public int lokiTrickKeyNum2;
	public int altarSellID;
	public int lokiTrickNumberDayBack;
	public int valhallaShow;
	public int lokiTrickJokerKey;
	public int startDiamond;
	/// <summary>
	/// initialName is one of the few string fields; it, temporaryAssetModel, temporaryAssetTexture,
	/// beginerStepSpecialHero and startItems can be null when unset, unlike the int fields.
	/// </summary>
	public string initialName;
	public int beginerStep01;
	public int beginerStep02;
	public string temporaryAssetModel;
	public string temporaryAssetTexture;
	public int defaultAvatar;
	public int resGrowth;
	public int resGrowthRate;
	public int battleSellPercent;
	public int beginerStepSpecial01;
	public int beginerStepSpecial02;
	public string beginerStepSpecialHero;
	/// <summary>
	/// startItems is text, so whatever structure it carries must be split and parsed by the reading
	/// code, which also has to handle null.
	/// </summary>
	public string startItems;
}
