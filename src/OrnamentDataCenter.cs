/*
 * Keeps the client's copy of owned ornaments and ornament chips in two static lists. Each list is
 * filled by a full-list server message and then patched by delete, add or modify updates matched
 * on each entry's key. Every entry pairs the server record with the template looked up by its ID,
 * and ornaments also get a fight value when wrapped. The query methods only read these lists,
 * filtering by slot type, grade, owning hero key (0 means unequipped) or chip ID. After each
 * change DynamicDataCenter.ReceiveData is called for the matching data type, and RemoveAllDatas
 * empties both lists and removes those data types with their callbacks.
 */
using System.Collections.Generic;
using UnityEngine;

public class OrnamentDataCenter
{
    public static int FeedBackSuccess = 1000;
    public static int FeedBackFaild = 0;
	
	public static int Equip = 0;    //装备
	public static int Item = 2;     //道具
	public static int Fragment = 1; //碎片

    /// <summary>
    /// These are compared with msg.statusType in UpdateOrnamentInBag and UpdateOrnamentChipsData.
    /// Any other status changes no list but still fires ReceiveData.
    /// </summary>
    public static int UpdateDelete = 0;     //删除
    public static int UpdateAdd = 1;        //添加
    public static int UpdateModify = 2;     //修改

	/// <summary>
	/// This is incremented once for every delete, add or modify batch applied to the bag and reset
	/// to 0 by RemoveAllDatas, so two reads that differ show the bag changed in between.
	/// </summary>
	public static  int ornamentSlotInBagIndex = 0;
	public static List<OrnamentDataInfo> ornamentSlotInBag = new List<OrnamentDataInfo>();
	public static List<OrnamentChipsDataInfo> ornamentsChipLst = new List<OrnamentChipsDataInfo>();
	
	//背包中已经存在的饰品碎片的数量
	public static int GetOrnamentChipCount(int id)
	{
		// Several chip entries can share a code, so their counts are summed. A null list or no
		// match gives 0.
		if (ornamentsChipLst == null)
        {
            return 0;
        }
        int count = 0;
        foreach (OrnamentChipsDataInfo item in ornamentsChipLst)
        {
            if (item.OrnamentChipsInfo.code == id)
            {
                count += item.OrnamentChipsInfo.count;
            }
        }
        return count;
    }
    /// <summary>
    /// Holds the selected ornament template and its bag entry; RemoveAllDatas resets both to null.
    /// </summary>
    public static OrnamentsTemplateVO curQiangDuoSPItemVO = null;   //选中终饰品
    public static OrnamentDataInfo curQiangDuoOrnamentInfo = null;  //选中终饰品的背包里的饰品信息

    #region Get Ornaments
    public static List<OrnamentDataInfo> GetShiPingsInBag()
    {
        return ornamentSlotInBag;
    }


    /// <summary>
    /// Returns the first non-experience ornament in list order, or null if the bag is empty or
    /// holds only experience ornaments.
    /// </summary>
    public static OrnamentDataInfo GetFirstShiPingsInBagExcludeExp()
    {
        foreach (OrnamentDataInfo item in ornamentSlotInBag)
        {
            if (item.ornamentsTempVO.equipType != (int)EmEquipPosition.JINGYANSHIPING ){
                return item;
            }
        }
        return null;

    }
	public static List<OrnamentDataInfo> GetShiPingsInBagExcludeExp()
	{
		List<OrnamentDataInfo> cache = new List<OrnamentDataInfo>();
		foreach (OrnamentDataInfo item in ornamentSlotInBag)
		{
			if (item.ornamentsTempVO.equipType != (int)EmEquipPosition.JINGYANSHIPING ){
			cache.Add(item);
			}
		}
		return cache;
	}
	//除去经验配件和品质为1的饰品
	public static List<OrnamentDataInfo> GetShiPingsInBagExcludeExpAndCanRefine()
	{
		List<OrnamentDataInfo> cache = new List<OrnamentDataInfo>();
		foreach (OrnamentDataInfo item in ornamentSlotInBag)
		{
			// Grades below GREEN are dropped together with experience ornaments.
			if (item.ornamentsTempVO.grade >= (int)EmQualityType.GREEN && item.ornamentsTempVO.equipType != (int)EmEquipPosition.JINGYANSHIPING ){
				cache.Add(item);
			}
		}
		return cache;
	}
    /// <summary>
    /// 通过KEY获取饰品数据
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static OrnamentDataInfo GetShiPingByKey(long key)
    {
        foreach (OrnamentDataInfo item in ornamentSlotInBag)
        {
            if (item.OrnamentBagInfo.key == key)
            {
                return item;
            }
        }
        return null;
    }

