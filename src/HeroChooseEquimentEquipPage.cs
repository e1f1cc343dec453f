/*
 * Shows the details of one piece of hero equipment and the actions available for it. A caller
 * first runs SetData, which resets the page's state and stores the hero, the slot position and the
 * starting item. showGridItemDetail, called directly or through SlectedEquipmentItem, then fills
 * the icon, name, levels, stat lines, refine rows and upgrade line through SetEquipAtt, and
 * decides which of the three action buttons to show. The request handlers read
 * curSlectedEquipData, heroData and equipData, send dress or unsnatch messages through
 * EquipCGMessage, and record the hero key and a freshly computed attack value in HeroDataCenter.
 * The enhance and refine handlers check that the function is open, then open one shared panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroChooseEquimentEquipPage : MonoBehaviour
{
    /// <summary>
    /// Redrawn at the end of every accepted selection in showGridItemDetail.
    /// </summary>
    public UIEquipDetailGrid equipDetailGrid;
    public UIEquipSuitPanel equipSuitPanel;
    public UIIconCtrl equipmentIcon;
    public UILabel lblEquipEnhanceLev;
    public UILabel lblEquipStarLev;
    public UILabel equipmentName;
    public UILabel equipmentDes;
    public UILabel equipmentType;

    //强化属性
    public UILabel lblEquipEnhanceLev2;
    public UILabel equipEnhanceproperty1;
    public UILabel equipEnhanceproperty1num;
    public UILabel equipEnhanceproperty2;
    public UILabel equipEnhanceproperty2num;

    //精炼属性
    public HeroStarQualityCtrl succientStarsCtrl;
    public UISprite succientStars;

    //提升属性
    public GameObject uplevelAttObj;
    public UILabel uplevelAtt;
    public UILabel uplevelAttNum;

    //功能槽
    public UIButton3 btnXieXia;
    public UIButton3 btnTiHUuan;
    public UIButton3 btnZhuangBei;

    /// <summary>
    /// 附灵槽
    /// </summary>
    public List<EquipRefiningAtt> equipRefiningAtts;
    /// <summary>
    /// Shown only when a refine template exists for the item; ShowRefineAtt fills the rows of
    /// equipRefiningAtts at indexes 0 to 3, so the list needs at least four entries.
    /// </summary>
    public GameObject equipRefiningAttPanel;

    public UIScrollView equipmentInfoScrollview;

    /// <summary>
    /// Hero whose slot is being edited; every request handler reads heroServerData from it, so
    /// SetData must run before any button is pressed.
    /// </summary>
    [HideInInspector]
    public HeroData heroData;
    [HideInInspector]
    public EmEquipPosition equipPosition;
    /// <summary>
    /// When non-null, showGridItemDetail compares the selected item's bag key with this item. The
    /// only assignment in this class is the reset to null in SetData.
    /// </summary>
    [HideInInspector]
    public EquipDataInfo equipData;
    /// <summary>
    /// Item currently on display; the display code, the panel openers and the dress handlers all
    /// read it.
    /// </summary>
    [HideInInspector]
    public EquipDataInfo curSlectedEquipData;
    /// <summary>
    /// Cleared by SetData and set to true by each of the three request handlers.
    /// </summary>
    [HideInInspector]
    public bool isEquipBtnClicked;

    public void CloseThisPanel()
    {
        gameObject.SetActive(false);
    }

    //添加数据
    public void SetData(EmEquipPosition pos, EquipDataInfo data, HeroData herodata)
    {
        // Activates the page and clears all selection state before storing the new values, so
        // nothing from a previous hero or slot carries over. It does not redraw anything; the
        // display waits for showGridItemDetail.
        gameObject.SetActive(true);
        isEquipBtnClicked = false;
        curSlectedEquipData = null;
        heroData = null;
        equipData = null;
        equipPosition = pos;
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }

        curSlectedEquipData = data;
        heroData = herodata;
    }

    //选择列表项
    public void SlectedEquipmentItem(EquipmentDetailedItemCtrl data)
    {
      
        // Forwards the row's item; showGridItemDetail ignores a null item.
        showGridItemDetail(data.equipData);
    }

    public void showGridItemDetail(EquipDataInfo data)
    {
       
        // A null selection leaves the current display, the stored selection and the buttons
        // unchanged.
        if (data == null)
        {
            return;
        }
        curSlectedEquipData = data;
        SetEquipAtt(curSlectedEquipData);
        equipSuitPanel.OpenEquipSuitPanel(curSlectedEquipData, false, heroData, false);
        //清空功能条
        btnXieXia.gameObject.SetActive(false);
        btnTiHUuan.gameObject.SetActive(false);
        btnZhuangBei.gameObject.SetActive(false);

        // When the slot already holds an item, selecting that same item (matching bag key) shows
        // btnXieXia, and selecting any other item shows btnTiHUuan.
        if (equipData != null) //替换状态
        {
            if (curSlectedEquipData.equipBagInfo.key == equipData.equipBagInfo.key)
            {
                btnXieXia.gameObject.SetActive(true);
            }
            else
            {
                btnTiHUuan.gameObject.SetActive(true);
            }
        }
        else //未装备状态
        {
            // When equipData is null, a heroKey of 0 on the selected item shows btnZhuangBei, and
            // any other heroKey shows btnTiHUuan.
            if (curSlectedEquipData.equipBagInfo.heroKey == 0)
            {
                btnZhuangBei.gameObject.SetActive(true);
            }
            else
            {
                btnTiHUuan.gameObject.SetActive(true);
            }
        }
        equipDetailGrid.UpdateGrid();

    }

    //附灵属性数据
    public void ShowRefineAtt(EquipBagInfo datainfo)
    {
        // Looks up the refine template by equip id. Without a template the panel is hidden and the
        // rows keep their old content.
        SuccinctTemplateVO vo = SuccinctTemplateVODataCenter.GetTemplateVO(datainfo.equipId, false);
        if (vo == null)
        {
            equipRefiningAttPanel.SetActive(false);
        }
        else
        {
            equipRefiningAttPanel.SetActive(true);
            EquipRefineInfo info = BagDataCenter.GetEquipRefineInfoByKey(datainfo.key);
            // If the item has no stored refine info, all four rows show a current value of 0 and
            // grade 0 against the template limits.
            if (info == null)
            {
                equipRefiningAtts[0].SetData(vo.succinct1, 0, vo.limit1, 0);
                equipRefiningAtts[1].SetData(vo.succinct2, 0, vo.limit2, 0);
                equipRefiningAtts[2].SetData(vo.succinct3, 0, vo.limit3, 0);
                equipRefiningAtts[3].SetData(vo.succinct4, 0, vo.limit4, 0);
            }
            else
            {
                // Each row pairs the template's attribute and limit with the item's current value
                // for that slot, and all four rows share one grade.
                equipRefiningAtts[0].SetData(vo.succinct1, info.equipFinishSuccinct.curValue1, vo.limit1, info.equipFinishSuccinct.grade);
                equipRefiningAtts[1].SetData(vo.succinct2, info.equipFinishSuccinct.curValue2, vo.limit2, info.equipFinishSuccinct.grade);
                equipRefiningAtts[2].SetData(vo.succinct3, info.equipFinishSuccinct.curValue3, vo.limit3, info.equipFinishSuccinct.grade);
                equipRefiningAtts[3].SetData(vo.succinct4, info.equipFinishSuccinct.curValue4, vo.limit4, info.equipFinishSuccinct.grade);
            }
        }

    }

    //显示属性
    public void SetEquipAtt(EquipDataInfo info)
    {
        // Both stat slots must start empty, because the loop below fills slot 1 only while its
        // label is still empty.
        equipEnhanceproperty1.text = string.Empty;
        equipEnhanceproperty1num.text = string.Empty;
        equipEnhanceproperty2.text = string.Empty;
        equipEnhanceproperty2num.text = string.Empty;

        EquipTemplateVO equipTemplateVO = info.equipTemplateVO;
        // A missing template hides the refine panel here and is handled by the null check further down.
        if (equipTemplateVO != null && equipTemplateVO.grade > 2)
        {
            // Only grades above 2 get refine rows. The upgrade line below and onEquipRefineClick
            // use the same threshold.
            ShowRefineAtt(info.equipBagInfo);
        }
        else
        {
            equipRefiningAttPanel.SetActive(false);
        }

        EquipBagInfo equipBagInfo = info.equipBagInfo;
        if (equipTemplateVO != null)
        {
            equipmentIcon.SetEquipWithOutName(info);
            // The quality colour prefix is closed by "[-]", NGUI's end-of-colour tag, so only the
            // name is tinted.
            equipmentName.text = MUtils.GetHeroQualityColor(equipTemplateVO.grade) + StormLocalization.Get(equipTemplateVO.nameID) + "[-]";
            lblEquipEnhanceLev.text = string.Format("Lv.{0}", info.equipBagInfo.lv);
            lblEquipEnhanceLev2.text = string.Format("Lv.{0}", info.equipBagInfo.lv);
            // The refine level is looked up by bag key. The same value drives the star sprite and
            // the upgrade template lookup.
            lblEquipStarLev.text = BagDataCenter.GetEquipRefineLev(equipBagInfo.key).ToString();

            SetSuccientStar(BagDataCenter.GetEquipRefineLev(equipBagInfo.key), equipTemplateVO.grade);
            equipmentDes.text = StormLocalization.Get(equipTemplateVO.typeID);
            // The localisation key is "equipment" followed by the equipType number.
            equipmentType.text = StormLocalization.Get("equipment" + equipTemplateVO.equipType.ToString());

            // These three arrays are parallel: index i gives a base stat, its per-level increase
            // and its localisation key.
            int[] values = new int[4] { equipTemplateVO.attack, equipTemplateVO.magicResistance, equipTemplateVO.armor, equipTemplateVO.hp };
            int[] ups = new int[4] { equipTemplateVO.attackUp, equipTemplateVO.magicResistanceUp, equipTemplateVO.armorUp, equipTemplateVO.hpUp };
            string[] lblarr = new string[4] { "EquipRefineType1", "EquipRefineType10", "EquipRefineType2", "EquipRefineType3" };
            // Only non-zero base stats are listed. The first goes in slot 1, and every later one
            // writes slot 2, so with three non-zero stats slot 2 ends up holding the third.
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] != 0)
                {
                    if (string.IsNullOrEmpty(equipEnhanceproperty1.text))
                    {
                        equipEnhanceproperty1.text = StormLocalization.Get(lblarr[i]) + ":";
                        // The shown value is the base plus the per-level increase times the
                        // enhance level. For example, attack 100, attackUp 20 and lv 5 give 100 +
                        // 20 × 5 = 200 before FormatNumber.
                        equipEnhanceproperty1num.text = MUtils.FormatNumber(values[i] + ups[i] * info.equipBagInfo.lv);
                        MUtils.AddAttrIcon(equipEnhanceproperty1.gameObject, lblarr[i]);
                    }
                    else
                    {
                        equipEnhanceproperty2.text = StormLocalization.Get(lblarr[i]) + ":";
                        equipEnhanceproperty2num.text = MUtils.FormatNumber(values[i] + ups[i] * info.equipBagInfo.lv);
                        MUtils.AddAttrIcon(equipEnhanceproperty2.gameObject, lblarr[i]);
                    }
                }
            }

            //提升属性
            if (equipTemplateVO.grade > 2)
            {
                // The upgrade template is keyed by equip id and current refine level. When none
                // exists, the line is hidden.
                advanceTemplateVO avanceTempVO = StaticDataCenter.GetAdvanceTemplateVO(equipTemplateVO.equipID, BagDataCenter.GetEquipRefineLev(equipBagInfo.key));
                uplevelAttObj.SetActive(avanceTempVO != null);
                if (avanceTempVO != null)
                {
                    uplevelAtt.text = StormLocalization.Get("EquipRefineType" + avanceTempVO.succinct);
                    // The value is stored in hundredths of a percent, so 350 becomes 3.5 and is
                    // shown as "3.5%".
                    uplevelAttNum.text = (avanceTempVO.value / 100f).ToString() + '%';
                }
            }
            else
            {
                uplevelAttObj.SetActive(false);
            }
            // The scroll view goes back to its start so that a newly selected item is not shown at
            // the previous scroll offset.
            equipmentInfoScrollview.ResetPosition();
        }
    }

    //精炼星级
    static string[] imageNamesFiveStar = new string[] { "one_05", "one_05", "two_05", "three_05", "four_05", "five_05" };
    public void SetSuccientStar(int stars, int grade=1)
    {
        // Both star widgets are optional and are skipped when not assigned. The star control gets
        // the raw count.
        if (succientStarsCtrl != null)
        {
            succientStarsCtrl.SetStar(stars);
        }
        
        if (succientStars != null)
        {
            // A count of 0 hides the sprite. Counts 1 to 5 pick entries 1 to 5 of
            // imageNamesFiveStar, so entry 0 is never read here. MakePixelPerfect then resizes the
            // sprite to its image.
            succientStars.gameObject.SetActive(stars > 0);
            if (stars > 0)
            {
                succientStars.spriteName = imageNamesFiveStar[stars];
                succientStars.MakePixelPerfect();
            }
        }
    }

    //装备强化

    public void onEquipEnhanceClick()
    {
        // Returns early when the enhance function is not open; the check shows its own tip.
        if(!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunctionID.EquipmentStrengthen))
            return;
        if (curSlectedEquipData != null)
        {
            // Opens the shared enhance and refine panel with argument 1. onEquipRefineClick opens
            // the same panel with 2.
            UIPanelManagerLocal.instance.OpenPanel("City/EquipEnhanceAndRefiningPanel", 1, curSlectedEquipData);
        }
    }
    //装备精炼
    public void onEquipRefineClick()
    { 
       if(!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunctionID.EquipmentRefine))
            return;
        // Grades below 3 get a notice instead of the panel, which matches the grade > 2 rule in
        // SetEquipAtt.
        if (curSlectedEquipData.equipTemplateVO.grade >= 3)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/EquipEnhanceAndRefiningPanel", 2, curSlectedEquipData);
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("EquipRefine_LevNotReach"));
        }
    }


    //按钮事件
    public void OnBtnTiHuanClicked()
    {
        if (curSlectedEquipData != null)
        {
            isEquipBtnClicked = true;
            // Sends a dress request for the selected bag item to the hero. This is the same call
            // OnBtnZhuangBeiClicked makes; only the position of the flag assignment differs.
            EquipCGMessage.CG_Dress_Equip(heroData.heroServerData.key, curSlectedEquipData.equipBagInfo.key, true);

            // Stores the hero key and the attack value computed at the moment of the click in
            // HeroDataCenter. Every request handler in this class ends with these two lines.
            HeroDataCenter.equipmentChangedHeroKey = heroData.heroServerData.key;
            HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack((int)heroData.heroServerData.heroId, (int)heroData.heroServerData.stepLv, (int)heroData.heroServerData.lv,heroData.heroServerData.key);
        }
    }
    public void OnBtnQiangHuaClicked()
    {
        if(!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunctionID.EquipmentStrengthen))
            return;
        // Requires the stored slot position to pass MUtils.IsEquip, as well as a selected item.
        if (MUtils.IsEquip(equipPosition) && curSlectedEquipData != null)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/EquipEnhanceAndRefiningPanel", 1, curSlectedEquipData);
        }
    }
    public void OnBtnZhuangBeiClicked()
    {
        if (curSlectedEquipData != null)
        {
            EquipCGMessage.CG_Dress_Equip(heroData.heroServerData.key, curSlectedEquipData.equipBagInfo.key, true);
            isEquipBtnClicked = true;
            HeroDataCenter.equipmentChangedHeroKey = heroData.heroServerData.key;
            HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack((int)heroData.heroServerData.heroId, (int)heroData.heroServerData.stepLv, (int)heroData.heroServerData.lv,heroData.heroServerData.key);
        }
    }
    public void OnBtnXieXiaClicked()
    {
        // Acts on equipData, the item already in the slot, rather than on the current selection,
        // and sends its key as a one-element list.
        if (equipData != null)
        {
            List<long> upEquipIds = new List<long>();
            upEquipIds.Add(equipData.equipBagInfo.key);
            EquipCGMessage.CG_Unsnatch_Equip(heroData.heroServerData.key, upEquipIds, true);
            isEquipBtnClicked = true;


            HeroDataCenter.equipmentChangedHeroKey = heroData.heroServerData.key;
            HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack((int)heroData.heroServerData.heroId, (int)heroData.heroServerData.stepLv, (int)heroData.heroServerData.lv,heroData.heroServerData.key);
        }
    }
    public void OnReinforceBtnClicked()
    {
        // Only writes a log line, as does OnEquipBtnClicked.
        Debug.Log("OnReinforceBtnClicked");
    }
    public void OnEquipBtnClicked()
    {
        Debug.Log("OnEquipBtnClicked");
    }
}
