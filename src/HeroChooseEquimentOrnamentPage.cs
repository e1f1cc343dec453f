/*
 * Shows the details of one ornament for a hero slot and the actions available for it. SetData
 * activates the page and stores the slot position, the hero and the starting item.
 * showOrnmentGridItemDetail then records the selection, picks which of three buttons to show,
 * fills the header labels, and calls SetStrengthPropertyAttData and SetRefinePropertyAttData. Both
 * of those read curSlectedOrnamentData and fill up to three stat rows each. The request handlers
 * send dress or unsnatch messages through OrnamentCGMessage and record the hero key and a fresh
 * attack value in HeroDataCenter. The strength and refine handlers open one shared panel with
 * different arguments.
 */
using UnityEngine;

public class HeroChooseEquimentOrnamentPage : MonoBehaviour
{
    public GameObject detailObj;
    public UIIconCtrl equipIcon;
    public UILabel lblName;
    public UILabel lblOrnamentEnhanceLev;
    public UILabel lblOrnamentStarLev;
    public UILabel lblDes;

    public UILabel lblStrengthLv;
    public UILabel lblStrengthProperty1;
    public UILabel lblStrengthAddValue1;
    public UILabel lblStrengthProperty2;
    public UILabel lblStrengthAddValue2;
    public UILabel lblStrengthProperty3;
    public UILabel lblStrengthAddValue3;

    /// <summary>
    /// Shown only for ornaments of grade 2 or higher; its rows are filled whether or not it is
    /// visible.
    /// </summary>
    public GameObject refineInfoObj;
    public UILabel lblornamentRefineLv;
    public UILabel lblRefineProperty1;
    public UILabel lblRefineValue1;
    public UILabel lblRefineProperty2;
    public UILabel lblRefineValue2;
    public UILabel lblRefineProperty3;
    public UILabel lblRefineValue3;

    public UIButton3 btnOrnamentXieXia;
    public UIButton3 btnOrnamentTiHUuan;
    public UIButton3 btnOrnamentZhuangBei;

    [HideInInspector]
    public HeroData heroData;
    [HideInInspector]
    public EmEquipPosition equipPosition;
    /// <summary>
    /// Item already in the slot; when non-null, the selected item's bag key is compared with it. No
    /// code in this class assigns it, and SetData leaves it unchanged.
    /// </summary>
    [HideInInspector]
    public OrnamentDataInfo ornamentData;
    [HideInInspector]
    public OrnamentDataInfo curSlectedOrnamentData;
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
    public void SetData(EmEquipPosition pos, OrnamentDataInfo data, HeroData herodata)
    {
        // Unlike the equipment page, this keeps ornamentData and resets only the flag and the
        // selection. Nothing is redrawn until showOrnmentGridItemDetail runs.
        gameObject.SetActive(true);
        isEquipBtnClicked = false;
        curSlectedOrnamentData = null;
        equipPosition = pos;
        heroData = herodata;
        curSlectedOrnamentData = data;
    }

    //点击
    public void showOrnmentGridItemDetail(OrnamentDataInfo data)
    {
        // The argument must be non-null, because its template and bag info are read right away.
        OrnamentDataInfo dataInfo = data;
        curSlectedOrnamentData = dataInfo;

        OrnamentsTemplateVO ornamentsTempVO = dataInfo.ornamentsTempVO;
        OrnamentsInfo dataArray = dataInfo.OrnamentBagInfo;

        // All three buttons are hidden first, and the branches below show exactly one of them.
        btnOrnamentXieXia.gameObject.SetActive(false);
        btnOrnamentTiHUuan.gameObject.SetActive(false);
        btnOrnamentZhuangBei.gameObject.SetActive(false);

        // A bag key matching ornamentData shows btnOrnamentXieXia, and a different key shows
        // btnOrnamentTiHUuan. With nothing in the slot, btnOrnamentZhuangBei is shown without
        // checking the item's own heroKey.
        if (ornamentData != null)
        {
            if (curSlectedOrnamentData.OrnamentBagInfo.key == ornamentData.OrnamentBagInfo.key)
            {
                btnOrnamentXieXia.gameObject.SetActive(true);
            }
            else
            {
                btnOrnamentTiHUuan.gameObject.SetActive(true);
            }
        }
        else
        {
            btnOrnamentZhuangBei.gameObject.SetActive(true);
        }

        // Without a template, the labels and stat rows keep their old content, even though the
        // buttons above have already changed.
        if (ornamentsTempVO != null)
        {
            equipIcon.SetOrnamentWithOutName(dataInfo);
            lblName.text = MUtils.GetHeroQualityColor(ornamentsTempVO.grade) + StormLocalization.Get(ornamentsTempVO.nameID) + "[-]";
            lblOrnamentEnhanceLev.text = string.Format("Lv.{0}", dataArray.lv);
            // The refine level is shown twice: as a bare number and as "Lv.n" on the refine
            // section.
            lblOrnamentStarLev.text = dataArray.refinelv.ToString();
            lblornamentRefineLv.text = string.Format("Lv.{0}", dataArray.refinelv);
             
            // lblDes is optional and is skipped when not assigned.
            if (lblDes != null)
            {
                lblDes.text = StormLocalization.Get(ornamentsTempVO.ornamentsTypeID);
            }

            refineInfoObj.SetActive(ornamentsTempVO.grade >= 2);
            SetStrengthPropertyAttData();
            SetRefinePropertyAttData();
        }
    }

