/*
 * Builds the cells of the fate page. Each FateItemData holds a story template and whether that
 * fate is obtained. FateItemCtrl switches between normal and gray visuals and lays out up to five
 * requirement slots, each a FateRequiredStuffCtrl showing a hero, equipment or ornament. The
 * template stores hero ids as '|'-separated strings, which GetFateIdInString parses. SetItemIcon
 * then checks bag, ornament and hero data to decide whether a slot counts as owned and as worn.
 * Clicking a slot opens the source panel for unowned items, or hero details or item tips for owned
 * ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FateItemData
{
    public int id;
    public StoryTemplateVO fateTmpl;  // 如果该项缘分没有获得，则该字段为Null
    public bool hasGot;               // 该项缘分是否被获得
}

/// <summary>
/// 好感页面子Ctrl
/// </summary>
public class FateItemCtrl : UISuperGridItemCtrl
{
    public GameObject normalBg;
    public GameObject grayBg;
    public UILabel normalTitleText;
    public UILabel grayTitleText;
    public UILabel normalDescText;
    public UILabel grayDescText;
    public FateRequiredStuffCtrl[] fateStuffArray;
    public UIGrid fateStuffGrid;

    [HideInInspector]
    public FateItemData fateData;

    [HideInInspector]
    public string msgFunction;

    [HideInInspector]
    public GameObject msgHandler;

    /// <summary>
    /// Set to true only by the grid overload of SetInfo; while it is true, every hero slot is drawn
    /// as obtained whether or not the hero is owned. Calling SetInfo(FateItemData) directly leaves
    /// it at its earlier value, which is false by default.
    /// </summary>
    bool isAllFateHeroExited;   // 是否所有英雄都得到，（是否需要提示）

    public override void SetInfo(UISuperGridItemInfo data)
    {
        isAllFateHeroExited = true;

        SetInfo((FateItemData)data.mDataBase);
    }

    /// <summary>
    /// The normal/gray switch happens before the null check, so even a cell with a missing template
    /// shows the right background.
    /// </summary>
    public void SetInfo(FateItemData data)
    {
        // 设置宿缘整个背景
        normalBg.SetActive(data.hasGot);
        grayBg.SetActive(!data.hasGot);

        //设置宿缘名字描述存在
        normalTitleText.gameObject.SetActive(data.hasGot);
        grayTitleText.gameObject.SetActive(!data.hasGot);
        normalDescText.gameObject.SetActive(data.hasGot);
        grayDescText.gameObject.SetActive(!data.hasGot);

        fateData = data;
        StoryTemplateVO fateTmpl = fateData.fateTmpl;

        // Without a template, only the visible title gets placeholder text. The slot grid is not
        // touched and keeps whatever this cell showed before.
        if (fateTmpl == null)
        {
            if (data.hasGot)
            {
                normalTitleText.text = "error";
            }
            else
            {
                grayTitleText.text = "error";
            }
            return;
        }

        if (data.hasGot)
        {
            normalTitleText.text = StormLocalization.Get(fateTmpl.storyNameID);
            normalDescText.text = StormLocalization.Get(fateTmpl.storyTipsID);
        }
        else
        {
            grayTitleText.text = StormLocalization.Get(fateTmpl.storyNameID);
            grayDescText.text = StormLocalization.Get(fateTmpl.storyTipsID);
        }

        // When equipID1 and equipID2 are both positive, this is an equipment fate: slots 0–4 show
        // equipment ids 1–5, each checked against the heroes listed in heroID1. Otherwise it is a
        // hero fate, and the slots hold heroes from heroID1..heroID5, each paired with the
        // matching equipment id.
        fateStuffGrid.gameObject.SetActive(true);
        // 设置缘分需要的材料ICON
        if (fateTmpl.equipID1 > 0 && fateTmpl.equipID2 > 0)
        {
            // 是装备缘分
            SetItemIcon(0, GetFateIdInString(fateTmpl.heroID1), fateTmpl.equipID1);
            SetItemIcon(1, GetFateIdInString(fateTmpl.heroID1), fateTmpl.equipID2);
            if (0 < fateTmpl.equipID3)
            {
                SetItemIcon(2, GetFateIdInString(fateTmpl.heroID1), fateTmpl.equipID3);
            }
            else
            {
                // Unused equipment slots are hidden here directly because SetItemIcon would still
                // show the slot as a hero whenever heroID1 lists any hero.
                fateStuffArray[2].gameObject.SetActive(false);
            }
            if (0 < fateTmpl.equipID4)
            {
                SetItemIcon(3, GetFateIdInString(fateTmpl.heroID1), fateTmpl.equipID4);
            }
            else
            {
                fateStuffArray[3].gameObject.SetActive(false);
            }
            if (0 < fateTmpl.equipID5)
            {
                SetItemIcon(4, GetFateIdInString(fateTmpl.heroID1), fateTmpl.equipID5);
            }
            else
            {
                fateStuffArray[4].gameObject.SetActive(false);
            }
        }
        else
        {
            // 是英雄缘分
            if (fateTmpl.equipID1 > 0)
            {
                // With only equipID1 set, slot 0 shows a hero from heroID1 (equipId 0 forces the
                // hero branch), and slot 1 shows the equipment that hero must wear.
                SetItemIcon(0, GetFateIdInString(fateTmpl.heroID1), 0);
                SetItemIcon(1, GetFateIdInString(fateTmpl.heroID1), fateTmpl.equipID1);
            }
            else
            {
                // Here equipID1 is not positive, so slot 0 takes the hero branch for heroID1. Slot
                // 1 becomes an item slot only if equipID2 is positive.
                SetItemIcon(0, GetFateIdInString(fateTmpl.heroID1), fateTmpl.equipID1);
                SetItemIcon(1, GetFateIdInString(fateTmpl.heroID2), fateTmpl.equipID2);
            }
            // Slots 2–4 hide themselves inside SetItemIcon when both the hero list and the
            // equipment id are empty.
            SetItemIcon(2, GetFateIdInString(fateTmpl.heroID3), fateTmpl.equipID3);
            SetItemIcon(3, GetFateIdInString(fateTmpl.heroID4), fateTmpl.equipID4);
            SetItemIcon(4, GetFateIdInString(fateTmpl.heroID5), fateTmpl.equipID5);
        }
        // Re-lays the grid after slots were shown or hidden.
        fateStuffGrid.Reposition();
    }

    /// <summary>
    /// Fills one requirement slot. A positive equipId makes it an item slot: the id is looked up as
    /// equipment first and otherwise treated as an ornament. "Got" means the player owns at least
    /// one copy, and "equipped" means an owned hero from heroIdArray wears it. Otherwise the slot
    /// shows a hero chosen from heroIdArray.
    /// </summary>
    void SetItemIcon(int index, int[] heroIdArray, int equipId)
    {
        // 是否有任意一个英雄存在
        bool isAnyHeroGot = false;
        // 装备是否装备在英雄上
        bool isEquipedOnHero = false;

        // The slot is hidden only when both the hero list and the equipment id are empty. A
        // non-empty list with no equipment goes to the hero branch, so heroIdArray[0] below always
        // exists.
        if (heroIdArray.Length <= 0 && equipId <= 0)
        {
            fateStuffArray[index].gameObject.SetActive(false);
            return;
        }

        fateStuffArray[index].gameObject.SetActive(true);
        if (equipId > 0)
        {
            // 查找装备数量
            EItemType tmlType = EItemType.EquipmentAndDebris;
            if (EquipTemplateVODataCenter.GetTemplateVO(equipId, false) != null)
            {
                tmlType = EItemType.EquipmentAndDebris;
                // Owning at least one copy marks the slot as got even when no listed hero wears
                // it; the inner search only sets the equipped flag.
                if (BagDataCenter.GetEquipNumById(equipId) > 0)
                {
                    isAnyHeroGot = true;
                    for (int i = 0; i < heroIdArray.Length; i++)
                    {
                        HeroData hero = HeroDataCenter.GetHeroDataByHeroId(heroIdArray[i]);
                        if (hero != null)
                        {
                            EquipDataInfo[] equipData = BagDataCenter.GetEquipsOnHero(hero.heroServerData.key);
                            foreach (EquipDataInfo equip in equipData)
                            {
                                if (equip != null && equip.equipBagInfo.equipId == equipId)
                                {
                                    isEquipedOnHero = true;
                                    break;
                                }
                            }
                        }
                        if (isEquipedOnHero)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                tmlType = EItemType.ornaments;
                if (OrnamentDataCenter.GetOrnamentCount(equipId) > 0)
                {
                    isAnyHeroGot = true;
                    for (int i = 0; i < heroIdArray.Length; i++)
                    {
                        HeroData hero = HeroDataCenter.GetHeroDataByHeroId(heroIdArray[i]);
                        if (hero != null)
                        {
                            if (OrnamentDataCenter.IsOrnamentOnHero(hero.heroServerData.key, equipId))
                            {
                                isEquipedOnHero = true;
                            }
                        }
                        if (isEquipedOnHero)
                        {
                            break;
                        }
                    }
                }
            }
            // Item slots always pass isHero false and never show the new mark.
            fateStuffArray[index].SetData((int)tmlType, equipId, false, isAnyHeroGot, isEquipedOnHero, false);
        }
        else
        {
            int tempHeroId = 0;
            // Scans from the last id backwards, so the last owned hero in the list wins. For
            // example, with ids 101|102|103 and only 102 owned, 102 is picked; with none owned,
            // the first id, 101, is shown as not got.
            for (int i = heroIdArray.Length - 1; i >= 0; i--)
            {
                tempHeroId = heroIdArray[i];
                if (HeroDataCenter.GetHeroDataByHeroId(tempHeroId) != null)
                {
                    isAnyHeroGot = true;
                    break;
                }
            }
            if (!isAnyHeroGot)
            {
                tempHeroId = heroIdArray[0];
            }
            // hasEquiped is passed as true, so a hero icon is dimmed only when it is not got. With
            // isAllFateHeroExited set, it is never dimmed and its name goes to the enabled label.
            fateStuffArray[index].SetData((int)EItemType.Hero, tempHeroId, true, isAnyHeroGot || isAllFateHeroExited, true, IsNewGetHero(tempHeroId));
        }
    }

    /// <summary>
    /// 判断英雄是否是新得到的 
    /// </summary>
    /// <param name="heroID">heroTemplateID</param>
    /// <returns></returns>
    public static bool IsNewGetHero(int heroID)
    {
        // Linear scan of HeroDataCenter.newGetHeroList for an exact id match.
        for (int i = 0; i < HeroDataCenter.newGetHeroList.Count; i++)
        {
            if (HeroDataCenter.newGetHeroList[i] == heroID)
            {
                return true;
            }

        }
        return false;
    }

    /// <summary>
    /// Parses a '|'-separated id string into positive ints, dropping empty parts, zeros, negatives
    /// and anything Convert.ToInt32 rejects. For example, "101||0|x|-5|102" gives [101, 102]; an
    /// empty string gives an empty array.
    /// </summary>
    public static int[] GetFateIdInString(string ids)
    {
        string[] arr = ids.Split('|');
        List<int> idList = new List<int>();
        foreach (string idStr in arr)
        {
            if (idStr != string.Empty && idStr != "0")
            {
                // Format and overflow errors are swallowed, so one bad entry does not drop the
                // rest.
                try
                {
                    int id = Convert.ToInt32(idStr);
                    if (id > 0)
                    {
                        idList.Add(id);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        return idList.ToArray();
    }

    public void OnDetailBtnClicked()
    {
        if (msgHandler != null && !string.IsNullOrEmpty(msgFunction))
        {
            // Uses SendMessage's default option, which requires a receiver and logs an error if
            // the handler has no such method.
            msgHandler.SendMessage(msgFunction, this);
        }
    }
}


/// <summary>
/// Shows a single fate requirement: SetData looks up the template for the item type, sets the icon,
/// quality frame, gold background and colored name, and keeps the type, id and got flag for
/// OnClick.
/// </summary>
public class FateRequiredStuffCtrl : MonoBehaviour
{
    public UIIconCtrl iconCtrl;
    public UILabel enabledNameLabel;
    public UILabel disableNameLabel;
    public GameObject newMark;

    /// <summary>
    /// 点击使用
    /// </summary>
    int stuffType;
    int stuffId;
    bool hasGotStuff;

    public void SetData(int itemType, int itemId, bool isHero, bool hasGot, bool hasEquiped, bool isNew)
    {
        int iconId = 0;
        int qulityLevel = 0;
        string itemName = string.Empty;
        bool needGoldBg = false;

        // Stored so that OnClick can route by type, id and ownership.
        stuffType = itemType;
        stuffId = itemId;
        hasGotStuff = hasGot;

        // An unknown itemType or a missing template leaves icon 0, quality 0 and an empty name,
        // which clears both labels below.
        if (itemType == (int)EItemType.EquipmentAndDebris)
        {
            EquipTemplateVO equipTmpl = EquipTemplateVODataCenter.GetTemplateVO(itemId, false);
            if (equipTmpl != null)
            {
                iconId = equipTmpl.piture;
                qulityLevel = equipTmpl.grade;
                needGoldBg = equipTmpl.isGold == 1;
                itemName = MUtils.GetItemQualityColor(qulityLevel) + StormLocalization.Get(equipTmpl.nameID) + "[-]";
            }
        }
        else if (itemType == (int)EItemType.ornaments)
        {
            OrnamentsTemplateVO ornamentTmpl = OrnamentsTemplateVODataCenter.GetTemplateVO(itemId, true);
            if (ornamentTmpl != null)
            {
                iconId = ornamentTmpl.piture;
                qulityLevel = ornamentTmpl.grade;
                needGoldBg = ornamentTmpl.isGold == 1;
                itemName = MUtils.GetItemQualityColor(qulityLevel) + StormLocalization.Get(ornamentTmpl.nameID) + "[-]";
            }
        }
        else if (itemType == (int)EItemType.Hero)
        {
            HeroTemplateVO tmpl = HeroTemplateVODataCenter.GetTemplateVO(itemId, true);
            if (tmpl != null)
            {
                iconId = tmpl.piture;
                // Heroes use their star count as the quality level, with the hero color table.
                qulityLevel = tmpl.star;
                itemName = MUtils.GetHeroQualityColor(qulityLevel) + StormLocalization.Get(tmpl.nameType) + "[-]";
                needGoldBg = tmpl.reincarnation == 1;
            }
        }
        iconCtrl.SetInfo(null, -1, iconId, qulityLevel, 0, null, needGoldBg, false, -1);
        // The icon is drawn at 55% gray unless the item is both got and equipped; hero slots
        // always pass equipped as true.
        if (!hasGot || !hasEquiped)
        {
            iconCtrl.qualityBg.color = new Color(0.55f, 0.55f, 0.55f, 1f);
            iconCtrl.iconImg.uiSprite.color = new Color(0.55f, 0.55f, 0.55f, 1f);
        }
        else
        {
            iconCtrl.qualityBg.color = new Color(1f, 1f, 1f, 1f);
            iconCtrl.iconImg.uiSprite.color = new Color(1f, 1f, 1f, 1f);
        }
        // The name goes to the enabled label when got and to the disabled label otherwise, and the
        // other label is emptied so only one shows.
        if (!string.IsNullOrEmpty(itemName))
        {
            if (hasGot)
            {
                enabledNameLabel.text = itemName;
                disableNameLabel.text = string.Empty;
            }
            else
            {
                enabledNameLabel.text = string.Empty;
                disableNameLabel.text = itemName;
            }

        }
        else
        {
            enabledNameLabel.text = string.Empty;
            disableNameLabel.text = string.Empty;
        }
        // newMark is optional on the prefab.
        if (newMark != null)
        {
            newMark.SetActive(isNew);
        }
    }

    void OnClick()
    {
        // Items not yet got open the material source panel with their id and type. Obtained heroes
        // open the hero attribute panel, and other obtained items show a tooltip anchored at this
        // slot.
        if (!hasGotStuff)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", stuffId, stuffType);
        }
        else
        {
            if (stuffType == (int)EItemType.Hero)
            {
                UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel", 1,stuffId);
                //如果有武将则打开英雄详情
            }
            else
            {
                //点击popTips
                MUtils.ShowItemPoptips(stuffType, stuffId, transform);
            }
        }
    }
}