	/// <summary>
	/// 获取英雄身上未带饰品道具的数目
	/// </summary>
	/// <returns>The shi ping by key un in hero.</returns>
	/// <param name="itemid">Item id.</param>
	public static int GetShiPingByKeyUnInHero(int itemid)
	{
		int total = 0;
        
		foreach (OrnamentDataInfo item in ornamentSlotInBag)
		{
			// heroKey 0 marks an ornament no hero wears, so only spare copies are counted.
			if (item.OrnamentBagInfo.itemId == itemid && item.OrnamentBagInfo.heroKey==0)
			{
				total=total+1;
			}
		}
		return total;

	}

	public static int GetJingLianCaiLiaoCountByID(int ID)
	{
		int total = 0;

		foreach (OrnamentDataInfo item in ornamentSlotInBag)
		{
			// Counts only untouched spare copies: unequipped, with level, refine level and
			// experience all at 0. Upgraded copies are left out of the count.
			if (item.OrnamentBagInfo.itemId == ID &&  item.OrnamentBagInfo.heroKey==0 && item.OrnamentBagInfo.lv == 0 && item.OrnamentBagInfo.refinelv == 0 && item.OrnamentBagInfo.exp == 0)
			{
				total=total+1;
			}
		}
		return total;

	}

	/// <summary>
	/// 获取几个饰品ID
	/// </summary>
	/// <returns>The ornament count.</returns>
	/// <param name="ornamentID">Ornament I.</param>
	public static int GetOrnamentCount(int ornamentID)
	{
		int total = 0;

		foreach (OrnamentDataInfo item in ornamentSlotInBag)
		{
			if (item.OrnamentBagInfo.itemId == ornamentID)
			{
				total=total+1;
			}
		}
		return total;

	}

	/// <summary>
	/// 判断角色是否穿戴饰品
	/// </summary>
	/// <param name="heroKey">Hero key.</param>
	/// <param name="ornamentID">Ornament I.</param>
	public static bool IsOrnamentOnHero(long heroKey,int ornamentID)
	{
		
		foreach (OrnamentDataInfo item in ornamentSlotInBag)
		{
			// Matches by item ID, so any copy of that ornament worn by the hero returns true.
			if (item.OrnamentBagInfo.itemId == ornamentID && item.OrnamentBagInfo.heroKey==heroKey)
			{
				return true;
			}
		}
		return false;

	}



	//返回没有装备上的饰品列表
	public static List<OrnamentDataInfo> GetShiPingsNotEquipExceptKey(long key)
	{
		List<OrnamentDataInfo> datas = new List<OrnamentDataInfo>();
		if (ornamentSlotInBag != null)
		{
			foreach (OrnamentDataInfo item in ornamentSlotInBag)
			{
				// Excludes worn ornaments and the ornament with the given key.
				if (item.OrnamentBagInfo.heroKey == 0 && key != item.OrnamentBagInfo.key)
				{
					datas.Add(item);
				}
			}
		}
		return datas;
	}


    //碎片是否足够
    public static bool IsOrnmentChipsEnough(OrnamentsTemplateVO ornament)
    {
        bool enough = true;
        if (ornamentsChipLst != null)
        {
            OrnamentChipsDataInfo info = null;
            // Chip IDs are the ornament ID times 100 plus a 1-based piece number. Example:
            // ornamentsID 12 with stack 3 needs chips 1201, 1202 and 1203, each with count at
            // least 1. One missing piece makes the result false, and a null chip list also gives
            // false.
            for (int i = 0; i < ornament.stack; i++)
            {
                info = GetOrnamentChipsInBag(ornament.ornamentsID * 100 + i + 1);
                if (info == null || info.OrnamentChipsInfo.count < 1)
                {
                    enough = false;
                }
            }
        }
        else
        {
            enough = false;
        }
        return enough;
    }
    