    /// <summary>
    /// 设置强化收益
    /// </summary>
    public void SetStrengthPropertyAttData()
    {
        // Every row is reset, including its icon, so stats from a previously shown ornament cannot
        // remain. The reset also lets the empty-text checks below start at row 1.
        lblStrengthLv.text = "Lv.0";
        lblStrengthProperty1.text = string.Empty;
        lblStrengthAddValue1.text = string.Empty;

        lblStrengthProperty2.text = string.Empty;
        lblStrengthAddValue2.text = string.Empty;

        lblStrengthProperty3.text = string.Empty;
        lblStrengthAddValue3.text = string.Empty;

        MUtils.AddAttrIcon(lblStrengthProperty1.gameObject, string.Empty);
        MUtils.AddAttrIcon(lblStrengthProperty2.gameObject, string.Empty);
        MUtils.AddAttrIcon(lblStrengthProperty3.gameObject, string.Empty);


        OrnamentsTemplateVO ornamentsTempVO = curSlectedOrnamentData.ornamentsTempVO;
        OrnamentsInfo ornamentsInfo = curSlectedOrnamentData.OrnamentBagInfo;

        // With a missing template or missing bag info, the section stays at "Lv.0" with empty
        // rows.
        if (ornamentsTempVO != null && ornamentsInfo!=null)
        {
            lblStrengthLv.text = "Lv." + ornamentsInfo.lv.ToString();

            // ups, values and refineArr are parallel arrays: index 0 is attack, index 1 is hp, and
            // indexes 2 to 7 are the other six stats, each with its localisation key.
            int[] ups = new int[8] { ornamentsTempVO.attackUp, ornamentsTempVO.hpUp, ornamentsTempVO.hitUp, ornamentsTempVO.critUp,ornamentsTempVO.dodgeUp,
                                    ornamentsTempVO.tenacityup,ornamentsTempVO.blockup, ornamentsTempVO.stormup};

            int[] values = new int[8] { ornamentsTempVO.attack, ornamentsTempVO.hp, ornamentsTempVO.hit, ornamentsTempVO.crit, ornamentsTempVO.dodge, 
                ornamentsTempVO.tenacity,ornamentsTempVO.block, ornamentsTempVO.storm};

            string[] refineArr = new string[8] { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", "EquipRefineType6",
                "EquipRefineType5", "EquipRefineType8", "EquipRefineType9"};
          

            // Rows are chosen by a non-zero per-level increase, not by base value, so a stat with
            // a base but no increase is not listed. The first three qualifying stats take rows 1
            // to 3 in array order, and any further ones are dropped.
            for (int i = 0; i < ups.Length; i++)
            {
                if (ups[i] != 0)
                {
                    if (lblStrengthAddValue1.text == string.Empty)
                    {
                        lblStrengthProperty1.text = StormLocalization.Get(refineArr[i]);
                        // Indexes 0 and 1 show whole numbers; higher indexes are stored in
                        // hundredths of a percent. For example, crit 500, critUp 50 and lv 10 give
                        // (500 + 50 × 10) / 100 = 10, shown as "10%", while attack 100, attackUp
                        // 20 and lv 10 show 300.
                        if (i > 1)
                        {
                            lblStrengthAddValue1.text = ((values[i] + ups[i] * ornamentsInfo.lv) / 100f).ToString() + '%';
                        }
                        else
                        {
                            lblStrengthAddValue1.text = (values[i] + ups[i] * ornamentsInfo.lv).ToString();
                        }

                        MUtils.AddAttrIcon(lblStrengthProperty1.gameObject, refineArr[i]);
                    }
                    else if (lblStrengthAddValue2.text == string.Empty)
                    {
                        lblStrengthProperty2.text = StormLocalization.Get(refineArr[i]);
                        if (i > 1)
                        {
                            lblStrengthAddValue2.text = ((values[i] + ups[i] * ornamentsInfo.lv) / 100f).ToString() + '%';
                        }
                        else
                        {
                            lblStrengthAddValue2.text = (values[i] + ups[i] * ornamentsInfo.lv).ToString();
                        }

                        MUtils.AddAttrIcon(lblStrengthProperty2.gameObject, refineArr[i]);
                    }
                    else if (lblStrengthAddValue3.text == string.Empty)
                    {
                        lblStrengthProperty3.text = StormLocalization.Get(refineArr[i]);
                        if (i > 1)
                        {
                            lblStrengthAddValue3.text = ((values[i] + ups[i] * ornamentsInfo.lv) / 100f).ToString() + '%';
                        }
                        else
                        {
                            lblStrengthAddValue3.text = (values[i] + ups[i] * ornamentsInfo.lv).ToString();
                        }
                        MUtils.AddAttrIcon(lblStrengthProperty3.gameObject, refineArr[i]);
                    }
                }
            }
        }


    }

