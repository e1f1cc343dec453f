/*
 * Holds club battle state in static fields and keeps two views of helper heroes in step:
 * heroHelpInfoDict maps each role key to its info, and castleHeroDict holds per-castle lists
 * ordered by fight power. Four castle slots are filled from the enter-battle message by castleId %
 * 10 - 1. Request methods send messages for the current club. Receive methods store server data,
 * track the local role's castle and notify listeners through DynamicDataCenter.ReceiveData. Heroes
 * seen before their details arrive get a placeholder and a detail request.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClubBattleDataCenter : MonoBehaviour
{
    /// <summary>
    /// Four slots. A castle with id c sits at index c % 10 - 1, so id 23 goes to slot 2. Empty
    /// slots stay null.
    /// </summary>
    public static  ClubCastleInfo[]     clubCastleInfos = new ClubCastleInfo[4];
    public static  Dictionary<long, ClubHeroHelpInfo> heroHelpInfoDict = new Dictionary<long, ClubHeroHelpInfo>();
    /// <summary>
    /// Maps a castle id to its helper heroes, highest fight power first. A castle's list exists
    /// only after GetCastleHeroList has created it, and AddToCastle skips castles that have no
    /// list.
    /// </summary>
    public static  Dictionary<int, List<ClubHeroHelpInfo>> castleHeroDict = new Dictionary<int, List<ClubHeroHelpInfo>>();
    public static  List<ClubBattleRankInfo> clubBattleRankInfoList = new List<ClubBattleRankInfo>();
    public static  UIClubBattleSelectedPanel selectedLvPanel = null;

    public const int CLUB_BATTLE_STATUS_INIT = 0;
    public const int CLUB_BATTLE_STATUS_PREPARE = 1;
    public const int CLUB_BATTLE_STATUS_FIGHTING = 2;

    public const int CLUB_BATTLE_TYPE_PVE = 1;
    public const int CLUB_BATTLE_TYPE_PVP = 2;

    public const int BATTLE_NOTPASSED = 0;
    public const int BATTLE_PASSED = 1;

    /// <summary>
    /// Starts at INIT. ReceiveBattleStatus uses INIT to tell the first status report apart from
    /// later changes.
    /// </summary>
    public static int clubBattleStatus = ClubBattleDataCenter.CLUB_BATTLE_STATUS_INIT; 
    public static int openLevel = 0;
    public static int fightLevel = 0;
    public static int selectLevel = 0;
    public static int castleCount = 0;

    public static GC_War_End_Msg warEndMsg = null;
    public static GC_Club_Battle_FirstKill_Msg firstKillMsg = null;

    /// <summary>
    /// 强制清空数据
    /// </summary>
    public static void RemoveAllData()
    {
        // openLevel, fightLevel, selectLevel, warEndMsg and firstKillMsg keep their values through
        // this reset.
        castleCount = 0;
        for (int i = 0; i < 4; i++)
        {
            clubCastleInfos[i] = null;
        }
        clubBattleRankInfoList.Clear();
        selectedLvPanel = null;
        clubBattleStatus = ClubBattleDataCenter.CLUB_BATTLE_STATUS_INIT;
        ClearHelpHero();
    }

    /// <summary>
    /// Castle of the local role's helper hero. The value -1 means none, which IsMyHeroHelped checks
    /// for and GetCastleInfo never finds.
    /// </summary>
    public static int myCastleId = -1;
    public static int myInspireCount = 0;
    public static bool isMyBattlePassed = false;

    static private void ClearHelpHero()
    {
        myCastleId = -1;
        myInspireCount = 0;
        isMyBattlePassed = false;
        heroHelpInfoDict.Clear();
        castleHeroDict.Clear();
    }
    public static bool IsFighting()
    {
        return clubBattleStatus == ClubBattleDataCenter.CLUB_BATTLE_STATUS_FIGHTING;
    }
    
    public static bool IsMyHeroHelped()
    {
        return myCastleId >= 0;
    }
    
    public static string GetHeroRoleName(long roleKey)
    {
        // Returns the text "Error" instead of throwing when the role is unknown or its entry is
        // null.
        if(!heroHelpInfoDict.ContainsKey(roleKey) || heroHelpInfoDict[roleKey] == null)
        {
            return "Error";
        }
        return heroHelpInfoDict[roleKey].roleName;
    }
    
    public static ClubHeroHelpInfo GetHeroInfo(long roleKey)
    {
        // Uses the indexer, so an unknown role key throws KeyNotFoundException.
        return heroHelpInfoDict[roleKey];
    }

    public static ClubHeroHelpInfo CreateHeroHelpInfo(long roleKey)
    {
        // Returns an existing entry unchanged. Otherwise it creates a placeholder with castleId
        // -1, which AddToCastle ignores until a real castleId is set.
        if(heroHelpInfoDict.ContainsKey(roleKey))
        {
            return heroHelpInfoDict[roleKey];
        }

        ClubHeroHelpInfo newInfo = new ClubHeroHelpInfo();
        newInfo.rolekey = roleKey;
        newInfo.castleId = -1;
        heroHelpInfoDict.Add(newInfo.rolekey, newInfo);
        return newInfo;
    }

    public static void SavePvpHerosInList(List<HeroXYInfo> newList)
    {
        // With no castle (myCastleId -1), GetCastleInfo logs an error and the method does nothing.
        ClubCastleInfo info = GetCastleInfo(myCastleId);
        if(info == null)
        {
            return;
        }
        info.heroXYInfoPvpList.Clear();
        // The castle's own list is cleared and refilled, so later changes to newList itself do not
        // reach it.
        info.heroXYInfoPvpList.AddRange(newList);
    }


    public static List<HeroXYInfo> GetPvpHerosInList()
    {
        ClubCastleInfo info = GetCastleInfo(myCastleId);
        if (info == null)
        {
            return null;
        }
        // Returns the live list, not a copy, or null when the local role has no castle.
        return info.heroXYInfoPvpList;
    }
    
    public static void SetMyCastlePveHero(List<HeroXYInfo> infoList)
    {
        ClubCastleInfo info = GetCastleInfo(myCastleId);
        if (info != null)
        {
            info.heroXYInfoPveList.Clear();
            foreach (HeroXYInfo userInfo in infoList)
            {
                info.heroXYInfoPveList.Add(userInfo);
            }
        }
    }
    
    public static List<ClubHeroHelpInfo> GetCastleHeroList(int castleId = -1)
    {
        if(castleId == -1)
        {
            // -1 is the default and stands for the local role's castle.
            castleId = myCastleId;
        }
        if(!castleHeroDict.ContainsKey(castleId))
        {
            // The empty list is registered before it is filled so that AddToCastle can find it.
            // Each hero with this castleId is then inserted in fight power order. Later calls
            // return the stored list without scanning again.
            castleHeroDict.Add(castleId, new List<ClubHeroHelpInfo>());
            foreach(var heroInfo in heroHelpInfoDict.Values)
            {
                if(heroInfo.castleId == castleId)
                {
                    AddToCastle(heroInfo);
                }
            }
        }
        return castleHeroDict[castleId];
    }

    public static int GetHeroHelpNumber(int castleId)
    {
        // Builds the castle's list on first use, so the count covers every known hero in that
        // castle.
        return ClubBattleDataCenter.GetCastleHeroList(castleId).Count;
    }

    public static int GetHeroPassNumber(int castleId)
    {
        int count = 0;
        // Reads the dictionary directly, so the castle's list must already exist through
        // GetCastleHeroList or GetHeroHelpNumber. Otherwise the indexer throws.
        var list = castleHeroDict[castleId];
        foreach (ClubHeroHelpInfo heroInfo in list)
        {
            if (heroInfo.isComplete == ClubBattleDataCenter.BATTLE_PASSED)
            {
                ++count;
            }
        }
        return count;
    }
    
    public static void ChangeCastle(ClubHeroHelpInfo newInfo, int oldCastleId)
    {
        // newInfo.castleId must already hold the new castle, and the old id is passed separately.
        // Nothing happens if the two match.
        if (newInfo.castleId == oldCastleId)
        {
            return;
        }
        RemoveFromCastle(newInfo.rolekey, oldCastleId);
        // The hero joins the new castle only if that castle's list is already built.
        if (castleHeroDict.ContainsKey(newInfo.castleId))
        {
            AddToCastle(newInfo);
        }
    }

    public static void RemoveFromCastle(long roleKey, int castleId)
    {
        if (castleHeroDict.ContainsKey(castleId))
        {
            var list = castleHeroDict[castleId];
            // The break right after Remove stops enumeration over the modified list. Only the
            // first matching entry is removed.
            foreach (ClubHeroHelpInfo heroInfo in list)
            {
                if (heroInfo.rolekey == roleKey)
                {
                    list.Remove(heroInfo);
                    break;
                }
            }
        }
    }

    public static void AddToCastle(ClubHeroHelpInfo newInfo)
    {
        // A negative id means no castle. Castles whose list is not yet built are skipped too, and
        // GetCastleHeroList picks these heroes up when it builds the list.
        if(newInfo.castleId < 0)
        {
            return;
        }
        if (!castleHeroDict.ContainsKey(newInfo.castleId))
        {
            return;
        }
        var list = castleHeroDict[newInfo.castleId];
        if(list == null)
        {
            list = new List<ClubHeroHelpInfo>();
        }
        // Keeps the list sorted by fight power, highest first. A hero with details goes before the
        // first entry that has no details or lower power. Example: for powers 900, 500 and an
        // unknown, adding 700 inserts at index 1. A hero with equal power goes after existing
        // ones, and a hero without details is appended.
        for (int i = 0; i < list.Count; ++i)
        {
            if (newInfo.heroDetailed != null && (list[i].heroDetailed == null || newInfo.heroDetailed.fightPower > list[i].heroDetailed.fightPower))
            {
                list.Insert(i, newInfo);
                return;
            }
        }
        list.Add(newInfo);
    }
    
    public static int GetNextCastle(int castleId, bool revert = false)
    {
        // Maps the id to its slot by the same % 10 - 1 rule and walks the other three slots as a
        // ring, returning the first filled one. Example: id 12 is slot 1; going forward tries
        // slots 2, 3, 0, and revert, which adds 3 mod 4, tries 0, 3, 2. If no other slot is
        // filled, castleId itself is returned.
        int index = castleId % 10 -1;
        for (int i = 0; i < 3; ++i)
        {
            if(revert)
            {
                index = (index + 3) % 4;
            }
            else
            {
                index = (index + 1) % 4;
            }
            if(clubCastleInfos[index] != null)
            {
                return clubCastleInfos[index].castleId;
            }
        }
        return castleId;
    }
    
    public static ClubCastleInfo GetMyCastleInfo()
    {
        return GetCastleInfo(myCastleId);
    }
    
    public static ClubCastleInfo GetCastleInfo(int castleId)
    {
        // Linear search of the four slots. When nothing matches, including for myCastleId -1, it
        // logs an error and returns null.
        for(int i = 0; i < 4; ++i)
        {
            if(clubCastleInfos[i] != null && clubCastleInfos[i].castleId == castleId)
            {
                return clubCastleInfos[i];
            }
        }
        Debug.LogError("GetCastleInfo not find CastleID=" + castleId);
        return null;
    }

    public static void ShowOneLevelReward(int levelID)
    {
        // The panel is cached in selectedLvPanel and may be null.
        ClubBattleDataCenter.selectedLvPanel = UIPanelManagerLocal.instance.GetPanelCtrl<UIClubBattleSelectedPanel>("Club/ClubFBSelectedLevelPanel");
        if (null != ClubBattleDataCenter.selectedLvPanel)
        {
            ClubBattleDataCenter.selectedLvPanel.ShowLevelAwards(levelID);
        }
    }

    public static void RequestChallenge(int type)
    {
        // Every request reads ClubDataCenter.clubInfo.id, so club info must already be loaded.
        ClubBattleCGMessage.CG_Club_Battle_Challenge(ClubDataCenter.clubInfo.id, myCastleId, type, true);
    }

    public static void RequestBattleStatus()
    {
        ClubBattleCGMessage.CG_Club_Battle_Status(ClubDataCenter.clubInfo.id, true);
    }

    public static void RequestEnterBattle()
    {
        ClubBattleCGMessage.CG_Club_Enter_Battle(ClubDataCenter.clubInfo.id, true);
    }

    public static void RequestEnterCastle(int castleId)
    {
        // While fighting, entering a castle requests that castle's inspire data. In any other
        // status it requests the helper hero list, which takes no castle id.
        if(clubBattleStatus == ClubBattleDataCenter.CLUB_BATTLE_STATUS_FIGHTING)
        {
            ClubBattleCGMessage.CG_Club_Battle_Show_Inspire(ClubDataCenter.clubInfo.id, castleId, true);
        }
        else
        {
            ClubBattleCGMessage.CG_Club_Battle_Show_Help_Hero(ClubDataCenter.clubInfo.id, false);
        }
    }

    public static void RequestHeroInfo(long roleKey)
    {
        ClubBattleCGMessage.CG_Club_Get_Help_Hero(ClubDataCenter.clubInfo.id, roleKey, true);

    }

    public static void ReceiveEnterBattle(GC_Club_Enter_Battle_Msg msg)
    {
        // Every slot is cleared first, so castles missing from the message disappear. Example: id
        // 14 goes to slot 3, while an id ending in 0 or in 5 to 9 gives a pos outside 0..3 and is
        // logged and skipped.
        castleCount = 0;
        for (int i = 0; i < 4; ++i)
        {
            clubCastleInfos[i] = null;
        }
        foreach (var info in msg.clubCastleInfoList)
        {
            int pos = info.castleId % 10;
            pos --;
            if(pos < 0 || pos >= 4)
            {
                Debug.LogError("ReceiveEnterBattle Get Wrong CastleID=" + info.castleId);
                continue;
            }
            clubCastleInfos[pos] = info;
            ++castleCount;
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_ENTER);
    }
    
    public static void ReceivePvpRank(GC_Club_Pvp_Rank_Msg msg)
    {
        // Ranks for another club are dropped without notifying listeners.
        if(msg.clubId != ClubDataCenter.clubInfo.id)
        {
            Debug.LogError("ReceivePvpRank ClubID=" + msg.clubId + " != " + ClubDataCenter.clubInfo.id);
            return;
        }
        ClubCastleInfo info = ClubBattleDataCenter.GetCastleInfo(msg.castleId);
        if (info != null)
        {
            info.clubBattleRPvpRankInfoList = msg.clubBattleRPvpRankInfoList;
        }
        // Listeners are notified even when the castle is unknown, and they receive the castle id.
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_PVP_RANK, new object[] { msg.castleId });
    }

    public static void ReceiveBuyChallenge(GC_Club_BuyChallenge_Info_Msg msg)
    {
        ClubCastleInfo info = ClubBattleDataCenter.GetCastleInfo(msg.castleId);
        if (info != null)
        {
            info.challenge = msg.challenge;
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_BUY_CHALLENGE,new object [] {msg.challenge});
    }
    
    public static void ReceiveLevelInfo(GC_Club_Level_Info_Msg msg)
    {
        openLevel = msg.openLevel;
        fightLevel = msg.activeLevel;
        selectLevel = msg.selectLevel;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_SEL_LEVEL, new object[] {openLevel, selectLevel});
    }
    
    public static void ReceiveBattleMyInspire(GC_Club_Battle_Inspire_Msg msg)
    {
        myInspireCount = msg.clubHeroInspireInfo.inspireCount;
        // Only the count is kept here; listeners receive the whole message.
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_MY_INSPIRE, new object[] {msg});
    }
    
    public static void ReceiveBattleInspire(GC_Club_Battle_InspireList_Msg msg)
    {
        foreach (var info in msg.clubHeroInspireInfoList)
        {
            // Known heroes only get their inspire count updated. Unknown heroes get a placeholder
            // and a detail request. The placeholder's castleId is -1, so it joins no castle list
            // until its info arrives.
            if (heroHelpInfoDict.ContainsKey(info.rolekey))
            {
                heroHelpInfoDict[info.rolekey].insprieCount = info.inspireCount;
            }
            else
            {
                ClubHeroHelpInfo newInfo = ClubBattleDataCenter.CreateHeroHelpInfo(info.rolekey);
                newInfo.insprieCount = info.inspireCount;
                ClubBattleDataCenter.RequestHeroInfo(info.rolekey);
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_ALL_INSPIRE);
    }
    
    public static void ReceiveAllHeroInfo(GC_Club_HeroHelpList_Show_Msg msg)
    {
        // A full list replaces all helper data. ClearHelpHero also resets myCastleId and empties
        // the castle lists, which then rebuild lazily.
        ClubBattleDataCenter.ClearHelpHero();
        foreach (var info in msg.clubHeroHelpInfoList)
        {
            ReceiveHeroInfo(info);
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_HERO_UPDATE);
    }
    
    public static void ReceiveMyHeroInfo(ClubHeroHelpInfo info)
    {
        ReceiveHeroInfo(info);
        // The local role's own info raises MY_HERO with true; any other hero raises the general
        // update.
        if(info.rolekey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
        {
            DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_MY_HERO, new object[] {true});
        }
        else
        {
            DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_HERO_UPDATE);
        }
    }
    
    public static void ReceiveHeroInfo(ClubHeroHelpInfo info)
    {
        // For the local role, myCastleId and isMyBattlePassed follow the incoming info.
        if(info.rolekey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
        {
            myCastleId = info.castleId;
            isMyBattlePassed = (info.isComplete == ClubBattleDataCenter.BATTLE_PASSED);
        }
        if (heroHelpInfoDict.ContainsKey(info.rolekey))
        {
            // Removal uses the stored entry's castleId, because the new info may name another
            // castle. The new object then replaces the old one in both structures.
            RemoveFromCastle(info.rolekey, heroHelpInfoDict[info.rolekey].castleId);
            AddToCastle(info);
            heroHelpInfoDict[info.rolekey] = info;
        }
        else
        {
            AddToCastle(info);
            heroHelpInfoDict.Add(info.rolekey, info);
        }
    }
    
    public static void ReceiveHeroUpdate(GC_Club_Help_Hero_Update_Msg msg)
    {
        foreach (var info in msg.clubHeroHelpChangeList)
        {
            if(info.rolekey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            {
                myCastleId = info.castleId;
                isMyBattlePassed = (info.isComplete == ClubBattleDataCenter.BATTLE_PASSED);
            }
            if (heroHelpInfoDict.ContainsKey(info.rolekey))
            {
                // The old castle id is read before castleId is overwritten, because ChangeCastle
                // needs both. Existing entries are updated in place.
                int oldCastleId = heroHelpInfoDict[info.rolekey].castleId;
                heroHelpInfoDict[info.rolekey].castleId = info.castleId;
                heroHelpInfoDict[info.rolekey].isComplete = info.isComplete;
                ChangeCastle(heroHelpInfoDict[info.rolekey], oldCastleId);
            }
            else
            {
                // The placeholder has no details, so AddToCastle appends it after the detailed
                // heroes of its castle until the requested info arrives.
                ClubHeroHelpInfo newInfo = ClubBattleDataCenter.CreateHeroHelpInfo(info.rolekey);
                newInfo.castleId = info.castleId;
                newInfo.isComplete = info.isComplete;
                AddToCastle(newInfo);
                ClubBattleDataCenter.RequestHeroInfo(info.rolekey);
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_HERO_UPDATE);
    }

    public static void ReceiveHeroDelete(long roleKey)
    {
        // An unknown key is logged, but listeners are still notified.
        if (heroHelpInfoDict.ContainsKey(roleKey))
        {
            RemoveFromCastle(roleKey, heroHelpInfoDict[roleKey].castleId);
            heroHelpInfoDict.Remove(roleKey);
        }
        else
        {
            Debug.LogError("ReceiveHeroDelete cannot find roleKey=" + roleKey);
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_HERO_UPDATE);
    }
    public static void ReceiveBattleRank(GC_Club_Battle_Rank_Msg msg)
    {
        // The message's list replaces the stored reference.
        ClubBattleDataCenter.clubBattleRankInfoList = msg.clubBattleRankInfoList;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_CLUB_RANK, new object[] {msg});
    }
    
    public static void ReceiveBattleHeroIn(GC_Club_Battle_HeroIn_Msg msg)
    {
        // Only a wave for the local role's castle reaches listeners; any other castle id is
        // logged.
        if (msg.castleId == ClubBattleDataCenter.myCastleId)
        {
            DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_HERO_IN, new object[] { msg.clubWaveType });
        }
        else
        {
            Debug.LogError("ReceiveBattleHeroIn: myCastleId=" + ClubBattleDataCenter.myCastleId + " msg.castleId=" + msg.castleId);
        }
    }

    public static void ReceiveBattleChallenge(GC_Club_Battle_Challenge_Msg msg)
    {
        // Only the castle is checked here. No state is stored and no listener is notified.
        if(msg.castleId != ClubBattleDataCenter.myCastleId)
        {
            Debug.LogError("ReceiveBattleChallenge: CastldID" + msg.castleId + " != myCastleID" + ClubBattleDataCenter.myCastleId);
        }
    }
    
    public static void ReceiveBattleStatus(int status)
    {
        // The first change away from INIT is stored without notice. Later changes notify with
        // true, and a repeated status notifies with false.
        if (ClubBattleDataCenter.clubBattleStatus != status)
        {
            if (ClubBattleDataCenter.clubBattleStatus == ClubBattleDataCenter.CLUB_BATTLE_STATUS_INIT)
            {
                ClubBattleDataCenter.clubBattleStatus = status;
            }
            else
            {
                ClubBattleDataCenter.clubBattleStatus = status;
                DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_STATUS, new object[] {true});
            }
        }
        else
        {
            DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_STATUS, new object[] {false});
        }
    }

    public static void ReceiveWarEnd(GC_War_End_Msg msg)
    {
        ClubBattleDataCenter.warEndMsg = msg;
        // The message is always stored, but the result panel opens only inside a club PVE battle.
        if (Main.IsInClubPveBattle())
        {
            UIPanelManagerLocal.instance.OpenPanel("Battle/ClubFbResultPanel");
        }
    }

    public static void ReceiveFirstKill(GC_Club_Battle_FirstKill_Msg msg)
    {
        firstKillMsg = msg;
        UIClubFbEntrancePanel panel = UIPanelManagerLocal.instance.TryGetPanel("Club/ClubFbEntrancePanel") as UIClubFbEntrancePanel;
        // The entrance panel is refreshed only when TryGetPanel returns it. firstKillMsg holds the
        // message either way.
        if(panel != null)
        {
            panel.UpdateFirstKill();
        }
    }
}
