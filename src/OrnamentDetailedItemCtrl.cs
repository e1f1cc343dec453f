/*
 * Renders one ornament as a detailed grid row: its icon, name, level and equipping hero, plus a
 * strength panel and a refine panel that each list up to three stat bonuses. SetInfo reads the
 * template and bag record from the grid data, fills the header, then calls
 * SetStrengthPropertyAttData and SetRefinePropertyAttData, which reset their labels before filling
 * them so a reused row shows no stale text. Both panels and their buttons are hidden for the
 * JINGYANSHIPING equip position, and the refine panel also needs grade 2 or higher. The buttons
 * open the shared strength/refine panel in mode 0 or 1.
 */
using UnityEngine;

public class OrnamentDetailedItemCtrl : UISuperGridItemCtrl
{
    public UILabel lblName;
    public UILabel lblLevel;
    public GameObject objAlreadyEquip;
    public UILabel lblEquipHeroDes;
    public UIIconCtrl equipIcon;
    public UIButton3 btnQiangHua;
    public UIButton3 btnJinLian;
    public GameObject strengthInfoObj;
    public UILabel lblStrengthLv;
    public UILabel lblStrengthProperty1;
    public UILabel lblStrengthAddValue1;
    public UILabel lblStrengthProperty2;
    public UILabel lblStrengthAddValue2;
    public UILabel lblStrengthProperty3;
    public UILabel lblStrengthAddValue3;

    public GameObject refineInfoObj;
    public UILabel lblRefineLv;
    public UILabel lblRefineProperty1;
    public UILabel lblRefineValue1;
    public UILabel lblRefineProperty2;
    public UILabel lblRefineValue2;
    public UILabel lblRefineProperty3;
    public UILabel lblRefineValue3;