    /// <summary>
    /// 精练收益
    /// </summary>
    public void SetRefinePropertyAttData()
    {
       
        // Here the row choice below tests the property labels rather than the value labels, and
        // each property label gets a trailing colon.
        lblRefineProperty1.text = string.Empty;
        lblRefineValue1.text = string.Empty;

        lblRefineProperty2.text = string.Empty;
        lblRefineValue2.text = string.Empty;

        lblRefineProperty3.text = string.Empty;
        lblRefineValue3.text = string.Empty;

        MUtils.AddAttrIcon(lblRefineProperty1.gameObject, string.Empty);
        MUtils.AddAttrIcon(lblRefineProperty2.gameObject, string.Empty);
        MUtils.AddAttrIcon(lblRefineProperty3.gameObject, string.Empty);

        OrnamentsTemplateVO ornamentsTempVO = curSlectedOrnamentData.ornamentsTempVO;
        OrnamentsInfo ornamentsInfo = curSlectedOrnamentData.OrnamentBagInfo;
        // The refine template is keyed by ornament id and refine level. If none exists, values
        // stays all zero and every row stays empty.
        OrnamentsRefineTemplateVO refineVO = StaticDataCenter.GetOrnamentsRefineTemplateVO(ornamentsTempVO.ornamentsID, ornamentsInfo.refinelv);
        int[] values = new int[8];
        if (refineVO != null)
        {
            values[0] = refineVO.attackUp2;
            values[1] = refineVO.hpUp2;
            values[2] = refineVO.hitUp2;
            values[3] = refineVO.critUp2;
            values[4] = refineVO.dodgeUp2;
            values[5] = refineVO.tenacityup2;
            values[6] = refineVO.blockUp2;
            values[7] = refineVO.stormUp2;
        }

        string[] refineArr = new string[8] { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", "EquipRefineType6",
                "EquipRefineType5", "EquipRefineType8", "EquipRefineType9"};


        // The first three non-zero refine bonuses fill rows 1 to 3 in array order. All of them are
        // percentages stored in hundredths, so 250 is shown as "2.5%".
        for (int i = 0; i < values.Length; i++)
        {
            if (values[i] != 0)
            {
                if (string.IsNullOrEmpty(lblRefineProperty1.text))
                {
                    lblRefineProperty1.text = StormLocalization.Get(refineArr[i])+':';
                    lblRefineValue1.text = (values[i] / 100f).ToString() + '%';
                    MUtils.AddAttrIcon(lblRefineProperty1.gameObject, refineArr[i]);
                }
                else if (string.IsNullOrEmpty(lblRefineProperty2.text))
                {
                    lblRefineProperty2.text = StormLocalization.Get(refineArr[i]) + ':';
                    lblRefineValue2.text = (values[i] / 100f).ToString() + '%';
                    MUtils.AddAttrIcon(lblRefineProperty2.gameObject, refineArr[i]);
                }
                else if (string.IsNullOrEmpty(lblRefineProperty3.text))
                {
                    lblRefineProperty3.text = StormLocalization.Get(refineArr[i]) + ':';
                    lblRefineValue3.text = (values[i] / 100f).ToString() + '%';
                    MUtils.AddAttrIcon(lblRefineProperty3.gameObject, refineArr[i]);
                }
            }
        }
    }

