/*
 * Shows a hero's mastery tiers in four tabs: equipment strengthen, equipment refine, ornament
 * strengthen and ornament refine. _OnOpen takes the hero bean and the equip and ornament counts,
 * then SetData sorts the mastery template table into four static lists and loads the items worn by
 * the hero. Each tab handler builds one row per slot, picks the tier to show and the last tier of
 * its list, then calls SetEquipMasterData to fill the labels and the grid. The static lists,
 * curSelTab and curHeroAttributeBean are also read by EquipmentStrengthenMasterItem. The four
 * static att arrays are shared scratch space: SetMasterProperty must fill them before
 * SetEquipMasterData or AttValueChange reads them.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipmentStrengthenMaster : UIPanelCtrlBase
{
    /// <summary>
    /// Reset to -1 on every open, where -1 means no tab is chosen; _OnResume and
    /// EquipmentStrengthenMasterItem.SetInfo both switch on it.
    /// </summary>
    public static int curSelTab = -1;//0\1\2\3表示装备强化，装备精炼，饰品强化，饰品精炼
    /// <summary>
    /// Refilled by SetData on every open, in template table order; the first entry is shown when no
    /// tier is reached yet, and the last entry counts as the full tier.
    /// </summary>
    public static List<EquipMasterTemplateVO> equipStrengList = new List<EquipMasterTemplateVO>();
    public static List<EquipMasterTemplateVO> equipSuccinctList = new List<EquipMasterTemplateVO>();
    public static List<EquipMasterTemplateVO> ornamentsStrengList = new List<EquipMasterTemplateVO>();
    public static List<EquipMasterTemplateVO> ornamentsRefineList = new List<EquipMasterTemplateVO>();

    public GameObject prefabItem;
    public UISuperGrid masterGrid;
    public GameObject noGroup;
    public UILabel noNextMasterLevel;
    public List<UILabel> noNextAttDesList;//没有完成精通，下一个精通属性列表
    public GameObject haveGroup;
    public UILabel currentMasterLevel;//当前精通等级
    public List<UILabel> haveCurAttDesList;//当前精通属性列表
    public UILabel nextMasterLevel;//下一精通等级
    public List<UILabel> haveNextAttDesList;//下一精通属性列表
    public GameObject masterFullLevel;//这个物体完成精通几行文字
    public List<GameObject> lightObjList;//四个按钮被选中时，高亮物体
    public List<GameObject> sliceObjList;//四个按钮没选中时，高亮物体

    /// <summary>
    /// The hero's reached mastery ID for the selected tab, where 0 means no tier is reached yet.
    /// </summary>
    private int equipmentMasterID;
    private int equipCount;
    private int ornamentCount;
    /// <summary>
    /// The tier shown on the panel: the reached ID, or the first ID of the tab's list when the
    /// reached ID is 0.
    /// </summary>
    private int tempMasterID;
    /// <summary>
    /// The ID of the last entry in the selected tab's list; a reached ID below it means a next tier
    /// can be shown.
    /// </summary>
    private int tempFullMasteID;
    private List<EquipMasterInfo> tempEquipMasterInfoList;//装备和饰品列表信息
    /// <summary>
    /// The four slots match propertyType1 to propertyType4 and the matching value and percentage
    /// fields of one template.
    /// </summary>
    private static string[] attDes = new string[4];//精通属性描述
    private static int[] attType = new int[4];//精通属性类型
    private static int[] attValue = new int[4];//精通属性值
    private static int[] attPercent = new int[4];//精通属性比率

    private EquipDataInfo[] equipdatas;
    private OrnamentDataInfo[] ornamentDatas;

    public static HeroAttributeBean curHeroAttributeBean;

    private static EquipmentStrengthenMaster instance;
    public static EquipmentStrengthenMaster Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// The caller must pass at least three arguments. With fewer, it only logs an error, so the
    /// counts keep whatever values they held before, and the static hero bean still points to the
    /// last hero.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        base._OnOpen(obj);
        curSelTab = -1;

        if (obj.Length > 2)
        {
            curHeroAttributeBean = obj[0] as HeroAttributeBean;
            equipCount = (int)obj[1];//装备数量
            ornamentCount = (int)obj[2];//饰品数量
        }
        else
        {
            Debug.LogError("obj is null");
        }

        // Must run before any tab handler, because the handlers clear tempEquipMasterInfoList and
        // read equipdatas, ornamentDatas and the four lists that SetData prepares.
        SetData();

        // Opens the equipment tab when exactly four equips are worn, otherwise the ornament tab
        // when exactly two ornaments are worn; in any other case no tab is chosen and curSelTab
        // stays -1.
        if (equipCount == 4)
        {
            OnClickEquipStrengthen();
        }
        else if (ornamentCount == 2)
        {
            OnClickOrnamentStrengthen();
        }

        // The callback is removed again in _OnClose. It only swaps in the new hero bean and does
        // not redraw the panel.
        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated);
    }

    /// <summary>
    /// Reruns the handler of the remembered tab so the panel redraws from the current hero bean;
    /// when curSelTab is -1 nothing is drawn.
    /// </summary>
    protected override void _OnResume()
    {
        switch (curSelTab)
        {
            case 0:
                OnClickEquipStrengthen();
                break;
            case 1:
                OnClickEquipRefine();
                break;
            case 2:
                OnClickOrnamentStrengthen();
                break;
            case 3:
                OnClickOrnamentRefine();
                break;
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    private void SetData()
    {
        // The lists are static and SetData runs on every open, so without clearing them the
        // templates would be added again each time.
        equipStrengList.Clear();
        equipSuccinctList.Clear();
        ornamentsStrengList.Clear();
        ornamentsRefineList.Clear();
        for (int i = 0; i < EquipMasterTemplateVODataCenter.instance.array.Length; i++)
        {
            EquipMasterTemplateVO temp = EquipMasterTemplateVODataCenter.instance.array[i];
            // Templates whose type is not 1 to 4 go into no list.
            switch (temp.equipMasterType)
            {
                case 1:
                    equipStrengList.Add(temp);
                    break;

                case 2:
                    equipSuccinctList.Add(temp);
                    break;

                case 3:
                    ornamentsStrengList.Add(temp);
                    break;

                case 4:
                    ornamentsRefineList.Add(temp);
                    break;
            }
        }

        // A new list on each open; every tab handler clears it and refills it before it is handed
        // to the grid.
        tempEquipMasterInfoList = new List<EquipMasterInfo>();

        // Indexed by slot, where a null entry is an empty slot that still gets a blank row.
        equipdatas = BagDataCenter.GetEquipsOnHero(curHeroAttributeBean.key);
        ornamentDatas = OrnamentDataCenter.GetOrnamentsOnHero(curHeroAttributeBean.key);
    }

    void OnHeroDataUpdated(params object[] paras)
    {
        // Looks the hero up again by key. The panel only shows the new data after a tab click or a
        // resume.
        curHeroAttributeBean = HeroDataCenter.GetHeroDataByHeroKey(curHeroAttributeBean.key).heroServerData;
    }

    /// <summary>
    /// 设置精通属性
    /// </summary>
    private static void SetMasterProperty(int tempMasterID)
    {
        attType[0] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).propertyType1;
        attType[1] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).propertyType2;
        attType[2] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).propertyType3;
        attType[3] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).propertyType4;

        attValue[0] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).value1;
        attValue[1] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).value2;
        attValue[2] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).value3;
        attValue[3] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).value4;

        attPercent[0] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).percentage1;
        attPercent[1] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).percentage2;
        attPercent[2] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).percentage3;
        attPercent[3] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).percentage4;

        for (int i = 0; i < attType.Length; i++)
        {
            attDes[i] = "EquipRefineType" + attType[i];
        }
    }

    /// <summary>
    /// 设置精通数据，包括文本属性和列表数据
    /// </summary>
    public void SetEquipMasterData()
    {
        //显示没完成精通
        if (equipmentMasterID == 0)
        {
            // With no tier reached, only noGroup shows, and it names the first tier of the list as
            // the goal.
            noGroup.SetActive(true);
            haveGroup.SetActive(false);

            noNextMasterLevel.text = StormLocalization.Get(EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).equipMasterNameId);

            SetMasterProperty(tempMasterID);

            for (int i = 0; i < noNextAttDesList.Count; i++)
            {
                // A non-zero percentage replaces a non-zero flat value in the text, and a row is
                // hidden when both are 0. For example, value 50 with percentage 0 gives "+50".
                string Value = string.Empty;
                if (attValue[i] != 0)
                {
                    Value = attValue[i].ToString();
                }
                if (attPercent[i] != 0)
                {
                    Value = MUtils.GetPercentString(attPercent[i]);
                }

                // The bracketed hex codes color the localized name and the bonus, and each [-]
                // ends a color.
                noNextAttDesList[i].text = "[ffd535]" + StormLocalization.Get(attDes[i]) + "[-]     [0eed00]+" + Value + "[-]";
                noNextAttDesList[i].gameObject.SetActive(!(attValue[i] == 0 && attPercent[i] == 0));
            }
        }

        //显示已完成精通
        else
        {
            noGroup.SetActive(false);
            haveGroup.SetActive(true);

            // These two are reset on every call, because the tab shown before may have left the
            // full-level marker on.
            masterFullLevel.SetActive(false);
            nextMasterLevel.gameObject.SetActive(true);

            // The current tier must be written to its rows before SetMasterProperty is called
            // again for the next tier, since that call overwrites the shared arrays.
            SetMasterProperty(tempMasterID);

            currentMasterLevel.text = StormLocalization.Get(EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID, true).equipMasterNameId);

            for (int i = 0; i < haveCurAttDesList.Count; i++)
            {
                string Value = string.Empty;
                if (attValue[i] != 0)
                {
                    Value = attValue[i].ToString();
                }
                if (attPercent[i] != 0)
                {
                    Value = MUtils.GetPercentString(attPercent[i]);
                }

                haveCurAttDesList[i].text = "[ffd535]" + StormLocalization.Get(attDes[i]) + "[-]     [0eed00]+" + Value + "[-]";
                haveCurAttDesList[i].gameObject.SetActive(!(attValue[i] == 0 && attPercent[i] == 0));
            }

            //显示能否升级
            if (equipmentMasterID < tempFullMasteID)
            {
                SetMasterProperty(tempMasterID + 1);

                nextMasterLevel.text = StormLocalization.Get(EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID + 1, true).equipMasterNameId);

                for (int i = 0; i < haveNextAttDesList.Count; i++)
                {
                    string Value = string.Empty;
                    if (attValue[i] != 0)
                    {
                        Value = attValue[i].ToString();
                    }
                    if (attPercent[i] != 0)
                    {
                        Value = MUtils.GetPercentString(attPercent[i]);
                    }

                    haveNextAttDesList[i].text = "[ffd535]" + StormLocalization.Get(attDes[i]) + "[-]     [0eed00]+" + Value + "[-]";
                    haveNextAttDesList[i].gameObject.SetActive(!(attValue[i] == 0 && attPercent[i] == 0));
                }
            }
            else
            {
                nextMasterLevel.gameObject.SetActive(false);
                masterFullLevel.SetActive(true);
            }
        }

        // Runs in both branches, handing the grid the slot rows the tab handler has just built.
        masterGrid.SetInfoList(tempEquipMasterInfoList, prefabItem);
    }

    /// <summary>
    /// 点击装备强化
    /// </summary>
    public void OnClickEquipStrengthen()
    {
        // Returns with only a tip when fewer than four equips are worn, so the selected tab and
        // the shown data stay as they were.
        if (equipCount < 4)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("EquipMaster_EquipFourEquip"));
            return;
        }

        curSelTab = 0;
        SetBtnState(curSelTab);

        // Each slot becomes one row, and an empty slot becomes a default row with no item.
        tempEquipMasterInfoList.Clear();
        for (int i = 0; i < equipdatas.Length; i++)
        {
            if (equipdatas[i] != null)
            {
                EquipMasterInfo tempInfo = new EquipMasterInfo();
                tempInfo.equipLv = equipdatas[i].equipBagInfo.lv;
                tempInfo.equipGrade = equipdatas[i].equipTemplateVO.grade;
                tempInfo.equipIcon = equipdatas[i].equipTemplateVO.piture;
                tempInfo.equipName = StormLocalization.Get(equipdatas[i].equipTemplateVO.nameID);
                tempInfo.equipInfo = equipdatas[i];

                tempEquipMasterInfoList.Add(tempInfo);
            }
            else
            {
                EquipMasterInfo tempInfo = new EquipMasterInfo();
                tempEquipMasterInfoList.Add(tempInfo);
            }
        }

        equipmentMasterID = (int)curHeroAttributeBean.equipStrengId;
        // Indexing [0] or [Count - 1] throws when the tab's template list is empty.
        tempMasterID = equipmentMasterID == 0 ? equipStrengList[0].ID : equipmentMasterID;
        tempFullMasteID = equipStrengList[equipStrengList.Count - 1].ID;
        SetEquipMasterData();
    }

    /// <summary>
    /// 点击装备精炼
    /// </summary>
    public void OnClickEquipRefine()
    {
        if (equipCount < 4)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("EquipMaster_EquipFourEquip"));
            return;
        }

        curSelTab = 1;
        SetBtnState(curSelTab);

        tempEquipMasterInfoList.Clear();
        for (int i = 0; i < equipdatas.Length; i++)
        {
            if (equipdatas[i] != null)
            {
                EquipMasterInfo tempInfo = new EquipMasterInfo();
                // Unlike the strengthen tab, the row level here is the item's refine level, looked
                // up by its bag key.
                tempInfo.equipLv = BagDataCenter.GetEquipRefineLev(equipdatas[i].equipBagInfo.key);
                tempInfo.equipGrade = equipdatas[i].equipTemplateVO.grade;
                tempInfo.equipIcon = equipdatas[i].equipTemplateVO.piture;
                tempInfo.equipName = StormLocalization.Get(equipdatas[i].equipTemplateVO.nameID);
                tempInfo.equipInfo = equipdatas[i];
                tempEquipMasterInfoList.Add(tempInfo);
            }
            else
            {
                EquipMasterInfo tempInfo = new EquipMasterInfo();
                tempEquipMasterInfoList.Add(tempInfo);
            }
        }

        equipmentMasterID = (int)curHeroAttributeBean.equipSuccinctId;
        tempMasterID = equipmentMasterID == 0 ? equipSuccinctList[0].ID : equipmentMasterID;
        tempFullMasteID = equipSuccinctList[equipSuccinctList.Count - 1].ID;
        SetEquipMasterData();
    }

    /// <summary>
    /// 点击饰品强化
    /// </summary>
    public void OnClickOrnamentStrengthen()
    {
        // Ornament tabs need at least two ornaments worn. Their rows fill ornamentInfo, so
        // equipInfo stays unset.
        if (ornamentCount < 2)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("EquipMaster_EquipTwoOrnament"));
            return;
        }
        curSelTab = 2;
        SetBtnState(curSelTab);

        tempEquipMasterInfoList.Clear();
        for (int i = 0; i < ornamentDatas.Length; i++)
        {
            if (ornamentDatas[i] != null)
            {
                EquipMasterInfo tempInfo = new EquipMasterInfo();
                tempInfo.equipLv = ornamentDatas[i].OrnamentBagInfo.lv;
                tempInfo.equipGrade = ornamentDatas[i].ornamentsTempVO.grade;
                tempInfo.equipIcon = ornamentDatas[i].ornamentsTempVO.piture;
                tempInfo.equipName = StormLocalization.Get(ornamentDatas[i].ornamentsTempVO.nameID);
                tempInfo.ornamentInfo = ornamentDatas[i];
                tempEquipMasterInfoList.Add(tempInfo);
            }
            else
            {
                EquipMasterInfo tempInfo = new EquipMasterInfo();
                tempEquipMasterInfoList.Add(tempInfo);
            }
        }

        equipmentMasterID = (int)curHeroAttributeBean.ornamentsStrengId;
        tempMasterID = equipmentMasterID == 0 ? ornamentsStrengList[0].ID : equipmentMasterID;
        tempFullMasteID = ornamentsStrengList[ornamentsStrengList.Count - 1].ID;
        SetEquipMasterData();
    }

    /// <summary>
    /// 点击饰品精炼
    /// </summary>
    public void OnClickOrnamentRefine()
    {
        if (ornamentCount < 2)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("EquipMaster_EquipTwoOrnament"));
            return;
        }
        curSelTab = 3;
        SetBtnState(curSelTab);

        tempEquipMasterInfoList.Clear();
        for (int i = 0; i < ornamentDatas.Length; i++)
        {
            if (ornamentDatas[i] != null)
            {
                EquipMasterInfo tempInfo = new EquipMasterInfo();
                // Uses the ornament's refine level, where the strengthen tab uses lv.
                tempInfo.equipLv = ornamentDatas[i].OrnamentBagInfo.refinelv;
                tempInfo.equipGrade = ornamentDatas[i].ornamentsTempVO.grade;
                tempInfo.equipIcon = ornamentDatas[i].ornamentsTempVO.piture;
                tempInfo.equipName = StormLocalization.Get(ornamentDatas[i].ornamentsTempVO.nameID);
                tempInfo.ornamentInfo = ornamentDatas[i];
                tempEquipMasterInfoList.Add(tempInfo);
            }
            else
            {
                EquipMasterInfo tempInfo = new EquipMasterInfo();
                tempEquipMasterInfoList.Add(tempInfo);
            }
        }

        equipmentMasterID = (int)curHeroAttributeBean.ornamentsRefineId;
        tempMasterID = equipmentMasterID == 0 ? ornamentsRefineList[0].ID : equipmentMasterID;
        tempFullMasteID = ornamentsRefineList[ornamentsRefineList.Count - 1].ID;
        SetEquipMasterData();
    }

    /// <summary>
    /// 设置页签按钮选中时的高亮和文字大小
    /// </summary>
    /// <param name="tempIndex"></param>
    public void SetBtnState(int tempIndex)
    {
        // Any index outside 0 to 3, for example -1, turns on every unselected marker and turns off
        // every highlight.
        for (int i = 0; i < sliceObjList.Count; i++)
        {
            sliceObjList[i].SetActive(!(i == tempIndex));
        }
        for (int i = 0; i < lightObjList.Count; i++)
        {
            lightObjList[i].SetActive(i == tempIndex);
        }
    }

    //激活精通
    public static void SetMasterUpTip(int tempID)
    {
        // A static method, so it works without this panel being open. It pops the tier name in
        // quality color 1, then one "+" line for each bonus of that tier.
        string masterType = StormLocalization.Get(EquipMasterTemplateVODataCenter.GetTemplateVO(tempID, true).equipMasterNameId);

        UIPopTipsManager.PopText(MUtils.GetHeroQualityColor(1) + masterType + StormLocalization.Get("EquipMaster_AlreadyActive"));
        SetMasterProperty(tempID);
        AttValueChange(1,"+");
    }

    //精通下架
    public static void SetMasterDownTip(int tempID)
    {
        // Pops the removal text in quality color 4, then one "-" line for each bonus of the tier
        // with the given ID.
        UIPopTipsManager.PopText(MUtils.GetHeroQualityColor(4) + StormLocalization.Get("EquipMaster_EquipOff"));
        SetMasterProperty(tempID);
        AttValueChange(4,"-");
    }

    //属性值文字变化
    public static void AttValueChange(int colorValue,string flag)
    {
        // Reads whatever the last SetMasterProperty call stored. It pops a line only for slots
        // with a non-zero value or percentage, and the percentage wins when both are set.
        for (int i = 0; i < attDes.Length; i++)
        {
            string Value = string.Empty;
            if (attValue[i] != 0)
            {
                Value = attValue[i].ToString();
            }
            if (attPercent[i] != 0)
            {
                Value = MUtils.GetPercentString(attPercent[i]);
            }

            if (attValue[i] != 0 || attPercent[i] != 0)
            {
                UIPopTipsManager.PopText(MUtils.GetHeroQualityColor(colorValue) + StormLocalization.Get(attDes[i]) + flag + Value);
            }
        }
    }
}
