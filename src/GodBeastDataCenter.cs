/*
 * Keeps client-side beast and beast-soul state in static fields. Server list messages arrive
 * through the On... handlers, which update the shared beastSoulDict or raise the pet-data
 * notification, then re-run the red-point checks. UpdateBeastSoulData reads a status code on each
 * incoming record to decide whether to add, change or remove a soul. The query methods read that
 * dictionary, keyed by soul id, without changing it. GetAttributeName maps a numeric attribute id
 * to a localized label.
 */
using System.Collections.Generic;
using UnityEngine;

public class GodBeastDataCenter
{

    /// <summary>
    /// Falls back to beast id 1 when no pet id has been received, so callers always get a positive
    /// id.
    /// </summary>
    public static   int                         curBeastID { get { if (beastData.petId > 0) return beastData.petId; return 1; } }
    public static   RolePet                     beastData = new RolePet();

    public static   Dictionary<int, BeastSoulData> beastSoulDict = new Dictionary<int, BeastSoulData>();
    /// <summary>
    /// Highest soul level; souls at this level are excluded from the compound checks.
    /// </summary>
    public const    int                             MAX_SOUL_LV = 10;
    

    /// <summary>
    /// True exactly when curBeastID is not using its fallback value.
    /// </summary>
    public static   bool                            isCurBeastActive { get {if (beastData.petId > 0) return true; return false; } }


    public static   bool                            isNewBeastActived = false;
    public static   int                             preActivedBeastID = 0;