    public OrnamentDataInfo ornamentData;
    private int consume;
    /// <summary>
    /// Expects data.mDataBase to hold an OrnamentDataInfo; the cast throws on any other type. If
    /// either the template or the bag record is null, the row is left as it was.
    /// </summary>
    public override void SetInfo(UISuperGridItemInfo data)
    {
        ornamentData = (OrnamentDataInfo)data.mDataBase;
        OrnamentsTemplateVO temp = ornamentData.ornamentsTempVO;
        OrnamentsInfo ornaSer = ornamentData.OrnamentBagInfo;

        if (temp != null && ornaSer != null)
        {
            equipIcon.SetOrnamentWithOutName(ornamentData);
            if (lblName != null)
            {
                lblName.text = MUtils.GetHeroQualityColor(temp.grade) + StormLocalization.Get(temp.nameID) + "[-]" ;
             
            }
            if (lblLevel != null)
            {
                lblLevel.text = "Lv." + ornaSer.lv.ToString();
            }
            // A heroKey of 0 is read as "not equipped"; any other value is looked up as the key of
            // the hero wearing it.
            objAlreadyEquip.SetActive(ornamentData.OrnamentBagInfo.heroKey != 0);
            if (ornamentData.OrnamentBagInfo.heroKey != 0)
            {
                HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(ornamentData.OrnamentBagInfo.heroKey);
                if (heroData != null)
                {
                    // The hero name is always wrapped in the quality colour for grade 0, not the
                    // hero's own grade; the "[-]" ends that colour tag.
                    lblEquipHeroDes.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(0), StormLocalization.Get(heroData.heroTmpl.nameType));
                }
                else
                {
                    lblEquipHeroDes.text = string.Empty;
                }
            }
            SetStrengthPropertyAttData();
            SetRefinePropertyAttData(); 
        }
    }

    public void SetStrengthPropertyAttData()
    {
        // Reads the template before the null check further down, so the template is expected to be
        // present whenever this is called.
        EmEquipPosition pos =(EmEquipPosition)ornamentData.ornamentsTempVO.equipType;
        strengthInfoObj.SetActive(pos != EmEquipPosition.JINGYANSHIPING);
        btnQiangHua.gameObject.SetActive(pos != EmEquipPosition.JINGYANSHIPING);

        // Clears all three rows first; a row counts as free while its value label is still empty.
        lblStrengthLv.text = "Lv.0";
        lblStrengthProperty1.text = string.Empty;
        lblStrengthAddValue1.text = string.Empty;
        lblStrengthProperty2.text = string.Empty;
        lblStrengthAddValue2.text = string.Empty;
        lblStrengthProperty3.text = string.Empty;
        lblStrengthAddValue3.text = string.Empty;
      
        OrnamentsTemplateVO temp = ornamentData.ornamentsTempVO;
        OrnamentsInfo ornaSer = ornamentData.OrnamentBagInfo;

        if (temp != null && ornaSer != null)
        {
            lblStrengthLv.text = "Lv." + ornaSer.lv.ToString();

            // The two arrays and titleText run in parallel over the same eight stats: idt holds
            // per-level growth, id holds the base value and titleText the localization key for
            // each stat's caption.
            int[] idt = new int[] {temp.attackUp, temp.hpUp, temp.hitUp, temp.critUp, temp.dodgeUp, temp.tenacityup, temp.blockup, temp.stormup};
            int[] id = new int[] {temp.attack, temp.hp, temp.hit, temp.crit, temp.dodge, temp.tenacity, temp.block, temp.storm};
            string[] titleText = new string[] {
                "EquipRefineType1",
                "EquipRefineType3",
                "EquipRefineType7",
                "EquipRefineType4",
                "EquipRefineType6",
                "EquipRefineType5",
                "EquipRefineType8",
                "EquipRefineType9"
            };

            for (int i = 0; i < idt.Length; i++)
            {
                // A stat with zero growth is skipped even if its base value is nonzero, and stats
                // fill the three rows in array order. A fourth stat with growth gets no row and is
                // not shown.
                if (idt[i] == 0)
                    continue; 
                 if (lblStrengthAddValue1.text == string.Empty)
                {
                    lblStrengthProperty1.text = StormLocalization.Get(titleText[i]) + ":";

                                // Indices 0 and 1 (attack, hp) are shown as whole numbers, e.g.
                                // base 100, growth 10, level 3 gives 130. Every later stat is
                                // stored in hundredths of a percent, e.g. base 500, growth 20,
                                // level 3 gives 560 / 100 = "5.6%".
                                if (i > 1)
                                {
                                   lblStrengthAddValue1.text = ((id[i] + idt[i] * ornaSer.lv) / 100f).ToString() + "%";
                                }
                    else
                    {
                       lblStrengthAddValue1.text = (id[i] + idt[i] * ornaSer.lv).ToString();
                    }
                }
                else if(lblStrengthAddValue2.text == string.Empty)
                {
                    lblStrengthProperty2.text = StormLocalization.Get(titleText[i]) + ":";

                                if (i > 1)
                                {
                                    lblStrengthAddValue2.text = ((id[i] + idt[i] * ornaSer.lv) / 100f).ToString() + "%";
                                }
                    else
                    {
                        lblStrengthAddValue2.text = (id[i] + idt[i] * ornaSer.lv).ToString();
                    }
                }
                else if(lblStrengthAddValue3.text == string.Empty)
                {
                    lblStrengthProperty3.text = StormLocalization.Get(titleText[i]) + ":";

                                if (i > 1)
                                {
                                   lblStrengthAddValue3.text = ((id[i] + idt[i] * ornaSer.lv) / 100f).ToString() + "%";
                                }
                    else
                    {
                        lblStrengthAddValue3.text = (id[i] + idt[i] * ornaSer.lv).ToString();
                    }
                }
            }
        }
    }

    public void SetRefinePropertyAttData()
    {
        EmEquipPosition pos = (EmEquipPosition)ornamentData.ornamentsTempVO.equipType;
        // Both the refine panel and its button are shown only for grade 2 or higher and never for
        // the JINGYANSHIPING position.
        refineInfoObj.SetActive(ornamentData.ornamentsTempVO.grade >= 2
            && pos != EmEquipPosition.JINGYANSHIPING);
        btnJinLian.gameObject.SetActive(ornamentData.ornamentsTempVO.grade >= 2
            && pos != EmEquipPosition.JINGYANSHIPING);

        lblRefineLv.text = "0";
        lblRefineProperty1.text = string.Empty; 
        lblRefineValue1.text = string.Empty; 
        lblRefineProperty2.text = string.Empty; 
        lblRefineValue2.text = string.Empty; 
        lblRefineProperty3.text = string.Empty; 
        lblRefineValue3.text = string.Empty;

        OrnamentsTemplateVO temp = ornamentData.ornamentsTempVO;
        OrnamentsInfo ornaSer = ornamentData.OrnamentBagInfo;
        // The bonus comes from a separate refine table keyed by ornament ID and current refine
        // level, and unlike strength it is not scaled by level.
        OrnamentsRefineTemplateVO refineTemp = StaticDataCenter.GetOrnamentsRefineTemplateVO(temp.ornamentsID, ornaSer.refinelv);
        lblRefineLv.text = ornaSer.refinelv.ToString();

        // When no refine template exists, all eight entries stay 0, so every stat is skipped and
        // only the refine level is shown.
        int[] id = new int[8];
        if (refineTemp != null)
        {
            id[0] = refineTemp.attackUp2;
            id[1] = refineTemp.hpUp2;
            id[2] = refineTemp.hitUp2;
            id[3] = refineTemp.critUp2;
            id[4] = refineTemp.dodgeUp2;
            id[5] = refineTemp.tenacityup2;
            id[6] = refineTemp.blockUp2;
            id[7] = refineTemp.stormUp2;
        }

        string[] titleText = new string[] {
                "EquipRefineType1",
                "EquipRefineType3",
                "EquipRefineType7",
                "EquipRefineType4",
                "EquipRefineType6",
                "EquipRefineType5",
                "EquipRefineType8",
                "EquipRefineType9"
            };
        // Same slot filling as the strength panel, except free rows are found by an empty property
        // label. Every refine bonus is a percentage in hundredths, e.g. 250 shows as "2.5%".
        for (int i = 0; i < id.Length; i++)
        {
            if (id[i] == 0)
                continue;
            if (string.IsNullOrEmpty(lblRefineProperty1.text))
            {
                lblRefineProperty1.text = StormLocalization.Get(titleText[i]) + ":";
                lblRefineValue1.text = (id[i] / 100f).ToString() + "%"; 
            }
            else if (string.IsNullOrEmpty(lblRefineProperty2.text))
            {
                lblRefineProperty2.text = StormLocalization.Get(titleText[i]) + ":";
                lblRefineValue2.text = (id[i] / 100f).ToString() + "%"; 
            }
            else if (string.IsNullOrEmpty(lblRefineProperty3.text))
            {
                lblRefineProperty3.text = StormLocalization.Get(titleText[i]) + ":";
                lblRefineValue3.text = (id[i] / 100f).ToString() + "%"; 
            }
        }

        
    }

    public void OnBtnQiangHuaClicked()
    {
        if (ornamentData != null)
        {
            // Mode argument 0 opens the shared panel on its strengthen page; the refine button
            // below passes 1.
            UIPanelManagerLocal.instance.OpenPanel("City/OrnamentStrengthAndRefiningPanel", ornamentData, 0);
        }
    }
    public void OnBtnJingLianClicked()
    {
        if(ornamentData != null)
        {
            //精炼功能关卡限制
            if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.OrnamentRefine, false))
            {
                return;
            }
            UIPanelManagerLocal.instance.OpenPanel("City/OrnamentStrengthAndRefiningPanel", ornamentData, 1);
        }
    }
    public void OnIconClicked(UIIconCtrl icon)
    {
        // Opens the global detail panel; the argument 1 is passed before the data, in the reverse
        // of the order the local panel calls use.
        UIPanelManagerGlobal.instance.OpenPanel("Global/OrnamentDetailPanel", 1, ornamentData);
    }

    void GoToJuBaoPen()
    {
        Debug.Log("前往聚宝盆功能快速获取铜钱,但是这里还没实现的。");
    }
}
