/*
 * Keeps the static hero-to-tower layout for the current battle. A per-battle-type Init*Post method
 * fills or clears the layout list, which maps a tower coordId to a hero key. InitTowerDataList
 * then places heroes on the battle's towers from that list, builds heroList of selectable heroes
 * and marks which of them are free. HeroIn and HeroOut move heroes later in the battle, edit the
 * same layout and set isXYInfoChanged. SendHeroXyToServer reports the edited layout afterwards,
 * and Release clears the state between levels.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelTowerHero : MonoBehaviour
{
    /// <summary>
    /// CopyHeroXyList puts references from the data centers' lists in here, so key changes made by
    /// SetHeroXYInfo also show in those shared objects. Add and Remove only affect this list.
    /// </summary>
    private static List<HeroXYInfo> curHeroXyInfoList = new List<HeroXYInfo>();          // 当前地图的英雄
    /// <summary>
    /// Used instead of curHeroXyInfoList whenever isEliteBattle is true. Normal battles whose wave
    /// template is elite fill it from eliteHeroXYInfoList.
    /// </summary>
    private static List<HeroXYInfo> curHardWaveHeroInfoList = new List<HeroXYInfo>();    // 当前地图的困难波次英雄
    /// <summary>
    /// Selectable heroes, rebuilt by RefreshHeros. RefreshFreeHeros sets isFree on each entry, and
    /// CheckCanSendInHero and SetRecommendHero read it.
    /// </summary>
    public static List<TowerHeroData> heroList = new List<TowerHeroData>();
    private static bool isEliteBattle = false;

    public static bool isInited;                // 是否初始化数据
    public static bool isXYInfoChanged = false; // 进入关卡布阵，如果发生布阵改变则为true，返回关卡列表的时候发送协议
    public static BattleType battleType;        // 此关卡类型
    public static bool isNightmareBattle;       // 是否是噩梦关卡
    public static bool hasRemainTower;          // 是否还有空余塔位
    public static bool canSendInHero;           // 是否可以装配英雄
    /// <summary>
    /// Read from the wave template in SendHeroToTower.
    /// </summary>
    public static int heroCountLimit;
    /// <summary>
    /// Recounted by RefreshFreeHeros; heroCountOnTowerShouSha counts only the helper entries
    /// (isShouSha) among them.
    /// </summary>
    public static int heroCountOnTower;
    public static int heroCountOnTowerShouSha;

    /// <summary>
    /// force sets isInited before the type-specific init runs. With force true the towers are
    /// filled even if that init returned early for missing data. With false they are filled only
    /// when the init found its data and set isInited. The return value tells the caller whether
    /// tower data was built.
    /// </summary>
    public static bool Init(bool force)
    {
        isInited = force;
        // Cached so that SendHeroToTower and RefreshHeros branch on the type this level was
        // initialised with.
        battleType = Main.battleType;
        switch (Main.battleType)
        {
            case BattleType.CLUB_BATTLE: InitClubPost(); break;
            case BattleType.DAILY_BATTLE: InitDailyPost(); break;
            case BattleType.WARHIGHEST_BATTLE: InitWarHighestPost(); break;
            case BattleType.TEAMFIGHTING_BATTLE: InitTeamFightingPost(); break;
            case BattleType.ELITE_BATTLE: InitElitePost(); break;
            // Normal battles and any unlisted type share the normal path.
            case BattleType.NORMAL_BATTLE:
            default: InitNormalPost(); break;
        }
        if (isInited) InitTowerDataList();

        return isInited;
    }

    public static void Release()
    {
        isInited = false;
        curHeroXyInfoList.Clear();
        curHardWaveHeroInfoList.Clear();
        heroList.Clear();
    }

    public static void InitClubPost()
    {
        isNightmareBattle = false;
        isEliteBattle = false;
        ClubCastleInfo castle = ClubBattleDataCenter.GetMyCastleInfo();
        if (castle == null) return;
        curHeroXyInfoList.Clear();
        CopyHeroXyList(castle.heroXYInfoPveList, curHeroXyInfoList);
        isInited = true;
    }

    public static void InitNormalPost()
    {
        // The wave template sets the nightmare and elite flags before the level check, so both
        // flags are updated even when levelInfo is missing.
        BattleNormalSetVO battleSetInfo = BattleNormalSetVODataCenter.GetTemplateVO(Main.waveID);
        isNightmareBattle = EnumCollection.IsNightmare(battleSetInfo);
        isEliteBattle = EnumCollection.IsElite(battleSetInfo);
        var levelInfo = BattleFieldDataCenter.GetLevelInfo(Main.levelID);
        if (levelInfo == null) return;
        curHeroXyInfoList.Clear();
        curHardWaveHeroInfoList.Clear();
        // Elite waves copy the separate elite layout into the hard-wave list and leave
        // curHeroXyInfoList empty; normal waves do the reverse.
        if (isEliteBattle)
            CopyHeroXyList(levelInfo.eliteHeroXYInfoList, curHardWaveHeroInfoList);
        else
            CopyHeroXyList(levelInfo.HeroXYInfoList, curHeroXyInfoList);
        isInited = true;
    }

    public static void InitElitePost()
    {
        BattleNormalSetVO battleSetInfo = BattleNormalSetVODataCenter.GetTemplateVO(Main.waveID);
        isNightmareBattle = EnumCollection.IsNightmare(battleSetInfo);

        var levelInfo = BattleFieldDataCenter.GetLevelInfo(Main.levelID);
        if (levelInfo == null) return;
        // Both layout lists are left empty, so SendHeroToTower finds no saved entry and places no
        // heroes for this type.
        curHeroXyInfoList.Clear();
        curHardWaveHeroInfoList.Clear();
        isInited = true;
    }

    public static void InitDailyPost()
    {
        isNightmareBattle = false;
        isEliteBattle = false;
        // Without the daily hero message the method returns before clearing, so isInited and the
        // previous layout stay as they were.
        if (DailyInstanceDataCenter.warDailyShowHeroMsg == null) return;
        curHeroXyInfoList.Clear();
        CopyHeroXyList(DailyInstanceDataCenter.warDailyShowHeroMsg.HeroXYInfoList, curHeroXyInfoList);
        isInited = true;
    }

    public static void InitWarHighestPost()
    {
        isNightmareBattle = false;
        isEliteBattle = false;

        curHeroXyInfoList.Clear();
        CopyHeroXyList(WarhighestDataCenter.GetHeroXYinfo(WarhighestDataCenter.curEnterLevelID), curHeroXyInfoList);
        isInited = true;
    }

    public static void InitTeamFightingPost()
    {
        isNightmareBattle = false;
        isEliteBattle = false;
        // Team fighting starts with no saved layout, so its heroes are placed only through HeroIn.
        curHeroXyInfoList.Clear();
        isInited = true;
    }

    /// <summary>
    /// The order matters. heroList must be rebuilt, and heroes must already be on towers, before
    /// RefreshFreeHeros can mark entries as taken.
    /// </summary>
    public static void InitTowerDataList()
    {
        SendHeroToTower();
        RefreshHeros();
        RefreshFreeHeros();
        LevelManagerBattle.instance.RefreshTowerShow();
    }

    /// <summary>
    /// Walks every tower and, for each empty tower with a saved layout entry, creates the stored
    /// hero from the data source of the current battle type. Nightmare battles place no heroes. On
    /// normal battles, entries outside the formation or over the limit are dropped from the layout.
    /// </summary>
    public static void SendHeroToTower()
    {
        BattleNormalSetVO battleSetInfo = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);
        heroCountLimit = battleSetInfo.heroCountLimit;
        // Reset here so that only changes made from this placement onward mark the layout for
        // sending.
        isXYInfoChanged = false;
        // Counts the formation heroes tried on normal battles. It rises before CreateHero runs, so
        // a failed creation still uses up one slot of heroCountLimit.
        int contNums = 0;
        foreach (TowerCtrl tower in LevelManagerBattle.towerCtrlList)
        {
            if (tower.myHero == null && (!isNightmareBattle)) // 噩梦关卡不发英雄
            {
                HeroXYInfo xyInfo = GetHeroXyInfoByTowerID(tower.towerID);
                if (xyInfo != null)
                {
                    if (battleType == BattleType.CLUB_BATTLE)
                    {
                        // Club layouts store the helping player's role key in xyInfo.key, matching
                        // the xyKey that RefreshHeros sets for club heroes.
                        ClubHeroHelpInfo otherClubheroHelpInfo = ClubBattleDataCenter.GetHeroInfo(xyInfo.key);
                        if (otherClubheroHelpInfo != null)
                        {
                            if (LevelManagerBattle.instance.CreateHero(tower, otherClubheroHelpInfo.rolekey, (int)otherClubheroHelpInfo.heroDetailed.heroId, otherClubheroHelpInfo.heroDetailed.key) != null)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            Debug.LogError("Cannot find ClubHeroHelpInfo, roleKey=" + xyInfo.key + ", towerID=" + xyInfo.coordId);
                        }
                    }
                    else if (battleType == BattleType.WARHIGHEST_BATTLE)
                    {
                        HeroAttributeBean bean = WarhighestDataCenter.GetHeroBean(xyInfo.key, WarhighestDataCenter.curEnterLevelID);
                        if (bean != null)
                        {
                            LevelManagerBattle.instance.CreateHero(tower, bean.key, (int)bean.heroId, bean.key);
                            continue;
                        }
                    }
                    else if (battleType == BattleType.TEAMFIGHTING_BATTLE)
                    {
                        HeroAttributeBean bean = TeamFightingDataCenter.GetHeroServerDataByKey(xyInfo.key);
                        if (bean != null)
                        {
                            LevelManagerBattle.instance.CreateHero(tower, bean.key, (int)bean.heroId, bean.key);
                            continue;
                        }
                    }
                    else if (battleType == BattleType.ELITE_BATTLE || battleType == BattleType.DAILY_BATTLE)
                    {
                        // Elite and daily battles only place heroes that are still in the player's
                        // arena formation. Other heroes are skipped, but their entries remain.
                        ArenaEmbattleInfo arena = ArenaDataCenter.IsHeroInFormation(xyInfo.key);
                        if (arena == null) continue;
                        HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(xyInfo.key);
                        if (heroData != null)
                        {
                            LevelManagerBattle.instance.CreateHero(tower, RoleDataCenter.roleInfoData.roleInfoBean.roleKey, (int)heroData.heroServerData.heroId, heroData.heroServerData.key);
                            continue;
                        }
                    }
                    else
                    {
                        // Locked or hidden towers keep their entry and get no hero.
                        if (!tower.isLockOrHide)
                        {
                            ArenaEmbattleInfo arena = ArenaDataCenter.IsHeroInFormation(xyInfo.key);
                            // Example: with heroCountLimit 3 and four formation entries on open
                            // towers, the first three visited are created and the fourth entry is
                            // removed.
                            if (arena != null && contNums < heroCountLimit)
                            {
                                contNums++;
                                if (LevelManagerBattle.instance.CreateHero(tower, RoleDataCenter.roleInfoData.roleInfoBean.roleKey, arena.heroId, arena.heroKey) != null)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                // Removing from the layout list is fine here because the loop
                                // enumerates towerCtrlList, not this list. isXYInfoChanged makes
                                // SendHeroXyToServer report the trimmed layout.
                                if (isEliteBattle)
                                    LevelTowerHero.curHardWaveHeroInfoList.Remove(xyInfo);
                                else
                                    LevelTowerHero.curHeroXyInfoList.Remove(xyInfo);
                                isXYInfoChanged = true;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds heroList from the source for the current battle type and skips any hero whose
    /// template can't be found. xyKey is later written into layout entries and compared against
    /// tower heroes, so each type sets it from the key its layout uses.
    /// </summary>
    public static void RefreshHeros()
    {
        heroList.Clear();
        switch (battleType)
        {
            case BattleType.CLUB_BATTLE:
                List<ClubHeroHelpInfo> clubHeros = ClubBattleDataCenter.GetCastleHeroList(ClubBattleDataCenter.myCastleId);
                foreach (ClubHeroHelpInfo heroInfo in clubHeros)
                {
                    TowerHeroData heroData = new TowerHeroData();
                    heroData.roleKey = heroInfo.rolekey;
                    heroData.xyKey = heroInfo.rolekey; // 俱乐部用roleKey来对比
                    heroData.isShouSha = false;
                    heroData.heroTemp = HeroTemplateVODataCenter.GetTemplateVO((int)heroInfo.heroDetailed.heroId);
                    if (heroData.heroTemp == null) continue;
                    heroData.heroName = heroInfo.roleName;
                    heroData.heroBean = heroInfo.heroDetailed;
                    heroList.Add(heroData);
                }
                break;
            case BattleType.WARHIGHEST_BATTLE:
                var herolist = WarhighestDataCenter.GetHerolist(WarhighestDataCenter.curEnterLevelID);
                foreach (HeroAttributeBean b in herolist)
                {
                    TowerHeroData myh = new TowerHeroData();
                    myh.roleKey = b.key;
                    myh.xyKey = b.key;
                    myh.isShouSha = false;
                    myh.heroTemp = HeroTemplateVODataCenter.GetTemplateVO((int)b.heroId);
                    if (myh.heroTemp == null) continue;
                    // Highest-mode entries use the hero key for both roleKey and xyKey, and take
                    // the display name from the template.
                    myh.heroName = StormLocalization.Get(myh.heroTemp.nameType);
                    myh.heroBean = b;

                    heroList.Add(myh);
                }

                break;
            case BattleType.TEAMFIGHTING_BATTLE:
                List<HeroAttributeBean> teamHerols = TeamFightingDataCenter.GetTeamHeroList();
                foreach (HeroAttributeBean teamHeroBean in teamHerols)
                {
                    TowerHeroData heroData = new TowerHeroData();
                    heroData.roleKey = teamHeroBean.key;
                    heroData.xyKey = teamHeroBean.key;
                    heroData.isShouSha = false;
                    heroData.heroTemp = HeroTemplateVODataCenter.GetTemplateVO((int)teamHeroBean.heroId);
                    if (heroData.heroTemp == null) continue;
                    heroData.heroName = StormLocalization.Get(heroData.heroTemp.nameType);
                    heroData.heroBean = teamHeroBean;
                    heroList.Add(heroData);
                }
                break;
            case BattleType.NORMAL_BATTLE:
            case BattleType.ELITE_BATTLE:
            case BattleType.DAILY_BATTLE:
            default:
                // Default path: up to four helper heroes come first, then the player's own heroes
                // that are in the arena formation.
                int heroShoushaCount = 0;
                List<HeroHelpInfo> helpInfos = HeroDataCenter.GetHeroHelpList();
                foreach (HeroHelpInfo helpInfo in helpInfos)
                {
                    TowerHeroData heroData = new TowerHeroData();
                    heroData.roleKey = helpInfo.rolekey;
                    heroData.xyKey = 0; // 邻居的xyKey不会入库，所以为0
                    heroData.isShouSha = true;
                    heroData.heroTemp = HeroTemplateVODataCenter.GetTemplateVO((int)helpInfo.heroDetailed.heroId);
                    if (heroData.heroTemp == null) continue;
                    heroData.heroName = StormLocalization.Get(heroData.heroTemp.nameType);
                    heroData.heroBean = helpInfo.heroDetailed;
                    heroList.Add(heroData);
                    heroShoushaCount++;
                    // The check runs after adding, so the fourth helper is kept and then the loop
                    // stops. For example, six helpers give entries for the first four only.
                    if (heroShoushaCount >= 4)
                        break;
                }
                List<HeroData> heroDataList = HeroDataCenter.GetHeroData(0);
                List<ArenaEmbattleInfo> myArena = ArenaDataCenter.GetMyFormation();
                bool isShow;
                foreach (HeroData data in heroDataList)
                {
                    if (data.heroTmpl == null) continue;

                    isShow = false;
                    // Formation membership is matched by template hero ID, not by hero key.
                    foreach (ArenaEmbattleInfo info in myArena)
                    {
                        if (data.heroTmpl.heroID == info.heroId)
                        {
                            isShow = true;
                            break;
                        }
                    }

                    if (isShow)
                    {
                        TowerHeroData heroData = new TowerHeroData();
                        heroData.roleKey = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
                        heroData.xyKey = data.heroServerData.key;
                        heroData.isShouSha = false;
                        heroData.heroTemp = data.heroTmpl;
                        if (heroData.heroTemp == null) continue;
                        heroData.heroName = StormLocalization.Get(data.heroTmpl.nameType);
                        heroData.heroBean = data.heroServerData;
                        heroList.Add(heroData);
                    }
                }
                break;

        }
    }

    /// <summary>
    /// Replaces any hero on the tower with towerHeroData's hero, then refreshes the free flags and
    /// tower visuals. Outside nightmare battles it also records the tower-to-xyKey pair in the
    /// layout. Returns the tower's new hero, or null with no changes when the current hero exists
    /// but isn't initialised yet.
    /// </summary>
    public static HeroAI HeroIn(TowerCtrl towerCtrl, TowerHeroData towerHeroData)
    { 
        if (towerCtrl.myHero == null || towerCtrl.myHero.isInited)
        {
            LevelManagerBattle.instance.ClearHero(towerCtrl);
            LevelManagerBattle.instance.SendHero(towerCtrl, towerHeroData.roleKey, (int)towerHeroData.heroBean.heroId, towerHeroData.heroBean.key);
            RefreshFreeHeros();
            LevelManagerBattle.instance.RefreshTowerShow();
            if (!isNightmareBattle)   // 噩梦关卡不发送英雄
                SetHeroXYInfo(towerCtrl, towerHeroData.xyKey);

            return towerCtrl.myHero;
        }

        return null;
    }


    /// <summary>
    /// Updates the key of the entry whose coordId equals the tower ID in the active layout list, or
    /// appends a new entry when the tower has none. Either way the layout is marked changed.
    /// </summary>
    private static void SetHeroXYInfo(TowerCtrl towerCtrl, long key)
    {
        isXYInfoChanged = true;
        if (isEliteBattle)
        {
            foreach (HeroXYInfo heroXY in curHardWaveHeroInfoList)
            {
                if (heroXY.coordId == towerCtrl.towerID)
                {
                    heroXY.key = key;
                    return;
                }
            }
        }
        else
        {
            foreach (HeroXYInfo heroXY in curHeroXyInfoList)
            {
                if (heroXY.coordId == towerCtrl.towerID)
                {
                    heroXY.key = key;
                    return;
                }
            }
        }
        // Reached only when the active list has no entry for this tower.
        HeroXYInfo newHeroInfo = new HeroXYInfo();
        newHeroInfo.key = key;
        newHeroInfo.coordId = towerCtrl.towerID;
        if (isEliteBattle)
            LevelTowerHero.curHardWaveHeroInfoList.Add(newHeroInfo);
        else
            LevelTowerHero.curHeroXyInfoList.Add(newHeroInfo);
    }


    /// <summary>
    /// Clears the tower and its selection, refreshes the free flags and visuals, then drops the
    /// tower's layout entry. Always returns true. That includes nightmare battles, where the layout
    /// is left alone, and towers with no entry, which are only logged.
    /// </summary>
    public static bool HeroOut(TowerCtrl towerCtrl)
    {
        LevelManagerBattle.instance.ClearHero(towerCtrl);
        TowerCtrl.ClearSelectTower();
        RefreshFreeHeros();
        LevelManagerBattle.instance.RefreshTowerShow();
        if (isNightmareBattle) // 噩梦关卡不发送英雄
            return true;
        if (isEliteBattle)
        {
            foreach (HeroXYInfo heroXY in curHardWaveHeroInfoList)
            {
                if (towerCtrl.towerID == heroXY.coordId)
                {
                    isXYInfoChanged = true;
                    // Returning right after Remove ends the foreach, so the changed list is never
                    // enumerated again; doing so would throw.
                    LevelTowerHero.curHardWaveHeroInfoList.Remove(heroXY);
                    return true;
                }
            }
        }
        else
        {
            foreach (HeroXYInfo heroXY in curHeroXyInfoList)
            {
                if (towerCtrl.towerID == heroXY.coordId)
                {
                    isXYInfoChanged = true;
                    LevelTowerHero.curHeroXyInfoList.Remove(heroXY);
                    return true;
                }
            }
        }
        Debug.LogError("HeroOut 塔位上没有英雄。TowerID=" + towerCtrl.towerID);
        return true;
    }

    /// <summary>
    /// Recounts placed heroes from zero on each call. An entry is marked taken when some tower
    /// holds a hero whose key and template ID equal the entry's xyKey and heroId.
    /// </summary>
    public static void RefreshFreeHeros()
    {
        heroCountOnTower = heroCountOnTowerShouSha = 0;
        for (int i = 0; i < heroList.Count; i++)
        {
            if (IsHeroOnTower(heroList[i].xyKey, (int)heroList[i].heroBean.heroId))
            {
                heroCountOnTower++;
                if (heroList[i].isShouSha)
                    heroCountOnTowerShouSha++;
                heroList[i].isFree = false;
            }
            else
            {
                heroList[i].isFree = true;
            }
        }
    }

    public static void CheckHasRemainedTowerPost()
    {
        int towerCount = 0;
        foreach (TowerCtrl tower in LevelManagerBattle.towerCtrlList)
        {
            if (!tower.isLockOrHide)
            {
                towerCount++;
            }
        }
        // All three conditions must hold: unplaced heroes exist, there is room under
        // heroCountLimit, and open towers outnumber placed heroes. Example: 5 heroes, a limit of
        // 3, 4 open towers and 3 placed gives false, because the limit is reached.
        hasRemainTower = heroList.Count > heroCountOnTower && heroCountLimit > heroCountOnTower && towerCount > heroCountOnTower;
    }

    /// <summary>
    /// True as soon as any free hero's build cost fits the current hero resource, which is cast to
    /// int before the comparison.
    /// </summary>
    public static void CheckCanSendInHero()
    {
        int heroRes = (int)LevelManagerBattle.heroRes;
        foreach (TowerHeroData heroData in heroList)
        {
            if (heroData.isFree && heroData.heroTemp.buildRes <= heroRes)
            {
                canSendInHero = true;
                return;
            }
        }
        canSendInHero = false;
    }

    /// <summary>
    /// Both the hero key and the template ID must match, so two heroes of one template with
    /// different keys are told apart.
    /// </summary>
    public static bool IsHeroOnTower(long heroKey, int heroId)
    {
        foreach (TowerCtrl towerCtrl in LevelManagerBattle.towerCtrlList)
        {
            if ((towerCtrl.myHero != null) && (towerCtrl.myHero.heroKey == heroKey) && (towerCtrl.myHero.heroTemp.heroID == heroId))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Compares the last digit of each free hero's heroType with recommendHeroType; for example,
    /// type 23 matches 3. After a match the target becomes 0, so later heroes match only if their
    /// type ends in 0. Every other hero gets isTuiJian cleared.
    /// </summary>
    public static void SetRecommendHero(int recommendHeroType)
    {
        foreach (TowerHeroData heroData in heroList)
        {
            if ((heroData.isFree) && (recommendHeroType == heroData.heroTemp.heroType % 10))
            {
                recommendHeroType = 0;
                heroData.isTuiJian = true;
            }
            else
            {
                heroData.isTuiJian = false;
            }
        }
    }

    /// <summary>
    /// Matches the server hero key on heroBean, not xyKey, and returns the first hit or null.
    /// </summary>
    public static TowerHeroData GetDataByHeroKey(long heroKey)
    {
        foreach (TowerHeroData heroData in heroList)
        {
            if (heroData.heroBean.key == heroKey)
            {
                return heroData;
            }
        }
        return null;
    }

    /// <summary>
    /// Searches the layout list chosen by isEliteBattle and returns the first entry with this
    /// coordId, or null.
    /// </summary>
    public static HeroXYInfo GetHeroXyInfoByTowerID(int coordId)
    {
        if (isEliteBattle)
        {
            foreach (HeroXYInfo xyInfo in curHardWaveHeroInfoList)
            {
                if (xyInfo.coordId == coordId)
                    return xyInfo;
            }
        }
        else
        {
            foreach (HeroXYInfo xyInfo in curHeroXyInfoList)
            {
                if (xyInfo.coordId == coordId)
                    return xyInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Appends the entries themselves, so the target list shares each HeroXYInfo object with the
    /// source. It doesn't clear the target, so callers clear it first.
    /// </summary>
    public static void CopyHeroXyList(List<HeroXYInfo> form, List<HeroXYInfo> to)
    {
        foreach (HeroXYInfo info in form)
        {
            to.Add(info);
        }
    }

    /// <summary>
    /// Reports the layout only when it changed and the battle isn't a nightmare battle. Battle
    /// types without a case below send nothing.
    /// </summary>
    public static void SendHeroXyToServer()
    {
        if (isNightmareBattle) return;
        if (!isXYInfoChanged) return;

        
        
        switch (Main.battleType)
        {
            case BattleType.CLUB_BATTLE:
                // Club layouts are saved and sent only when the castle's isHelp is 1.
                if ((ClubBattleDataCenter.GetMyCastleInfo() != null) && (ClubBattleDataCenter.GetMyCastleInfo().isHelp == 1))
                {
                    ClubBattleDataCenter.SetMyCastlePveHero(curHeroXyInfoList);
                    ClubBattleCGMessage.CG_Club_Battle_Pve_HeroIn(ClubDataCenter.clubInfo.id, ClubBattleDataCenter.myCastleId, curHeroXyInfoList);
                }
                break;
            case BattleType.NORMAL_BATTLE:
                // Elite waves run as NORMAL_BATTLE, so the hard-wave list is chosen here. In both
                // branches the local level cache is updated before the hero-in request is sent.
                if (isEliteBattle)
                {
                    BattleFieldDataCenter.SetLevelInfo(Main.levelID, curHardWaveHeroInfoList, true);
                    WarCGMessage.CG_War_Hero_In(Main.levelID, Main.waveID, curHardWaveHeroInfoList);
                }
                else
                {
                    BattleFieldDataCenter.SetLevelInfo(Main.levelID, curHeroXyInfoList);
                    WarCGMessage.CG_War_Hero_In(Main.levelID, Main.waveID, curHeroXyInfoList);
                }
                break;
            case BattleType.DAILY_BATTLE:
                WarDailyCGMessage.CG_WarDaily_Hero_In(DailyInstanceDataCenter.curInstance.instanceType, curHeroXyInfoList);
                break;
            case BattleType.WARHIGHEST_BATTLE:
                WarhighestCGMessage.CG_WarHighest_Hero_In(Main.levelID, curHeroXyInfoList, true);
                break;
        }
    }
}
