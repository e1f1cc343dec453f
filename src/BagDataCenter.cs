/*
 * Keeps the client's copy of the player's bag as three static lists (items, equips, fragments) and
 * a dictionary of refine records keyed by equip key, and answers queries over them. Server
 * snapshots come in through the Receive methods, which rebuild a list or the dictionary from
 * scratch. Update messages come in through the Update methods, which apply delete, add or modify
 * entries in place. Each receive or update ends with DynamicDataCenter.ReceiveData for the
 * matching data type so listeners can refresh, and RemoveAllData empties everything and drops
 * those registrations. The Turn methods wrap each raw bag entry with its template before it is
 * stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class BagDataCenter
{
    /// <summary>
    /// Compared with the feedback field of update messages; only a message whose feedback equals
    /// this value has its entries applied.
    /// </summary>
    public static int FeedBackSuccess = 1000;
    public static int FeedBackFaild = 0;

    /// <summary>
    /// Bag type codes compared with msg.bagType to route a message to the equip, fragment or item
    /// handler.
    /// </summary>
    public static int Equip = 0;
    public static int Item = 2;
    public static int Fragment = 1;

    /// <summary>
    /// Status codes for update entries: for equips one status is read per message, for items and
    /// fragments one per entry.
    /// </summary>
    public static int UpdateDelete  = 0;
    public static int UpdateAdd     = 1;
    public static int UpdateModify  = 2;
   
    /// <summary>
    /// Key of an equip whose next modify update is reported to the enhance panel; UpdateEquipInBag
    /// resets it to 0 after that update.
    /// </summary>
    public static long equipmentChangedKey = 0;

    public static bool isHeroGiftBagUsed = false;
    //背包存数据--道具
    static List<ItemDataInfo> itemSlotInBag = new List<ItemDataInfo>();
    //背包存数据--装备
    static List<EquipDataInfo> equipSlotInBag = new List<EquipDataInfo>();
    //背包存数据--码片
    static List<FragmentDataInfo> fragmentSlotInBag = new List<FragmentDataInfo>();
    /// <summary>
    /// Refine records by equip key, each pairing a pending result (equipCurSuccinct) with the
    /// applied one (equipFinishSuccinct); the methods here that create a record fill a missing half
    /// with a new empty object.
    /// </summary>
    static Dictionary<long, EquipRefineInfo> equipRefineData = new Dictionary<long, EquipRefineInfo>();


    #region 获取背包内容
    /// <summary>
    /// Returns the live list, not a copy; it stays the same object across updates, but
    /// ReceiveEquipInBag swaps in a new list, so a reference held from before then no longer
    /// follows the bag.
    /// </summary>
    public static List<EquipDataInfo> GetEquipsInBag()
    {
        return equipSlotInBag;
    }

    /// <summary>
    /// Keeps equips whose template grade is 2 or more, the same test IsEquipCanRefine applies to a
    /// single equip.
    /// </summary>
    public static List<EquipDataInfo> GetEquipCanRefine()
    {
        List<EquipDataInfo> results = new List<EquipDataInfo>();
        foreach (EquipDataInfo equipData in equipSlotInBag)
        {
            if (equipData.equipTemplateVO.grade >= 2)
            {
                results.Add(equipData);
            }
        }
        return results;
    }
    /// <summary>
    /// When no record exists, this returns a new record with empty halves instead of null; it is
    /// not stored, so changes made to it are lost.
    /// </summary>
    public static EquipRefineInfo GetEquipRefineInfoByKey(long key)
    {
        if (equipRefineData != null && equipRefineData.ContainsKey(key))
        {
            return equipRefineData[key];
        }
        else
        {
            return new EquipRefineInfo() { equipCurSuccinct = new EquipCurSuccinct(), equipFinishSuccinct = new EquipFinishSuccinct() };

        }
    }

    /// <summary>
    /// True only when a record is stored for the key, unlike GetEquipRefineInfoByKey, which returns
    /// a record for every key.
    /// </summary>
    public static bool IsEquipRefine(long key)
    {
        return equipRefineData.ContainsKey(key);
    }

    public static bool IsEquipCanRefine(EquipDataInfo data)
    {
        return data.equipTemplateVO.grade >= 2;
    }
    /// <summary>
    /// Ornaments need grade 2 or more and must not be in the JINGYANSHIPING position.
    /// </summary>
    public static bool IsOrnamentCanRefine(OrnamentDataInfo data)
    {
        EmEquipPosition equipPos = (EmEquipPosition)data.ornamentsTempVO.equipType;
        return data.ornamentsTempVO.grade >= 2 && equipPos != EmEquipPosition.JINGYANSHIPING;
    }

    /// <summary>
    /// Counts unworn (heroKey 0), level 0 equips with the given template ID whose refine state is
    /// empty: no record, a null record, a null applied half, or an applied half with grade and all
    /// four curValue fields at 0. For example, an unworn lv 0 equip whose record has grade 0 and
    /// curValue2 = 5 is not counted.
    /// </summary>
    public static int GetNoRefineAndStrengthEquipCountByID(int id)
    {
        int count = 0;
        if (equipSlotInBag != null)
        {
            foreach (EquipDataInfo equip in equipSlotInBag)
            {
                if (equip.equipTemplateVO.equipID == id && equip.equipBagInfo.lv == 0 && equip.equipBagInfo.heroKey == 0)
                {
                    if (equipRefineData.ContainsKey(equip.equipBagInfo.key) && equipRefineData[equip.equipBagInfo.key] != null)
                    {
                        EquipFinishSuccinct equipFinishSuccinct = equipRefineData[equip.equipBagInfo.key].equipFinishSuccinct;
                        if (equipFinishSuccinct == null || (equipFinishSuccinct.grade == 0 && equipFinishSuccinct.curValue1 == 0 && equipFinishSuccinct.curValue2 == 0 && equipFinishSuccinct.curValue3 == 0 && equipFinishSuccinct.curValue4 == 0))
                        {
                            count++;
                        }
                    }
                    else
                    {
                        count++;
                    }
                }
            }

        }

        return count;
    }

    /// <summary>
    /// heroKey 0 marks an equip worn by no hero; the other not-in-hero queries use the same test.
    /// </summary>
    public static List<EquipDataInfo> GetEquipsNotInHero()
    {
        List<EquipDataInfo> results = new List<EquipDataInfo>();
        if (equipSlotInBag != null)
        {
            foreach (EquipDataInfo equip in equipSlotInBag)
            {
                if (equip.equipBagInfo.heroKey == 0)
                {
                    results.Add(equip);
                }
            }
        }
        return results;
    }

    /// <summary>
    /// Entries without a template are skipped, and equipType is compared with the enum's integer
    /// value.
    /// </summary>
    public static List<EquipDataInfo> GetEquipsInBag(EmEquipPosition pos)
    {
        List<EquipDataInfo> results = new List<EquipDataInfo>();
        if (equipSlotInBag != null)
        {
            foreach (EquipDataInfo equipData in equipSlotInBag)
            {
                if (equipData.equipTemplateVO == null)
                {
                    continue;
                }
                if (equipData.equipTemplateVO.equipType == (int)pos)
                {
                    results.Add(equipData);
                }
            }
        }
        return results;
    }

    /// <summary>
    /// Stricter than GetEquipCanRefine: it needs grade above 2, and the position must be WUQI,
    /// TOUKUI, KAIJIA or XIEZI.
    /// </summary>
    public static List<EquipDataInfo> GetRefineEquipsInBag()
    {
        List<EquipDataInfo> results = new List<EquipDataInfo>();
        if (equipSlotInBag != null)
        {
            foreach (EquipDataInfo equipData in equipSlotInBag)
            {
                if (equipData.equipTemplateVO == null) continue;
                EmEquipPosition equipPos = (EmEquipPosition)equipData.equipTemplateVO.equipType;

                if (equipData.equipTemplateVO.grade > 2)
                {
                    if (equipPos == EmEquipPosition.WUQI
                        || equipPos == EmEquipPosition.TOUKUI
                        || equipPos == EmEquipPosition.KAIJIA
                        || equipPos == EmEquipPosition.XIEZI)
                    {
                        results.Add(equipData);
                    }
                }
            }
        }
        return results;
    }

    /// <summary>
    /// Sends one unsnatch request with the keys of every equip the hero wears, and nothing when
    /// there are none; this method leaves the bag list itself unchanged.
    /// </summary>
    public static void TakeOffEquipsInHero(long heroKey)
    {
        if (equipSlotInBag != null)
        {
            List<long> equipToTake = new List<long>();

            foreach (EquipDataInfo equipData in equipSlotInBag)
            {
                if (equipData.equipTemplateVO == null)
                {
                    continue;
                }
                if (equipData.equipBagInfo.heroKey == heroKey)
                {
                    equipToTake.Add(equipData.equipBagInfo.key);
                }
            }
            if(equipToTake.Count > 0)
                EquipCGMessage.CG_Unsnatch_Equip(heroKey, equipToTake, true);
        }
    }

    /// <summary>
    /// Returns the first equip in list order with that position and hero key, or null.
    /// </summary>
    public static EquipDataInfo GetEquipsInHeroPosition(EmEquipPosition pos, long herokey)
    {
        EquipDataInfo equipData = null;
        if (equipSlotInBag != null)
        {
            foreach (EquipDataInfo tmpData in equipSlotInBag)
            {
                if (tmpData.equipTemplateVO == null)
                {
                    continue;
                }
                if (tmpData.equipTemplateVO.equipType == (int)pos && tmpData.equipBagInfo.heroKey == herokey)
                {
                    equipData = tmpData;
                    break;
                }
            }
        }
        return equipData;
    }

    /// <summary>
    /// Lists unworn equips of the position that beat what the hero wears there; with nothing worn,
    /// every unworn equip of that position is returned. A candidate wins on higher grade, or on
    /// equal grade and higher lv, or on equal grade and lv and higher GetEquipPower. For example,
    /// against a worn grade 3 lv 5 piece, a grade 3 lv 6 piece is kept whatever its power, and a
    /// grade 2 lv 10 piece is dropped.
    /// </summary>
    public static List<EquipDataInfo> GetStrongEquipsInHeroPosition(EmEquipPosition pos, long herokey)
    {
        List<EquipDataInfo> lstAllPostionEquip = new List<EquipDataInfo>();
        EquipDataInfo equipWoreByHero = null;
        if (equipSlotInBag != null)
        {
            foreach (EquipDataInfo tmpData in equipSlotInBag)
            {
                if (tmpData.equipTemplateVO == null)
                {
                    continue;
                }
                if (tmpData.equipTemplateVO.equipType == (int)pos)
                {
                    if (tmpData.equipBagInfo.heroKey == herokey)
                    {
                        // If several entries match, the last one in list order becomes the one
                        // compared against.
                        equipWoreByHero = tmpData;
                    }
                    else if (tmpData.equipBagInfo.heroKey == 0)
                    {
                        lstAllPostionEquip.Add(tmpData);
                    }
                }
            }
        }
        if (equipWoreByHero == null)
        {
            return lstAllPostionEquip;
        }
        // The worn item's power is computed once, and GetEquipPower is called on a candidate only
        // when it ties on grade and level.
        int ownedWeaponPower = equipWoreByHero.GetEquipPower();
        List<EquipDataInfo> result = new List<EquipDataInfo>();
        foreach (EquipDataInfo equip in lstAllPostionEquip)
        {
            if (equip.equipTemplateVO.grade > equipWoreByHero.equipTemplateVO.grade) { result.Add(equip); continue; }
            else if (equip.equipTemplateVO.grade == equipWoreByHero.equipTemplateVO.grade)
            {
                if (equip.equipBagInfo.lv > equipWoreByHero.equipBagInfo.lv)
                {
                    result.Add(equip);
                    continue;
                }
                else if (equip.equipBagInfo.lv == equipWoreByHero.equipBagInfo.lv)
                {
                    if (equip.GetEquipPower() > ownedWeaponPower)
                    {
                        result.Add(equip);
                        continue;
                    }
                    else continue;
                }
                else continue;
            }
            else continue;
        }
        return result;
    }

    public static bool HasEquipmentInBagByType(int type)
    {
        return GetEquipsInBag((EmEquipPosition)type).Count > 0;
    }

    /// <summary>
    /// Reads the grade of the applied half, or 0 when no record is stored.
    /// </summary>
    public static int GetEquipRefineLev(long key)
    {
        if (equipRefineData.ContainsKey(key))
        {
            return equipRefineData[key].equipFinishSuccinct.grade;
        }
        return 0;
    }

    /// <summary>
    /// Returns unworn equips whose equipType equals pos; because it builds on GetEquipsNotInHero,
    /// the list is walked twice.
    /// </summary>
    public static List<EquipDataInfo> GetEquipsInBagByPos(int pos)
    {
        List<EquipDataInfo> result = new List<EquipDataInfo>();
        foreach (EquipDataInfo data in GetEquipsNotInHero())
        {
            if (data.equipTemplateVO.equipType == pos)
            {
                result.Add(data);
            }
        }
        return result;
    }

    /// <summary>
    /// Has four slots indexed by equipType - 1, so equipType must be 1 to 4 or the array access
    /// throws. A slot stays null when nothing of that type is worn, and a later match overwrites an
    /// earlier one.
    /// </summary>
    public static EquipDataInfo[] GetEquipsOnHero(long heroKey)
    {
        EquipDataInfo[] result = new EquipDataInfo[4];
        if (equipSlotInBag != null)
        {
            foreach (EquipDataInfo equip in equipSlotInBag)
            {
                if (equip.equipTemplateVO == null)
                {
                    continue;
                }
                if (equip.equipBagInfo.heroKey == heroKey)
                {
                    result[equip.equipTemplateVO.equipType - 1] = equip;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Gives the total refine value of one attribute: the applied value of the matching succinct
    /// slot plus that slot's limit scaled by the refine grade. The first of succinct1..4 equal to
    /// attType chooses both the limit and the curValue; with no match both stay 0.
    /// </summary>
    public static int GetEquipmentRefineAttValue(SuccinctTemplateVO succinctTempVO, EquipRefineInfo attData, int attType)
    {
        int result = 0;
        if (succinctTempVO != null)
        {
            int succinctLimit = 0;
            if (succinctTempVO.succinct1 == attType)
            {
                succinctLimit = succinctTempVO.limit1;
                result = attData.equipFinishSuccinct.curValue1;
            }
            else if (succinctTempVO.succinct2 == attType)
            {
                succinctLimit = succinctTempVO.limit2;
                result = attData.equipFinishSuccinct.curValue2;
            }
            else if (succinctTempVO.succinct3 == attType)
            {
                succinctLimit = succinctTempVO.limit3;
                result = attData.equipFinishSuccinct.curValue3;

            }
            else if (succinctTempVO.succinct4 == attType)
            {
                succinctLimit = succinctTempVO.limit4;
                result = attData.equipFinishSuccinct.curValue4;
            }

            // The scale is 1 for grade 1 and grows, for each level i from 1 to grade-1, by 1 plus
            // the percent of that level's succinctStagelimit; a missing level template adds
            // nothing. Example: grade 3, limit1 100, curValue1 40 and GetPercent giving 0.1 at
            // both levels make scale 1 + 1.1 + 1.1 = 3.2, so the result is 40 + 320 = 360. Grade 0
            // gives scale 0.
            if (attData != null)
            {
                float allLimitPercent = 0;
                if (attData.equipFinishSuccinct.grade > 0)
                {
                    allLimitPercent = 1f;
                }
                for (int i = 1; i < attData.equipFinishSuccinct.grade; i++)
                {
                    SuccinctslimitTemplateVO succinctLimitTempVO = SuccinctslimitTemplateVODataCenter.GetTemplateVO(i, true);
                    if (succinctLimitTempVO != null)
                    {
                        allLimitPercent += (1f + StaticDataCenter.GetPercent(succinctLimitTempVO.succinctStagelimit));
                    }
                }
                // The int cast drops the fractional part of the scaled limit.
                result += (int)(succinctLimit * allLimitPercent);
            }
        }
        return result;
    }

    public static List<ItemDataInfo> GetItemsInBag()
    {
        return itemSlotInBag;
    }

    public static List<FragmentDataInfo> GetFragmentInBag()
    {
        return fragmentSlotInBag;
    }

    /// <summary>
    /// Returns the first equip whose bag key matches. GetEquipById instead matches the template
    /// equipId and returns the first of possibly several copies.
    /// </summary>
    public static EquipDataInfo GetEquipByKey(long key)
    {
        foreach (EquipDataInfo equipData in equipSlotInBag)
        {
            if (equipData.equipBagInfo.key == key)
            {
                return equipData;

            }
        }
        return null;
    }

    public static EquipDataInfo GetEquipById(int equipID)
    {
        foreach (EquipDataInfo equipData in equipSlotInBag)
        {
            if (equipData.equipBagInfo.equipId == equipID)
            {
                return equipData;

            }
        }
        return null;
    }

    /// <summary>
    /// Counts entries, not their count fields, and includes worn equips; GetEquipNumByIdNotInHero
    /// leaves worn ones out.
    /// </summary>
    public static int GetEquipNumById(int id)
    {
        int count = 0;
        foreach (EquipDataInfo equipData in equipSlotInBag)
        {
            if (equipData.equipBagInfo.equipId == id)
            {
                count++;
            }
        }
        return count;
    }

    public static ItemDataInfo GetItemByID(int id)
    {
        if (itemSlotInBag == null)
        {
            return null;
        }
        foreach (ItemDataInfo itemData in itemSlotInBag)
        {
            if (itemData.itemBagInfo.itemId == id)
            {
                return itemData;

            }
        }
        return null;
    }

    /// <summary>
    /// Adds up count over every stack with the ID, while GetItemByID returns only the first stack.
    /// </summary>
    public static int GetItemNumByID(int id)
    {
        int total = 0;
        if (itemSlotInBag != null)
        {
            foreach (ItemDataInfo itemData in itemSlotInBag)
            {
                if (itemData.itemBagInfo.itemId == id)
                {
                    total += itemData.itemBagInfo.count;

                }
            }
        }
        return total;
    }

    /// <summary>
    /// Fragments are matched through their template's equipID, because TurnFragmentDataType loads
    /// an equip template for them.
    /// </summary>
    public static FragmentDataInfo GetFragmentDataByID(int id)
    {
        foreach (FragmentDataInfo fragmentData in fragmentSlotInBag)
        {
            if (fragmentData.fragmentTemplateVO.equipID == id)
            {
                return fragmentData;

            }
        }
        return null;
    }

    /// <summary>
    /// Returns the count of the first matching fragment only, or 0 when none matches.
    /// </summary>
    public static int GetFragmentDataCountByID(int id)
    {
        foreach (FragmentDataInfo fragmentData in fragmentSlotInBag)
        {
            if (fragmentData.fragmentTemplateVO.equipID == id)
            {
                return fragmentData.fragmentBagInfo.count;

            }
        }

        return 0;
    }

    /// <summary>
    /// Compares each item's template type with the enum's integer value.
    /// </summary>
    public static List<ItemDataInfo> GetItemByType(EItemType itemType)
    {
        List<ItemDataInfo> datas = new List<ItemDataInfo>();
        if (itemSlotInBag != null)
        {
            foreach (ItemDataInfo item in itemSlotInBag)
            {
                if (item.itemTemplateVO.type == (int)itemType)
                {
                    datas.Add(item);
                }
            }
        }
        return datas;
    }
    #endregion

    #region 接收和添加数据

    /// <summary>
    /// Rebuilds the refine dictionary from a full snapshot. Pending results are added first with an
    /// empty applied half; applied results are then merged into existing records or stored with an
    /// empty pending half. A key repeated within equipCurSuccinctList makes Dictionary.Add throw.
    /// Listeners are notified even for a null message, which leaves the dictionary empty.
    /// </summary>
    public static void ReceiveEquipRefineDatas(GC_Equip_SuccinctInfo_Msg msg)
    {
        equipRefineData.Clear();
        if (msg != null)
        {
            if (msg.equipCurSuccinctList != null)
            {
                foreach (EquipCurSuccinct curInfo in msg.equipCurSuccinctList)
                {
                    EquipRefineInfo eInfo = new EquipRefineInfo();
                    eInfo.equipCurSuccinct = curInfo;
                    eInfo.equipFinishSuccinct = new EquipFinishSuccinct();
                    equipRefineData.Add(curInfo.key, eInfo);
                }
            }

            if (msg.equipFinishSuccinctList != null)
            {
                foreach (EquipFinishSuccinct finInfo in msg.equipFinishSuccinctList)
                {
                    if (equipRefineData.ContainsKey(finInfo.key))
                    {
                        equipRefineData[finInfo.key].equipFinishSuccinct = finInfo;
                    }
                    else
                    {
                        EquipRefineInfo eInfo = new EquipRefineInfo();
                        eInfo.equipCurSuccinct = new EquipCurSuccinct();
                        eInfo.equipFinishSuccinct = finInfo;
                        equipRefineData.Add(finInfo.key, eInfo);
                    }
                }
            }
        }

        DynamicDataCenter.ReceiveData(EmDataType.EQUIP_REFINE_DATA);
    }

    /// <summary>
    /// Stores a new pending result for one equip and keeps its applied half.
    /// </summary>
    public static void UpdateEquipRefineDatas(GC_Succinct_Equip_Msg msg)
    {
        if (equipRefineData != null && msg != null && msg.equipCurSuccinct != null)
        {
            if (equipRefineData.ContainsKey(msg.equipCurSuccinct.key))
            {
                equipRefineData[msg.equipCurSuccinct.key].equipCurSuccinct = msg.equipCurSuccinct;
            }
            else
            {
                EquipRefineInfo eInfo = new EquipRefineInfo();
                eInfo.equipCurSuccinct = msg.equipCurSuccinct;
                eInfo.equipFinishSuccinct = new EquipFinishSuccinct();
                equipRefineData.Add(msg.equipCurSuccinct.key, eInfo);
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.EQUIP_REFINE_DATA);
    }

    /// <summary>
    /// Makes the pending result the applied one. On an existing record, the applied half is
    /// replaced and pending values 1 to 4 are set to 0, so no pending result remains afterwards.
    /// </summary>
    public static void UpdateEquipRefineDatas(GC_SuccinctConfirm_Equip_Msg msg)
    {
        if (equipRefineData != null && msg != null && msg.equipFinishSuccinct != null)
        {
            if (equipRefineData.ContainsKey(msg.equipFinishSuccinct.key))
            {
                equipRefineData[msg.equipFinishSuccinct.key].equipFinishSuccinct = msg.equipFinishSuccinct;

                equipRefineData[msg.equipFinishSuccinct.key].equipCurSuccinct.value1 = 0;
                equipRefineData[msg.equipFinishSuccinct.key].equipCurSuccinct.value2 = 0;
                equipRefineData[msg.equipFinishSuccinct.key].equipCurSuccinct.value3 = 0;
                equipRefineData[msg.equipFinishSuccinct.key].equipCurSuccinct.value4 = 0;

            }
            else
            {
                EquipRefineInfo eInfo = new EquipRefineInfo();
                eInfo.equipFinishSuccinct = msg.equipFinishSuccinct;
                eInfo.equipCurSuccinct = new EquipCurSuccinct();
                equipRefineData.Add(msg.equipFinishSuccinct.key, eInfo);
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.EQUIP_REFINE_DATA);
    }

    /// <summary>
    /// Stores a raised applied result, then passes the stored record to the enhance panel if the
    /// panel is open; the dictionary is written first, so the panel reads the new state.
    /// </summary>
    public static void UpdateEquipRefineDatas(GC_SuccinctPromotion_Equip_Msg msg)
    {
        if (equipRefineData != null && msg != null && msg.equipFinishSuccinct != null)
        {
            if (equipRefineData.ContainsKey(msg.equipFinishSuccinct.key))
            {
                equipRefineData[msg.equipFinishSuccinct.key].equipFinishSuccinct = msg.equipFinishSuccinct;
            }
            else
            {
                EquipRefineInfo eInfo = new EquipRefineInfo();
                eInfo.equipFinishSuccinct = msg.equipFinishSuccinct;
                eInfo.equipCurSuccinct = new EquipCurSuccinct();
                equipRefineData.Add(msg.equipFinishSuccinct.key, eInfo);
            }


            if (UIEquipEnhanceAndRefiningPanel.instance != null)
            {
                UIEquipEnhanceAndRefiningPanel.instance.OrnamentRefineUped(equipRefineData[msg.equipFinishSuccinct.key]);
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.EQUIP_REFINE_DATA);
    }

    /// <summary>
    /// Routes a full bag snapshot by bagType; any other value is ignored.
    /// </summary>
    public static void ReceiveItemOrFragmentInBag(GC_Show_ItemBagInfo_List_Msg msg)
    {
        if (msg.bagType == BagDataCenter.Item)
        {
            BagDataCenter.ReceiveItemInBag(msg);

        }
        else if (msg.bagType == BagDataCenter.Fragment)
        {
            BagDataCenter.ReceiveFragmentInBag(msg);
        }
    }

    public static void ReceiveItemInBag(GC_Show_ItemBagInfo_List_Msg msg)
    {
        itemSlotInBag = new List<ItemDataInfo>();
        foreach (ItemBagInfo itemInfo in msg.showItemBagList)
        {
            itemSlotInBag.Add(TurnItemDataType(itemInfo));
        }
        // List.Sort uses ItemDataInfo's own default comparison.
        itemSlotInBag.Sort();
        DynamicDataCenter.ReceiveData(EmDataType.ITEM_IN_SLOT);
    }

    /// <summary>
    /// Entries with count 0 or less, and those whose equipId has no template, are dropped before
    /// sorting.
    /// </summary>
    public static void ReceiveEquipInBag(GC_Show_EquipBagInfo_List_Msg msg)
    {
        equipSlotInBag = new List<EquipDataInfo>();

        foreach (EquipBagInfo equipInfo in msg.showEquipBagList)
        {
			if(equipInfo.count > 0){
				EquipDataInfo newData = TurnEquipDataType(equipInfo);
				if(newData != null)
					equipSlotInBag.Add(newData); 
			}               
        }
        equipSlotInBag.Sort();
        DynamicDataCenter.ReceiveData(EmDataType.EQUIP_IN_SLOT);
    }

    public static void ReceiveFragmentInBag(GC_Show_ItemBagInfo_List_Msg msg)
    {
        fragmentSlotInBag = new List<FragmentDataInfo>();
        foreach (ItemBagInfo itemInfo in msg.showItemBagList)
        {
            fragmentSlotInBag.Add(TurnFragmentDataType(itemInfo));
        }
        fragmentSlotInBag.Sort();
        DynamicDataCenter.ReceiveData(EmDataType.FRAGMENT_IN_SLOT);
    }

    /// <summary>
    /// Routes incremental updates the same way ReceiveItemOrFragmentInBag routes snapshots.
    /// </summary>
    public static void UpdateItemOrFragmentInBag(GC_UpDate_ItemBagInfo_List_Msg msg)
    {
        if (msg.bagType == BagDataCenter.Item)
        {
            BagDataCenter.UpdateItemInBag(msg);
        }
        else if (msg.bagType == BagDataCenter.Fragment)
        {
            BagDataCenter.UpdateFragmentInBag(msg);
        }
    }

    /// <summary>
    /// Applies one status to every entry of the message and matches stored equips on both key and
    /// heroKey. Delete removes the last match for each entry. Add sets the count of a match, or
    /// appends a new equip when count is above 0. Modify replaces the bag info, removes the equip
    /// when its count drops to 0 or below, and appends unmatched entries with positive count.
    /// Sorting and notifying run even when feedback or bagType rejects the message.
    /// </summary>
    public static void UpdateEquipInBag(GC_UpDate_EquipBagInfo_List_Msg msg)
    {
        if (msg.feedback == BagDataCenter.FeedBackSuccess
            && msg.bagType == BagDataCenter.Equip)
        {
            if (msg.statusType == BagDataCenter.UpdateDelete)
            {
                foreach (EquipBagInfo updateInfo in msg.updateEquipBagList)
                {
                    for (int i = equipSlotInBag.Count - 1; i >= 0; i--)
                    {
                        if (equipSlotInBag[i].equipBagInfo.key == updateInfo.key
                            && equipSlotInBag[i].equipBagInfo.heroKey == updateInfo.heroKey)
                        {
                            equipSlotInBag.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            else if (msg.statusType == BagDataCenter.UpdateAdd)
            {
                foreach (EquipBagInfo updateInfo in msg.updateEquipBagList)
                {
                    bool hasGet = false;
                    for (int i = equipSlotInBag.Count - 1; i >= 0; i--)
                    {
                        if (equipSlotInBag[i].equipBagInfo.key == updateInfo.key
                            && equipSlotInBag[i].equipBagInfo.heroKey == updateInfo.heroKey)
                        {
                            equipSlotInBag[i].equipBagInfo.count = updateInfo.count;
                            hasGet = true;
                            break;
                        }
                    }
                    if (!hasGet)
                    {
                        if (updateInfo.count > 0)
                        {
							EquipDataInfo newData = TurnEquipDataType(updateInfo);
							if(newData != null)
								equipSlotInBag.Add(newData); 
						}
                    }
                }
            }
            else if (msg.statusType == BagDataCenter.UpdateModify)
            {
                foreach (EquipBagInfo updateInfo in msg.updateEquipBagList)
                {
                    bool hasGet = false;
                    for (int i = 0; i < equipSlotInBag.Count; i++)
                    {
                        if (equipSlotInBag[i].equipBagInfo.key == updateInfo.key 
							&& equipSlotInBag[i].equipBagInfo.heroKey == updateInfo.heroKey)
                        {  
							hasGet = true;
							
							// The old bag info is passed before it is overwritten, so the panel
							// can compare old and new values; the key is cleared first so later
							// updates are not reported.
							if(equipSlotInBag[i].equipBagInfo.key == equipmentChangedKey)
                           	{
                            	equipmentChangedKey = 0;
                                OnEquipmentEnhanceValueChanged(equipSlotInBag[i].equipBagInfo, updateInfo);
	                        }
							equipSlotInBag[i].equipBagInfo = updateInfo;
							// The loop breaks right after RemoveAt, so the shifted indices are
							// never visited.
							if(equipSlotInBag[i].equipBagInfo.count <= 0){
								equipSlotInBag.RemoveAt(i);
							}

                            break;
                        }
                    }
                    if (!hasGet)
                    {
                        if (updateInfo.count > 0){
							EquipDataInfo newData = TurnEquipDataType(updateInfo);
							if(newData != null)
								equipSlotInBag.Add(newData); 
						}
                    }
                }
            }
        }
        equipSlotInBag.Sort();
        DynamicDataCenter.ReceiveData(EmDataType.EQUIP_IN_SLOT);
    }

    /// <summary>
    /// Does nothing when the enhance panel is not open.
    /// </summary>
    public static void OnEquipmentEnhanceValueChanged(EquipBagInfo oldData, EquipBagInfo newData)
    {
        if (UIEquipEnhanceAndRefiningPanel.instance != null)
        {
            UIEquipEnhanceAndRefiningPanel.instance.enquipAttPanel.OnEquimentChanged(oldData, newData);
        }
    }
    /// <summary>
    /// Each entry carries its own status. Delete removes every stack with the key. Add appends with
    /// no check for an existing key or for count. Modify copies itemId and count into every stack
    /// with the key. A failed feedback still sorts and notifies, but a bagType other than Item
    /// returns before either.
    /// </summary>
    public static void UpdateItemInBag(GC_UpDate_ItemBagInfo_List_Msg msg)
    {
        if (msg.feedback == BagDataCenter.FeedBackSuccess)
        {
            if (msg.bagType != BagDataCenter.Item)
            {
                return;
            }
            foreach (ItemBagInfo updateInfo in msg.updateItemBagList)
            {
                if (updateInfo.statusType == BagDataCenter.UpdateDelete)
                {
                    for (int i = itemSlotInBag.Count - 1; i >= 0; i--)
                    {
                        if (itemSlotInBag[i].itemBagInfo.key == updateInfo.key)
                        {
                            itemSlotInBag.RemoveAt(i);
                        }
                    }
                }
                else if (updateInfo.statusType == BagDataCenter.UpdateAdd)
                {
                    ItemDataInfo itemData = TurnItemDataType(updateInfo);
                    itemSlotInBag.Add(itemData);
                }
                else if (updateInfo.statusType == BagDataCenter.UpdateModify)
                {
                    for (int i = itemSlotInBag.Count - 1; i >= 0; i--)
                    {
                        if (itemSlotInBag[i].itemBagInfo.key == updateInfo.key)
                        {
                            itemSlotInBag[i].itemBagInfo.itemId = updateInfo.itemId;
                            itemSlotInBag[i].itemBagInfo.count = updateInfo.count;

                        }
                    }
                }
            }

        }
        itemSlotInBag.Sort();
        DynamicDataCenter.ReceiveData(EmDataType.ITEM_IN_SLOT);

    }

    /// <summary>
    /// Handles each entry the same way UpdateItemInBag does, applied to the fragment list.
    /// </summary>
    public static void UpdateFragmentInBag(GC_UpDate_ItemBagInfo_List_Msg msg)
    {
        if (msg.feedback == BagDataCenter.FeedBackSuccess)
        {
            if (msg.bagType != BagDataCenter.Fragment)
            {
                return;
            }
            foreach (ItemBagInfo updateInfo in msg.updateItemBagList)
            {
                if (updateInfo.statusType == BagDataCenter.UpdateDelete)
                {
                    for (int i = fragmentSlotInBag.Count - 1; i >= 0; i--)
                    {
                        if (fragmentSlotInBag[i].fragmentBagInfo.key == updateInfo.key)
                        {
                            fragmentSlotInBag.RemoveAt(i);
                        }
                    }
                }
                else if (updateInfo.statusType == BagDataCenter.UpdateAdd)
                {
                    FragmentDataInfo fragmentData = TurnFragmentDataType(updateInfo);
                    fragmentSlotInBag.Add(fragmentData);
                }
                else if (updateInfo.statusType == BagDataCenter.UpdateModify)
                {
                    for (int i = fragmentSlotInBag.Count - 1; i >= 0; i--)
                    {
                        if (fragmentSlotInBag[i].fragmentBagInfo.key == updateInfo.key)
                        {
                            fragmentSlotInBag[i].fragmentBagInfo.itemId = updateInfo.itemId;
                            fragmentSlotInBag[i].fragmentBagInfo.count = updateInfo.count;
                        }
                    }
                }
            }

        }
        fragmentSlotInBag.Sort();
        DynamicDataCenter.ReceiveData(EmDataType.FRAGMENT_IN_SLOT);

    }
    #endregion


    /// <summary>
    /// Returns null when equipId has no template, and every caller here skips null. fight weights
    /// attack by 10, armor and magicResistance by 5, and hp by 1: attack 20, armor 10,
    /// magicResistance 4 and hp 100 give 200 + 50 + 20 + 100 = 370.
    /// </summary>
    public static EquipDataInfo TurnEquipDataType(EquipBagInfo info)
    {

        EquipDataInfo equipData = new EquipDataInfo();
        equipData.equipBagInfo = info;

        equipData.equipTemplateVO = StaticDataCenter.GetEquipTemplateVO(info.equipId);
        if (equipData.equipTemplateVO == null)
        {
            return null;
        }
        else
        {
            int att = equipData.equipTemplateVO.attack;
            int armor = equipData.equipTemplateVO.armor;
            int magicResist = equipData.equipTemplateVO.magicResistance;
            int hp = equipData.equipTemplateVO.hp;
            equipData.fight = att * 10 + armor * 5 + magicResist * 5 + hp;
        }
        return equipData;
    }

    /// <summary>
    /// Unlike an equip, an item is kept even when its template lookup finds nothing.
    /// </summary>
    private static ItemDataInfo TurnItemDataType(ItemBagInfo info)
    {
        ItemDataInfo itemInfo = new ItemDataInfo();
        itemInfo.itemBagInfo = info;
        itemInfo.itemTemplateVO = StaticDataCenter.GetItemTemplateVO(info.itemId);

        return itemInfo;
    }

    /// <summary>
    /// Fragments take an equip template looked up by their itemId.
    /// </summary>
    private static FragmentDataInfo TurnFragmentDataType(ItemBagInfo info)
    {
        FragmentDataInfo fragmentInfo = new FragmentDataInfo();
        fragmentInfo.fragmentBagInfo = info;
        fragmentInfo.fragmentTemplateVO = StaticDataCenter.GetEquipTemplateVO(info.itemId);

        return fragmentInfo;
    }

    //是否该装备有精炼or强化
    public static bool IsEquipTrained(this EquipDataInfo equipData)
    {
        // Extension on EquipDataInfo: true when the equip has an enhance level above 0 or a stored
        // refine record, and false when its bag info is null.
        if (equipData.equipBagInfo != null)
        {
            EquipRefineInfo fRInfo = BagDataCenter.GetEquipRefineInfoByKey(equipData.equipBagInfo.key);
            // GetEquipRefineInfoByKey never returns null, so a stored refine record is checked
            // by key instead.
            if (equipData.equipBagInfo.lv > 0 || BagDataCenter.IsEquipRefine(equipData.equipBagInfo.key))
            {
                return true;
            }
            else
                return false;
        }
        else
            return false;
    }

    /// <summary>
    /// Counts unworn copies by template ID, whatever their level or refine state.
    /// </summary>
    public static int GetEquipNumByIdNotInHero(int id)
    {
        int count = 0;
        foreach (EquipDataInfo equipData in equipSlotInBag)
        {
            if (equipData.equipBagInfo.equipId == id && equipData.equipBagInfo.heroKey == 0)
            {
                count++;
            }
        }
        return count;
    }
    /// <summary>
    /// Picks its source with two tests on id. If id is a multiple of 100 with no equip template, or
    /// not a multiple of 100 with one, it counts unworn equips with that id and refine grade 0.
    /// Otherwise it returns the count of the fragment whose itemId equals id, using the last one if
    /// several match. Example: id 1205 with a template counts equips, while id 1200 with a template
    /// reads fragments.
    /// </summary>
    public static int GetEquipNumByIdNotInHeroAndNoStar(int id)
    {
        int count = 0;
        if (id % 100 == 0 && StaticDataCenter.GetEquipTemplateVO(id) == null || id % 100 != 0 && StaticDataCenter.GetEquipTemplateVO(id) != null)
        {
            foreach (EquipDataInfo equipData in equipSlotInBag)
            {
                EquipRefineInfo equipRefineInfo;
                equipRefineData.TryGetValue(equipData.equipBagInfo.key, out equipRefineInfo);
                // TryGetValue leaves the record null when no record exists, and that counts as
                // refine grade 0.
                int refineLv = (equipRefineInfo == null ? 0 : equipRefineInfo.equipFinishSuccinct.grade);
                if (equipData.equipBagInfo.equipId == id && equipData.equipBagInfo.heroKey == 0 && refineLv == 0)
                {
                    count++;
                }
            }
        }
        else
        {
            foreach (FragmentDataInfo fragmentData in fragmentSlotInBag)
            {
                if (fragmentData.fragmentBagInfo.itemId == id)
                {
                    count = fragmentData.fragmentBagInfo.count;
                }
            }
        }
        return count;
    }
    /// <summary>
    /// Empties each list and the refine dictionary in place, so references held elsewhere see them
    /// empty. For each of the four data types, DynamicDataCenter is asked to drop the stored data
    /// and its callbacks.
    /// </summary>
    public static void RemoveAllData()
    {
        if (itemSlotInBag != null)
        {
            itemSlotInBag.Clear();
        }
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.EQUIP_IN_SLOT);
    
        if (equipSlotInBag != null)
        {
            equipSlotInBag.Clear();
        }
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ITEM_IN_SLOT);
    
        if (fragmentSlotInBag != null)
        {
            fragmentSlotInBag.Clear();
        }
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.FRAGMENT_IN_SLOT);
    
        if (equipRefineData != null)
        {
            equipRefineData.Clear();
        }
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.EQUIP_REFINE_DATA);
    }





}