    //返回品质低于参数的饰品列表(包含经验饰品)
    public static List<OrnamentDataInfo> GetSPLessQualityNotEquipExceptKey(int quality, long key)
    {
        List<OrnamentDataInfo> datas = new List<OrnamentDataInfo>();
        if (ornamentSlotInBag != null)
        {
            foreach (OrnamentDataInfo item in ornamentSlotInBag)
            {
                // Experience ornaments are added before any other test, so they are included
                // whatever their grade, owner or key.
                if (item.ornamentsTempVO.equipType == (int)EmEquipPosition.JINGYANSHIPING)
                {
                    datas.Add(item);
                    continue;
                }
                // Other ornaments must be at or below the given grade, unequipped, and not the
                // excluded key.
                if (item.ornamentsTempVO.grade <= quality && item.OrnamentBagInfo.heroKey == 0 && key != item.OrnamentBagInfo.key)
                {
                    datas.Add(item);
                }
            }
        }
        return datas;
    }




    public static bool HasOrnamenttInBagByType(int type)
    {
        foreach (OrnamentDataInfo item in ornamentSlotInBag)
        {
            // Entries without a template are skipped before their slot type is read.
            if (null != item.ornamentsTempVO && item.ornamentsTempVO.equipType == type)
            {
                return true;
            }
        }
        return false;
    }
    //返回所有可拾取的饰品列表（饰品碎片+不可拾取的）
    public static List<OrnamentsTemplateVO> GetShiPingPickItems()
    {
        Dictionary<int, OrnamentsTemplateVO> items = new Dictionary<int, OrnamentsTemplateVO>();
        if (ornamentsChipLst != null)
        {
            foreach (OrnamentChipsDataInfo item in ornamentsChipLst)
            {
                // A chip's template ID divided by 100 gives its ornament ID; for example, 1203
                // gives 12. The dictionary keeps one template per ornament however many pieces are
                // held.
                if (null != item.ornamentsTempVO && !items.ContainsKey(item.ornamentsTempVO.ornamentsID / 100))
                {
                    items.Add(item.ornamentsTempVO.ornamentsID / 100, OrnamentsTemplateVODataCenter.GetTemplateVO(item.ornamentsTempVO.ornamentsID / 100, true));
                }
            }
        }

        //不可拾取的饰品
        foreach (OrnamentsTemplateVO item in OrnamentsTemplateVODataCenter.instance.array)
        {
            // Templates with basis 1 are added as well. Because the dictionary is keyed by
            // ornament ID, an ornament already reached through chips is not added twice.
            if (item.basis == 1 && !items.ContainsKey(item.ornamentsID))
            {
                items.Add(item.ornamentsID, item);
            }
        }
        //付给返回值
        List<OrnamentsTemplateVO> values = new List<OrnamentsTemplateVO>();
        values.AddRange(items.Values);
        return values;
    }



    /// <summary>
    /// 根据类型返回饰品列表
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static List<OrnamentDataInfo> GetShiPingsInBagByType(EmEquipPosition pos)
    {
        List<OrnamentDataInfo> datas = new List<OrnamentDataInfo>();
        if (ornamentSlotInBag != null)
        {
            foreach (OrnamentDataInfo item in ornamentSlotInBag)
            {
                // Worn and unworn ornaments of the type are both returned.
                if (item.ornamentsTempVO.equipType == (int)pos)
                {
                    datas.Add(item);
                }
            }
        }
        return datas;
    }

    public static List<OrnamentDataInfo> GetStrongShiPinsInBagByType(EmEquipPosition pos,long heroKey)
    {
        List<OrnamentDataInfo> datas = new List<OrnamentDataInfo>();
        OrnamentDataInfo archerData = null;
        if (ornamentSlotInBag != null)
        {
            foreach (OrnamentDataInfo item in ornamentSlotInBag)
            {
                if (item.ornamentsTempVO == null)
                {
                    continue;
                }
                if (item.ornamentsTempVO.equipType == (int)pos)
                {
                    // An ornament this hero wears in the slot becomes the baseline. If several
                    // match, the last one in list order is used.
                    if (item.OrnamentBagInfo.heroKey == heroKey)
                    {
                      archerData = item;  
                    }
                    else if(item.OrnamentBagInfo.heroKey == 0)
                    {
                       datas.Add(item); 
                    }
                }
            }
        }
        // With nothing worn in the slot, every spare ornament of that type is returned.
        if (archerData == null)
        {
            return datas;
        }
        List<OrnamentDataInfo> finalDatas = new List<OrnamentDataInfo>();
        foreach(OrnamentDataInfo item in datas)
        {
            // A candidate passes with a higher grade, or with the same grade and a higher level.
            // Example: a baseline of grade 3 level 5 keeps grade 4 level 1 and grade 3 level 6,
            // but drops grade 3 level 5.
            if (item.ornamentsTempVO.grade > archerData.ornamentsTempVO.grade)
            {
                finalDatas.Add(item);
            }
            else if (item.ornamentsTempVO.grade == archerData.ornamentsTempVO.grade)
            {
                if (item.OrnamentBagInfo.lv > archerData.OrnamentBagInfo.lv)
                {
                   finalDatas.Add(item); 
                }
            }
        }
        return finalDatas;
    }
    #endregion