    #region comon
    /// <summary>
    /// Both pet-list handlers ignore the message body and only raise the BeastData notification and
    /// refresh the two red points.
    /// </summary>
    public static void OnBeastDataReceived(GC_Get_PetList_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.BeastData);
        RedPointManager.GetInstance().GodBeastHigherSoulToEquip();
        RedPointManager.GetInstance().GodBeastSoulCanCompound();
    }
    public static void OnBeastDataUpdated(GC_Update_PetList_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.BeastData);
        RedPointManager.GetInstance().GodBeastHigherSoulToEquip();
        RedPointManager.GetInstance().GodBeastSoulCanCompound();
    }

    #endregion

    #region 魔魂相关

    /// <summary>
    /// 这里的所有的魔魂都是已经镶在坐骑上的
    /// </summary>
    /// <param name="msg"></param>
    public static void OnBeastSoulDataReceived(GC_Get_FlagList_Msg msg)
    {
        // The compound-all callback runs before the dictionary is cleared, so it still sees the
        // previous soul contents.
        if (CompoundBeastSoulPanel.instance != null && CompoundBeastSoulPanel.instance.isCompoundAll)
        {
            CompoundBeastSoulPanel.instance.OnCompoundAllFinished(msg);
        }
        // A full list replaces everything, whereas OnBeastSoulDataUpdated merges into the existing
        // entries.
        beastSoulDict.Clear();
        UpdateBeastSoulData(msg.flagList);
    }
    public static void OnBeastSoulDataUpdated(GC_Update_FlagList_Msg msg)
    {
        UpdateBeastSoulData(msg.flagList);
    }
    /// <summary>
    /// Merges records by id. For a known id, status 1 or 2 overwrites the count and status 0
    /// deletes the entry. For an unknown id, only status 1 creates an entry built from the
    /// template; any other status is logged and skipped. For example, a new id sent with status 2
    /// adds nothing.
    /// </summary>
    private static void UpdateBeastSoulData(List<Flag> soulList)
    {
        BeastSoulData bsd = null;
        for (int i = 0; i < soulList.Count; i++)
        {
            Flag newData = soulList[i];
            if (beastSoulDict.TryGetValue(newData.id, out bsd))
            {
                if (newData.statusType == 1)//更新
                {
                    bsd.svrData.count = newData.count;
                }
                else if (newData.statusType == 0)//魔魂移除
                {
                    beastSoulDict.Remove(newData.id);
                }
                else if (newData.statusType == 2)//魔魂增添
                {
                    bsd.svrData.count = newData.count;
                }

            }
            else
            {
                if (newData.statusType == 1)
                {
                    FlagTemplateVO beastSoulTVO = FlagTemplateVODataCenter.GetTemplateVO(newData.id);
                    BeastSoulData newSoul = new BeastSoulData();
                    newSoul.svrData = new Flag();
                    // The stored id comes from the template's ID, while the dictionary key is the
                    // incoming id.
                    newSoul.svrData.id = beastSoulTVO.ID;
                    newSoul.svrData.count = newData.count;
                    newSoul.tmpl = beastSoulTVO;
                    beastSoulDict.Add(newData.id, newSoul);
                }
                else
                {
                    Debug.LogWarning("There is no Data, can't do operate : " + newData.statusType);
                }
            }
        }
        //更新UI
        DynamicDataCenter.ReceiveData(EmDataType.BeasSoulData);
        // Red points are refreshed once after the whole batch, not once per record.
        RedPointManager.GetInstance().GodBeastHigherSoulToEquip();
        RedPointManager.GetInstance().GodBeastSoulCanCompound();
    }

    /// <summary>
    /// Returns null when the id is not held.
    /// </summary>
    public static BeastSoulData GetBeasSoulDataById(int id)
    {
        BeastSoulData bsd = null;
        beastSoulDict.TryGetValue(id, out bsd);
        return bsd;
    }

    public static bool IsBeastSoulEquiped(int id)
    {
        return false;
    }

    /// <summary>
    /// A soul can be compounded once three copies are held and it is below the level cap. For
    /// example, count 3 at level 9 returns true, and count 3 at level 10 does not.
    /// </summary>
    public static bool ThereIsBeastSoulToCompound()
    {
        foreach (BeastSoulData bsd in beastSoulDict.Values)
        {
            if (bsd.svrData.count >= 3 && bsd.tmpl.flagLv < MAX_SOUL_LV)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns 0 for an id that is not in the dictionary, the same as for a soul with no copies.
    /// </summary>
    public static int GetSoulCount(int soulID)
    {
        BeastSoulData bsd = null;
        if (beastSoulDict.TryGetValue(soulID, out bsd))
        {
            return bsd.svrData.count;
        }
        return 0;
    }

    public static bool IsAnyEquipedSoulTypeCouldCompound()
    {
        int[] types = new int[5] { 0, 0, 0, 0, 0 };
        for (int i = 0; i < types.Length && types[i] > 0; i++)
        {
            foreach (BeastSoulData bsd in beastSoulDict.Values)
            {
                if (bsd.tmpl.flagMold == types[i] && bsd.svrData.count >= 3 && bsd.tmpl.flagLv < MAX_SOUL_LV)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Checks slots 1 to 5 and returns the slot numbers for which the per-slot check succeeds. The
    /// list is empty when none do.
    /// </summary>
    public static List<int> IsThereHigherLvSoulToEquip()
    {
        List<int> unEquipslotNumList = new List<int>();
        for (int i = 0; i < 5; i++)
        {
            if (IsThereHigherLvSoulToEquip(i + 1))
            {
                unEquipslotNumList.Add(i + 1);
            }
        }
        return unEquipslotNumList;
    }

    public static bool IsThereHigherLvSoulToEquip(int pos)
    {
        int id = 0;
        if (id != 0)
        {
            FlagTemplateVO curTVO = FlagTemplateVODataCenter.GetTemplateVO(id, true);
            foreach (BeastSoulData bsd in beastSoulDict.Values)
            {
                if (bsd.tmpl.flagMold == curTVO.flagMold && bsd.tmpl.flagLv > curTVO.flagLv)
                {
                    return true;
                }
            }
        }
        else
        {
            // A soul counts as placeable when its flagMold equals none of the entries at indices 1
            // to 5 other than pos. Index 0 is never compared.
            int[] equippedTypes = new int[6] { 0, 0, 0, 0, 0, 0 };
            foreach (BeastSoulData bsd in beastSoulDict.Values)
            {
                bool found = false;
                for (int i = 1; i < equippedTypes.Length; i++)
                {
                    if (i != pos && bsd.tmpl.flagMold == equippedTypes[i])
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns 0 when no template exists for the id.
    /// </summary>
    private static int GetSoulType(int id)
    {
        FlagTemplateVO tvo = FlagTemplateVODataCenter.GetTemplateVO(id, true);
        if (tvo != null)
        {
            return tvo.flagMold;
        }
        return 0;
    }

    public static void CreateDebugData()
    {
    }
    #endregion

    #region 技能相关

    public static string GetAttributeName(int attributeID)
    {
        // Index 0 is an empty placeholder, so valid ids run from 1 to 14. For example, 1 gives the
        // attack key, and 0 or 15 return an empty string without a lookup.
        string[] attributeNames = new string[] {   string.Empty, "Id_General_Attack2", "Id_General_PhyDefense2",
                                                    "Id_General_Hp2", "Id_General_Critical2", "Id_General_Tinacity2",
                                                    "Id_General_Dodge2", "Id_General_HitRate2", "Id_General_Parry2",
                                                    "Id_General_Storm2", "Id_General_MagDefense2", "Id_General_DamageAddition2",
                                                    "Id_General_DamageReduction2", "Id_General_LastDamageAddition2", "Id_General_LastDamageReduction2"};
        if (attributeID > 0 && attributeID < attributeNames.Length)
        {
            return StormLocalization.Get(attributeNames[attributeID]);
        }
        return string.Empty;
    }

    #endregion

}