    /// <summary>
    /// 强化按钮事件
    /// </summary>
    public void OnBtnOrnamentQiangHuaClicked()
    {
        if (curSlectedOrnamentData != null)
        {
            // Opens the strength and refining panel with argument 0 and passes along the path
            // "City/HeroChooseEquimentPanel", the slot position, the selection and the hero. The
            // refine handler passes 1 instead.
            UIPanelManagerLocal.instance.OpenPanel("City/OrnamentStrengthAndRefiningPanel", curSlectedOrnamentData, 0, "City/HeroChooseEquimentPanel", equipPosition, curSlectedOrnamentData, heroData);
        }
    }
    //精炼
    public void OnBtnOrnamentJingLianClicked()
    {
        if (curSlectedOrnamentData != null)
        {
            // The function-open check runs only after a selection exists, and it shows its own tip
            // when the function is closed.
            if(!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunctionID.OrnamentRefine))
                return;
            UIPanelManagerLocal.instance.OpenPanel("City/OrnamentStrengthAndRefiningPanel", curSlectedOrnamentData, 1, "City/HeroChooseEquimentPanel", equipPosition, curSlectedOrnamentData, heroData);
        }
    }

    /// <summary>
    /// 替换按钮事件
    /// </summary>
    public void OnBtnTiHuanClicked()
    {
        if (curSlectedOrnamentData != null)
        {
            isEquipBtnClicked = true;
            // Sends a dress request for the selected ornament to the hero. OnBtnZhuangBeiClicked
            // sends the same request and differs only in when the flag is set.
            OrnamentCGMessage.CG_Dress_Ornaments(heroData.heroServerData.key, curSlectedOrnamentData.OrnamentBagInfo.key, true);
            // Records the hero key and an attack value computed at click time in HeroDataCenter,
            // as every request handler here does.
            HeroDataCenter.equipmentChangedHeroKey = heroData.heroServerData.key;
            HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack((int)heroData.heroServerData.heroId, (int)heroData.heroServerData.stepLv, (int)heroData.heroServerData.lv, heroData.heroServerData.key);
        }
    }
    public void OnBtnZhuangBeiClicked()
    {
        if (curSlectedOrnamentData != null)
        {
            OrnamentCGMessage.CG_Dress_Ornaments(heroData.heroServerData.key, curSlectedOrnamentData.OrnamentBagInfo.key, true);
            isEquipBtnClicked = true;
            HeroDataCenter.equipmentChangedHeroKey = heroData.heroServerData.key;
            HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack((int)heroData.heroServerData.heroId, (int)heroData.heroServerData.stepLv, (int)heroData.heroServerData.lv, heroData.heroServerData.key);
        }
    }
    public void OnBtnXieXiaClicked()
    {
        if (ornamentData != null)
        {
            // Acts on ornamentData, the item in the slot, rather than on the selection, and sends
            // its key on its own rather than in a list.
            OrnamentCGMessage.CG_Unsnatch_Ornaments(heroData.heroServerData.key, ornamentData.OrnamentBagInfo.key, true);
            isEquipBtnClicked = true;
            HeroDataCenter.equipmentChangedHeroKey = heroData.heroServerData.key;
            HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack((int)heroData.heroServerData.heroId, (int)heroData.heroServerData.stepLv, (int)heroData.heroServerData.lv, heroData.heroServerData.key);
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