    #region Serve
    #region 英雄身上的配饰

    //清除配饰
    public static void TakeOffOrnamentsInHero(long heroKey)
    {
        if (ornamentSlotInBag != null)
        {
            foreach (OrnamentDataInfo item in ornamentSlotInBag)
            {
                if (item.ornamentsTempVO == null)
                {
                    continue;
                }
                if (item.OrnamentBagInfo.heroKey == heroKey)
                {
                    // Sends one unequip request per worn ornament; this method does not alter
                    // ornamentSlotInBag itself.
                    OrnamentCGMessage.CG_Unsnatch_Ornaments(heroKey, item.OrnamentBagInfo.key, true);
                }
            }
        }
    }


    /// <summary>
    /// 获取Hero指定栏位的饰品
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="herokey"></param>
    /// <returns></returns>
    public static OrnamentDataInfo GetShiPingInHeroPosition(EmEquipPosition pos, long herokey)
    {
        if (ornamentSlotInBag != null)
        {
            foreach (OrnamentDataInfo item in ornamentSlotInBag)
            {
                // Returns the first ornament of that slot type worn by the hero, or null.
                if (item.ornamentsTempVO.equipType == (int)pos && item.OrnamentBagInfo.heroKey == herokey)
                {
                    return item;
                }
            }
        }
        return null;
    }

    //上下标从0开始，第六个栏位和第七个栏位
    public static OrnamentDataInfo[] GetOrnamentsOnHero(long heroKey)
    {
        // The index is equipType minus 5, so slot types 5 and 6 fill positions 0 and 1; a worn
        // ornament of any other type would fall outside the two-element array. Empty slots stay
        // null.
        OrnamentDataInfo[] rerult = new OrnamentDataInfo[2];
        if (ornamentSlotInBag != null)
        {
            foreach (OrnamentDataInfo item in ornamentSlotInBag)
            {
                if (item.ornamentsTempVO == null)
                {
                    continue;
                }
                if (item.OrnamentBagInfo.heroKey == heroKey)
                {
                    rerult[item.ornamentsTempVO.equipType - 5] = item;
                }
            }
        }
        return rerult;
    }
    #endregion
    /// <summary>
    /// 获取背包中的饰品碎片
    /// </summary>
    /// <param name="id">饰品碎片ID</param>
    /// <returns></returns>
    public static OrnamentChipsDataInfo GetOrnamentChipsInBag(int id)
    {
        if (ornamentsChipLst != null)
        {
            foreach (OrnamentChipsDataInfo item in ornamentsChipLst)
            {
                // Chips whose template lookup failed are logged and skipped, so they never match
                // an ID here.
                if (item.ornamentsTempVO == null)
                {
                    Debug.LogError("item.ornamentsTempVO = null, id = " + item.OrnamentChipsInfo.code);
                    continue;
                }
                if (item.ornamentsTempVO.ornamentsID == id)
                {
                    return item;
                }
            }
        }
        return null;
    }

    #region 饰品
    /// <summary>
    /// 请求更新饰品信息时收到的消息
    /// </summary>
    /// <param name="msg"></param>
    public static void SetOrnamentInBag(GC_Get_OrnamentsInfo_List_Msg msg)
    {
        // A full list replaces the bag: existing entries are cleared before the wrapped records
        // are added.
        ornamentSlotInBag.Clear();
        foreach (OrnamentsInfo info in msg.updateOrnamentsList)
        {
            ornamentSlotInBag.Add(TurnOrnamentDataType(info));
        }
        foreach (OrnamentDataInfo o in ornamentSlotInBag)
        {
            o.CalculateProvideExp();
        }
        // ReceiveData is raised only after the list is complete, so handlers see the whole bag.
        DynamicDataCenter.ReceiveData(EmDataType.ORNAMENT_IN_SLOT);
    }

