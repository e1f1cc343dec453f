/*
 * Stores hero formations per module in PlayerPrefs as "|"-joined hero keys, under a key scoped by
 * server and role, and keeps power figures alongside them. SaveFormation persists a formation
 * locally and then sends it out through the CG message calls. Receive writes a formation given by
 * formation type and sends nothing. LoadFormation, UpdateFormationPower and GetHeroFormation read
 * the stored lists back. ConvertTag and ConvertType map between the two module tags and
 * FormationType values. The static totalPower and highestPower are shared results that save, load,
 * update and clear overwrite.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class CommonFormation
{
    // 挂机阵法.
    public const string HangUpFormationTag = "HangUpDataCenter";
    // 战纪阵法.
    public const string BattleFormationTag = "NormalBattle";

    // 阵法战力.
    public static long totalPower = 0;
    // 最高战力
    public static long highestPower = 0;

    // 阵法记忆前缀.
    private const string TABLE_AHEAD = "FormationPosition";
    /// <summary>
    /// Prefix of every stored key: server 3 and role 42 give "3_42_FormationPosition", and a module
    /// tag or "highestPower" is appended directly. It reads the selected server and role on each
    /// access, so both must be set before any method here runs.
    /// </summary>
    private static string KEY
    {
        get
        {
            return string.Format("{0}_{1}_{2}", LevelManagerLogin.curSlectedGameServer.serverID.ToString(), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString(), TABLE_AHEAD);
        }
    }

    // 阵法过程与结果均会保存到本地, 发协议到服务端.
    public static void SaveFormation(string customModule, long[] heroKey, bool withTips = true)
    {
        // Reset first, so a null heroKey leaves totalPower at 0.
        totalPower = 0;
        if (heroKey == null)
        {
            return;
        }

        HeroData hd = null;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < heroKey.Length; i++)
        {
            sb.Append(heroKey[i]);
            // No separator after the last key, so {101, 202, 303} becomes "101|202|303".
            sb.Append(i == heroKey.Length - 1 ? string.Empty : "|");
            hd = HeroDataCenter.GetHeroDataByHeroKey(heroKey[i]);
            // A key with no hero or no server data still goes into the string but adds no power.
            if (hd != null && hd.heroServerData != null)
            {
                totalPower += hd.heroServerData.fightPower;
            }
        }
        PlayerPrefs.SetString(KEY + customModule, sb.ToString());
        // The bar is the larger of the in-memory highestPower and the stored global highest. With
        // highestPower 0, stored 3000 and total 3500, the value 3500 becomes the new global
        // highest; a total of 2800 leaves it unchanged.
        if (Math.Max(highestPower, GetFormationPower(string.Empty)) < totalPower)
        {
            highestPower = totalPower;
            PlayerPrefs.SetString(KEY + "highestPower", highestPower.ToString());
        }
        // The per-module power is written on every save, even when it drops.
        PlayerPrefs.SetString(KEY + "highestPower" + customModule, totalPower.ToString());
        PlayerPrefs.Save();

        switch (customModule)
        {
            case HangUpFormationTag:
                DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO, new object[0]);
                break;
            case BattleFormationTag:
                List<ArenaEmbattleInfo> embattleList = new List<ArenaEmbattleInfo>();
                HeroData heroData = null;
                for (int i = 0; i < heroKey.Length; i++)
                {
                    ArenaEmbattleInfo embattleInfo = new ArenaEmbattleInfo();
                    embattleInfo.heroKey = heroKey[i];
                    // Slots are 1-based by position in heroKey. A key with no hero data is skipped
                    // but keeps its slot number, so the indices can have gaps.
                    embattleInfo.index = i + 1;
                    heroData = HeroDataCenter.GetHeroDataByHeroKey(heroKey[i]);
                    if (heroData != null)
                    {
                        embattleInfo.heroId = heroData.heroTmpl.heroID;
                        embattleList.Add(embattleInfo);
                    }
                }
                ArenaCGMessage.CG_Arena_Embattle_Hero(embattleList, true);
                break;
            default:
                break;
        }
        if (withTips)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("SaveFormationSuccess"), true, "ffffff");
        }
        // Only the two known tags reach WarCGMessage; any other module is saved locally only.
        int formationType = ConvertTag(customModule);
        if (formationType == (int)FormationType.None)
        {
            return;
        }
        // Sends the full key list, including keys that had no hero data.
        WarCGMessage.CG_Change_Battle_Array(formationType, new List<long>(heroKey), true);
    }

    /// <summary>
    /// Returns null when nothing is stored for the module, otherwise the keys in saved order, and
    /// recomputes totalPower from current hero data. highestPower is set to this module's stored
    /// power, not the global highest.
    /// </summary>
    public static long[] LoadFormation(string customModule)
    {
        totalPower = 0;
        string saved = PlayerPrefs.GetString(KEY + customModule);
        if (string.IsNullOrEmpty(saved))
        {
            return null;
        }
        string[] parts = saved.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        if (parts == null)
        {
            return null;
        }
        HeroData hd = null;
        long[] keys = new long[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            // A non-numeric entry makes long.Parse throw.
            keys[i] = long.Parse(parts[i]);
            hd = HeroDataCenter.GetHeroDataByHeroKey(keys[i]);
            if (hd != null && hd.heroServerData != null)
            {
                totalPower += hd.heroServerData.fightPower;
            }
        }
        highestPower = GetFormationPower(customModule);
        return keys;
    }

    /// <summary>
    /// An empty tag reads the global highest, and a module tag reads that module's last stored
    /// power. Returns 0 when nothing is stored.
    /// </summary>
    public static long GetFormationPower(string formationTag = "")
    {
        string saved = PlayerPrefs.GetString(KEY + "highestPower" + formationTag);
        if (!string.IsNullOrEmpty(saved))
        {
            return long.Parse(saved);
        }
        return 0L;
    }

    /// <summary>
    /// Recomputes the module's power from its stored keys and writes it under the module's power
    /// key only when it exceeds the stored global highest. highestPower is set to that global
    /// value.
    /// </summary>
    public static void UpdateFormationPower(string customModule)
    {
        totalPower = 0L;
        string saved = PlayerPrefs.GetString(KEY + customModule);
        if (string.IsNullOrEmpty(saved))
        {
            return;
        }
        string[] parts = saved.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        if (parts == null)
        {
            return;
        }
        HeroData hd = null;
        long[] keys = new long[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            keys[i] = long.Parse(parts[i]);
            hd = HeroDataCenter.GetHeroDataByHeroKey(keys[i]);
            if (hd != null && hd.heroServerData != null)
            {
                totalPower += hd.heroServerData.fightPower;
            }
        }
        highestPower = GetFormationPower(string.Empty);
        if (totalPower > highestPower)
        {
            PlayerPrefs.SetString(KEY + "highestPower" + customModule, totalPower.ToString());
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Removes only the key list; both stored power values remain.
    /// </summary>
    public static void ClearFormation(string customModule)
    {
        totalPower = 0L;
        highestPower = 0L;
        PlayerPrefs.DeleteKey(KEY + customModule);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Maps the hang-up tag to Idle and the battle tag to NormalBattle; anything else, null
    /// included, maps to None.
    /// </summary>
    private static int ConvertTag(string tag)
    {
        if (tag == HangUpFormationTag)
        {
            return (int)FormationType.Idle;
        }
        if (!(tag == BattleFormationTag))
        {
            return (int)FormationType.None;
        }
        return (int)FormationType.NormalBattle;
    }

    /// <summary>
    /// Inverse of ConvertTag. Any other type yields an empty string, which Receive treats as
    /// unknown.
    /// </summary>
    private static string ConvertType(int type)
    {
        if (type == (int)FormationType.Idle)
        {
            return HangUpFormationTag;
        }
        if (type != (int)FormationType.NormalBattle)
        {
            return string.Empty;
        }
        return BattleFormationTag;
    }

    /// <summary>
    /// Checks only the hang-up formation. Returns the Idle value and sets desc when the hero is in
    /// it; otherwise returns 0 and leaves desc untouched.
    /// </summary>
    public static int GetHeroFormation(long heroKey, ref string desc)
    {
        long[] keys = Load(HangUpFormationTag);
        if (keys == null)
        {
            return 0;
        }
        for (int i = 0; i < keys.Length; i++)
        {
            if (keys[i] == heroKey)
            {
                desc = "此英雄在挂机";
                return ConvertTag(HangUpFormationTag);
            }
        }
        return 0;
    }

    /// <summary>
    /// Same parsing as LoadFormation, but it leaves totalPower and highestPower unchanged.
    /// </summary>
    private static long[] Load(string customModule)
    {
        string saved = PlayerPrefs.GetString(KEY + customModule);
        if (string.IsNullOrEmpty(saved))
        {
            return null;
        }
        string[] parts = saved.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        if (parts == null)
        {
            return null;
        }
        long[] keys = new long[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            keys[i] = long.Parse(parts[i]);
        }
        return keys;
    }

    /// <summary>
    /// Stores a formation by type without sending anything or touching the static power fields.
    /// Unknown types are ignored, and null keys clear the module's list and reset the statics.
    /// </summary>
    public static void Receive(int formationType, long[] heroKeys)
    {
        string customModule = ConvertType(formationType);
        if (string.IsNullOrEmpty(customModule))
        {
            return;
        }
        if (heroKeys == null)
        {
            ClearFormation(customModule);
            return;
        }
        long power = 0L;
        long highest = GetFormationPower(string.Empty);
        HeroData hd = null;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < heroKeys.Length; i++)
        {
            sb.Append(heroKeys[i]);
            sb.Append((i == heroKeys.Length - 1) ? string.Empty : "|");
            hd = HeroDataCenter.GetHeroDataByHeroKey(heroKeys[i]);
            if (hd != null && hd.heroServerData != null)
            {
                power += hd.heroServerData.fightPower;
            }
        }
        PlayerPrefs.SetString(KEY + customModule, sb.ToString());
        // highest starts at the stored global highest, so only a greater power overwrites the
        // global highest key.
        if (highest < power)
        {
            highest = power;
            PlayerPrefs.SetString(KEY + "highestPower", highest.ToString());
        }
        // As in SaveFormation, the module's power is written even when it is lower.
        PlayerPrefs.SetString(KEY + "highestPower" + customModule, power.ToString());
        PlayerPrefs.Save();
    }
}
