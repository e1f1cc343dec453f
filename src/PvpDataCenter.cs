/*
 * Keeps the data of the current PVP battle in static fields. SetPvpBattleInfo fills a left
 * PvpPlayerInfo for the local player and a right one for the enemy from a GC_PVP_Battle_Msg,
 * stores the list of battle entries, and then picks which battle scene to start. The left side's
 * VIP display values come from the local role data, while the right side's come from the message.
 * ShowRoleHero forwards hero display messages through DynamicDataCenter, and RemoveAllDatas
 * empties the hero and battle lists and drops that entry.
 */
using System.Collections.Generic;

/// <summary>
/// Display data for one side of a PVP battle. SetPvpBattleInfo replaces heroBeanList with the
/// message's list instead of adding to the existing one.
/// </summary>
public class PvpPlayerInfo
{
    public string name;
    public int level;
    public int image;
    public RolePet godBeast;
    public int showBuleVipState;
    public int showBuleVipLevel;
    public int showYellowVipState;
    public int showYellowVipLevel;
    public List<HeroBean> heroBeanList = new List<HeroBean>();
}

public class PvpDataCenter
{
    public static GC_Boss_battle_reward_Msg worldBossBattleResult;
    public static GC_Fight_Year_World_Boss_Msg hitPlannnerBossResult;
    public static GC_Grab_Result_Msg pvpBattleResult;
    public static int result;
    public static string enemyName;
    public static int enemyLevel;
    public static int enemyImage;
    public static long enemyPower;
    public static int enemyRank;
    public static Pet myGodBeast = null;
    public static Pet enemyGodBeast = null;

    public static PvpPlayerInfo leftInfo = new PvpPlayerInfo();
    public static PvpPlayerInfo rightInfo = new PvpPlayerInfo();
    public static EmPVPType pvpType = EmPVPType.None;
    public static List<PVPBattleInfo> pvpBattleList = new List<PVPBattleInfo>();

    public static void SetPvpBattleInfo(GC_PVP_Battle_Msg msg)
    {

        result = msg.iswin;
        // A name that starts with "$" is treated as a localization key: the "$" is removed and the
        // rest is looked up. Any other name is shown exactly as sent.
        if (!string.IsNullOrEmpty(msg.myName) && msg.myName.StartsWith("$"))
            leftInfo.name = StormLocalization.Get(msg.myName.Substring(1));
        else
            leftInfo.name = msg.myName;
        leftInfo.level = msg.myLv;
        leftInfo.image = msg.myImage;
        leftInfo.godBeast = msg.myGodBeast;
        leftInfo.heroBeanList = msg.myHeroList;
        leftInfo.showBuleVipState = RoleDataCenter.roleInfoData.roleInfoBean.showBuleVipState;
        leftInfo.showBuleVipLevel = RoleDataCenter.roleInfoData.roleInfoBean.showBuleVipLevel;
        leftInfo.showYellowVipState = RoleDataCenter.roleInfoData.roleInfoBean.showYellowVipState;
        leftInfo.showYellowVipLevel = RoleDataCenter.roleInfoData.roleInfoBean.showYellowVipLevel;

        if (!string.IsNullOrEmpty(msg.enemyName) && msg.enemyName.StartsWith("$"))
            rightInfo.name = StormLocalization.Get(msg.enemyName.Substring(1));
        else
            rightInfo.name = StormLocalization.Get(msg.enemyName);
        rightInfo.level = msg.enemyLv;
        rightInfo.image = msg.enemyImage;
        rightInfo.godBeast = msg.enemyGodBeast;
        rightInfo.heroBeanList = msg.enemyHeroList;
        rightInfo.showBuleVipState = msg.showBuleVipState;
        rightInfo.showBuleVipLevel = msg.showBuleVipLevel;
        pvpBattleList = msg.battleInfoList;

        // Inside a tower with pvpSkipPlay set, no scene is started at all. Club and club-battle
        // contexts use the club PVP scene, and every other context uses the regular PVP scene.
        if (Main.IsInTower() && Main.pvpSkipPlay)
        {

        }else if (Main.IsInClub()||Main.IsInClubBattle())
        {
            Main.StartClubPVPScene();
        }
        else
        {
             Main.StartPvpBattleScene();
        }
    }

    public static void RemoveAllDatas()
    {
       
        // Only the lists are emptied here. Names, levels and the battle result remain until the
        // next SetPvpBattleInfo call overwrites them.
        leftInfo.heroBeanList.Clear();
        rightInfo.heroBeanList.Clear();
        pvpBattleList.Clear();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.PVP_SHOW_ROLE_HERO);
        
    }

    public static void ShowRoleHero(GC_Show_RoleHero_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.PVP_SHOW_ROLE_HERO, msg);
    }

}