    /// <summary>
    /// 更新饰品信息时收到的信息
    /// </summary>
    /// <param name="msg"></param>
    public static void UpdateOrnamentInBag(GC_UpDate_OrnamentsInfo_List_Msg msg)
    {
        if (msg.statusType == UpdateDelete)      //delete
        {
            ornamentSlotInBagIndex = ornamentSlotInBagIndex + 1;
            foreach (OrnamentsInfo info in msg.updateOrnamentsList)
            {
                // The loop walks backwards so RemoveAt does not shift entries still to be checked.
                // Every entry with the key is removed.
                for (int i = ornamentSlotInBag.Count - 1; i >= 0; i--)
                {
                    if (ornamentSlotInBag[i].OrnamentBagInfo.key == info.key)
                    {
                        ornamentSlotInBag.RemoveAt(i);
                    }
                }
            }
        }
        else if (msg.statusType == UpdateAdd) //增加饰品
        {
            ornamentSlotInBagIndex = ornamentSlotInBagIndex + 1;
            foreach (OrnamentsInfo info in msg.updateOrnamentsList)
            {
                // A key that is already present is only logged; the search stops there and the new
                // record is still appended below.
                for (int i = 0; i < ornamentSlotInBag.Count; i++)
                {
                    if (ornamentSlotInBag[i].OrnamentBagInfo.key == info.key)
                    {
                        Debug.LogError(string.Format("要增加的饰品本来就存在（这是个bug！！！）：ID={0} key={1}", ornamentSlotInBag[i].OrnamentBagInfo.itemId, ornamentSlotInBag[i].OrnamentBagInfo.key));
                        break;
                    }
                }

                OrnamentDataInfo item = TurnOrnamentDataType(info);
                if (item != null)
                {
                    ornamentSlotInBag.Add(item);
                    item.CalculateProvideExp();
                    // When the added ornament matches ComposeOrnamentID, the ID is reset to 0
                    // before the detail panel opens, so a later add of the same ornament does not
                    // open it again.
                    if (item.ornamentsTempVO != null && item.ornamentsTempVO.ornamentsID == ComposeOrnamentID)
                    {
                        ComposeOrnamentID = 0;
                        UIPanelManagerGlobal.instance.OpenPanel("Global/OrnamentDetailPanel", (int)EmOrnamentDetailType.TO_UP, item);
                    }
                }
            }
        }
        else if (msg.statusType == UpdateModify)//modify
        {
            ornamentSlotInBagIndex = ornamentSlotInBagIndex + 1;
            foreach (OrnamentsInfo info in msg.updateOrnamentsList)
            {
                for (int i = 0; i < ornamentSlotInBag.Count; i++)
                {
                    if (ornamentSlotInBag[i].OrnamentBagInfo.key == info.key)
                    {
                        // The refine callback runs before the record is overwritten, because it
                        // needs the old refine level alongside the new one.
                        if (ornamentSlotInBag[i].OrnamentBagInfo.refinelv < info.refinelv)
                        {
                            OrnamentRefineUped(ornamentSlotInBag[i].OrnamentBagInfo, info);
                        }
                        //更新数据
                        ornamentSlotInBag[i].OrnamentBagInfo = info;
                        // fight is recomputed by wrapping the new record in a temporary
                        // OrnamentDataInfo and copying its value. The existing entry keeps its
                        // template.
                        ornamentSlotInBag[i].fight = TurnOrnamentDataType(info).fight;
                        ornamentSlotInBag[i].CalculateProvideExp();
                        // Only the first entry with the key is updated.
                        break;
                    }
                }
            }
        }
        // This fires even when statusType matched no branch.
        DynamicDataCenter.ReceiveData(EmDataType.ORNAMENT_IN_SLOT);
    }

    //精炼升级
    public static void OrnamentRefineUped(OrnamentsInfo oldData, OrnamentsInfo newData)
    {
        // The refine panel is notified only when an instance exists.
        if (OrnamentStrengthAndRefiningPanel.instance != null)
        {
            OrnamentStrengthAndRefiningPanel.instance.OrnamentRefineUped(oldData, newData);
        }
    }

    #endregion
    /// <summary>
    /// 请求饰品碎片信息时收到的消息
    /// </summary>
    /// <param name="msg"></param>
    public static void SetOrnamentChipsData(GC_Get_OrnamentsChipInfo_List_Msg msg)
    {
        // The chip list is cleared and rebuilt from the full message.
        ornamentsChipLst.Clear();
        foreach (OrnamentsChipInfo info in msg.updateOrnamentsChipList)
        {
            ornamentsChipLst.Add(TurnOrnamentChipsDataType(info));
        }
        DynamicDataCenter.ReceiveData(EmDataType.ORNAMENTCHIPS_INFO);
    }

    /// <summary>
    /// 更新饰品碎片信息时收到的消息
    /// </summary>
    /// <param name="msg"></param>
    public static void UpdateOrnamentChipsData(GC_UpDate_OrnamentsChipInfo_List_Msg msg)
    {
        if (msg.statusType == UpdateDelete)      //delete
        {
            foreach (OrnamentsChipInfo info in msg.updateOrnamentsChipList)
            {
                for (int i = ornamentsChipLst.Count - 1; i >= 0; i--)
                {
                    if (ornamentsChipLst[i].OrnamentChipsInfo.key == info.key)
                    {
                        ornamentsChipLst.RemoveAt(i);
                    }
                }
            }
        }
        else if (msg.statusType == UpdateAdd) //增加碎片
        {
            foreach (OrnamentsChipInfo info in msg.updateOrnamentsChipList)
            {
                // Added chips are appended with no check for an existing key.
                ornamentsChipLst.Add(TurnOrnamentChipsDataType(info));
            }
        }
        else if (msg.statusType == UpdateModify)//modify
        {
            foreach (OrnamentsChipInfo info in msg.updateOrnamentsChipList)
            {
                for (int i = 0; i < ornamentsChipLst.Count; i++)
                {
                    if (ornamentsChipLst[i].OrnamentChipsInfo.key == info.key)
                    {
                        // Unlike the ornament update, the search does not stop at the first match,
                        // so every entry with the key gets the new record. The template is not
                        // looked up again.
                        ornamentsChipLst[i].OrnamentChipsInfo = info;
                    }
                }
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.ORNAMENTCHIPS_INFO);
    }
    #endregion
    #region 数据结构转换

    /// <summary>
    /// 解析饰品数据
    /// </summary>
    /// <param name="info">饰品数据结构</param>
    /// <returns></returns>
    private static OrnamentDataInfo TurnOrnamentDataType(OrnamentsInfo info)
    {
        OrnamentDataInfo itemData = new OrnamentDataInfo();
        itemData.OrnamentBagInfo = info;
        // A missing template is logged and the entry is still returned with its default fight, so
        // code that reads ornamentsTempVO must allow null.
        itemData.ornamentsTempVO = OrnamentsTemplateVODataCenter.GetTemplateVO(info.itemId, true);

        //construct item data
        if (itemData.ornamentsTempVO == null)
        {
            Debug.LogError("客户端饰品表里没有服务器发过来的ID = " + info.itemId + "的饰品");
        }
        else
        {
            //战力计算
            int attack = itemData.ornamentsTempVO.attack + itemData.ornamentsTempVO.attackUp * itemData.OrnamentBagInfo.lv;
            int hp = itemData.ornamentsTempVO.hp + itemData.ornamentsTempVO.hpUp * itemData.OrnamentBagInfo.lv;
            itemData.fight = attack * 10 + hp;
        }
        return itemData;
    }

    /// <summary>
    /// 解析饰品碎片的数据
    /// </summary>
    /// <param name="info">饰品碎片数据结构</param>
    /// <returns></returns>
    private static OrnamentChipsDataInfo TurnOrnamentChipsDataType(OrnamentsChipInfo info)
    {
        OrnamentChipsDataInfo itemData = new OrnamentChipsDataInfo();
        itemData.OrnamentChipsInfo = info;
        // The chip's code serves as its template ID, the same value GetOrnamentChipsInBag compares
        // with ornamentsID.
        itemData.ornamentsTempVO = OrnamentsTemplateVODataCenter.GetTemplateVO(info.code, true);

        //construct item data
        if (itemData.ornamentsTempVO == null)
        {
            Debug.LogError("客户端饰品碎片表里没有服务器发过来的ID = " + info.code + "的饰品碎片");
        }

        return itemData;
    }
    #endregion

    /// <summary>
    /// 删除所有数据
    /// </summary>
    public static void RemoveAllDatas()
    {
        // Resets the change counter and both selections, empties both lists in place, and removes
        // the two data types from DynamicDataCenter along with their callbacks.
        ornamentSlotInBagIndex = 0;
        curQiangDuoSPItemVO = null;
        curQiangDuoOrnamentInfo = null;
        if (ornamentSlotInBag != null) ornamentSlotInBag.Clear();
        if (ornamentsChipLst != null) ornamentsChipLst.Clear();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ORNAMENT_IN_SLOT);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ORNAMENTCHIPS_INFO);
    }

    /// <summary>
    /// UpdateOrnamentInBag compares each added ornament's ID with this value and resets it to 0 on
    /// a match.
    /// </summary>
    public static int ComposeOrnamentID = 0;

}
