/*
 * Runs the ornament refining tab. OpenAndSetData requests ornament slot data with UpdateData as
 * the callback. UpdateData rebuilds a sorted list of refinable bag ornaments, finds the shown one
 * in it and redraws through SetTargetData. SetTargetData reloads the ornament by key, works out
 * the refine cap and the highest refine level the role level allows, then sets the labels, the
 * refine button, the attribute rows and the material collection. The previous/next handlers move
 * through the list, and OnJingLianClicked checks money and materials before it either sends the
 * refine request or opens the material source panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 饰品精炼面板的控制类

public class OrnamentRefiningPanel : MonoBehaviour
{
    /// <summary>
    /// Hidden on every open; it is shown only by OrnamentRefineUped, for the ornament on screen.
    /// </summary>
    public OrnamentRefineSucessDlg refineSuccessDlg;

    // 左右切换的按钮
    public UIButton3 btnPreOrnament;
    public UIButton3 btnNextOrnament;

    // 饰品图片，饰品信息等
    public UIIconCtrl refiningItem;
    public UILabel lblEnhanceLev;
    public UILabel lblStarLev;
    public UILabel lblNextRefineLev;
    public UILabel lblrefiningLevNow;
    public UILabel lblrefiningLevNext;
    public UILabel lbltOrnamentAndHeroName;

    // 当前以及下一等级饰品属性显示
    public UILabel lblProperty1;
    public UILabel lbl1Now;
    public UILabel lbl1Next;

    public UILabel lblProperty2;
    public UILabel lbl2Now;
    public UILabel lbl2Next;


    public UILabel lblProperty3;
    public UILabel lbl3Now;
    public UILabel lbl3Next;

    public UIButton3 btnRefining;

    public UILabel lblconsumeMoney;

    public GameObject objReachMaxLev;
    public GameObject objRefineNextAtt;

    public OrnamentRefineMaterialCollection ornRefineMaterialCollection;

    /// <summary>
    /// Ends up as the template for refinelv + 1 below the cap, or for the current refinelv at the
    /// cap. OnJingLianClicked compares its money against the role's gold.
    /// </summary>
    [HideInInspector]
    public RefineTemplateVO refineTmp;
    /// <summary>
    /// The ornament on screen. SetTargetData swaps it for the instance re-fetched by key, and the
    /// previous/next handlers swap it for list entries.
    /// </summary>
    OrnamentDataInfo defaultOpenOrnament;
    //保存目前背包数据用于切换
    List<OrnamentDataInfo> dataInfoList;
    /// <summary>
    /// Stays -1 until UpdateData runs, and is also -1 when the shown ornament is not in the list.
    /// That hides the previous button, and the first Next moves to index 0.
    /// </summary>
    int curOrnamentIndex = -1;              //当前装备再dataInfoList中当前下标

    /// <summary>
    /// The refine cap: bluerefiningLimit for grade 2 and refiningLimit for any other grade. It is
    /// set in SetTargetData before SetPropertyAttData reads it.
    /// </summary>
    int refineUpLevel;

    //打开这个界面控制按钮的总控方法
    public void OpenAndSetData(OrnamentDataInfo data = null)
    {
        refineSuccessDlg.gameObject.SetActive(false);

        if (data != null)
        {
            defaultOpenOrnament = data;
            // Here the key is the enhance level lv + 1. SetTargetData later replaces this with a
            // template keyed by refinelv.
            refineTmp = StaticDataCenter.GetRefineTemplateData(defaultOpenOrnament.ornamentsTempVO.grade, defaultOpenOrnament.OrnamentBagInfo.lv + 1);
        }
        this.gameObject.SetActive(true);
        // UpdateData is passed as the callback; ClosePanel removes the same delegate.
        DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, UpdateData, true);
    }

    // 用于继续刷新Data数据
    public void ResumeExecute()
    {
        // Redraws from the data already held, without making a new request.
        UpdateData();
    }

    //更新数据方法
    void UpdateData(params object[] objs)
    {
        //更新列表结构数据
        dataInfoList = OrnamentDataCenter.GetShiPingsInBagExcludeExpAndCanRefine();
        foreach (OrnamentDataInfo info in dataInfoList)
        {
            info.UpdateHeroSortValue();
        }
        dataInfoList.Sort(OrnamentDataInfo.BagListSortFunc);
        // IndexOf uses the list's default equality, so an entry counts as found only if it
        // compares equal to the stored ornament.
        curOrnamentIndex = dataInfoList.IndexOf(defaultOpenOrnament);
        UpdateChangeOrnamentButtonState();

        // SetTargetData works on defaultOpenOrnament, not on the argument passed in.
        SetTargetData(defaultOpenOrnament);
    }

    /// <summary>
    /// The success dialog opens only when oldData.key matches the key of the ornament on screen.
    /// </summary>
    public void OrnamentRefineUped(OrnamentsInfo oldData, OrnamentsInfo newData)
    {
        if (defaultOpenOrnament != null && defaultOpenOrnament.OrnamentBagInfo.key == oldData.key)
        {
            refineSuccessDlg.SetData(oldData, newData);
            refineSuccessDlg.gameObject.SetActive(true);
        }
    }

    //设置饰品数据
    void SetTargetData(OrnamentDataInfo data)
    {
        // With no ornament or no bag info set, nothing on the panel is redrawn.
        if(defaultOpenOrnament != null && defaultOpenOrnament.OrnamentBagInfo != null)
        {
            // The cap is computed from the grade before the re-fetch below.
            refineUpLevel = defaultOpenOrnament.ornamentsTempVO.grade == 2 ? StaticDataCenter.GetConstVO().bluerefiningLimit : StaticDataCenter.GetConstVO().refiningLimit;
            // Re-fetched by key so the levels reflect updated data. If the key no longer resolves,
            // the method returns and the previous display stays.
            defaultOpenOrnament = OrnamentDataCenter.GetShiPingByKey(defaultOpenOrnament.OrnamentBagInfo.key);
            if (defaultOpenOrnament == null) return;
            refineTmp = StaticDataCenter.GetRefineTemplateData(defaultOpenOrnament.ornamentsTempVO.grade, defaultOpenOrnament.OrnamentBagInfo.lv + 1);
            // Reads defaultOpenOrnament directly, so it runs only after a successful lookup by
            // key.
            SetPropertyAttData();
            if(defaultOpenOrnament != null)
            {
                // maxLev starts at the current refinelv and rises to the highest refineLv among
                // same-grade templates whose LimitLv is at or below the role level. Example:
                // refinelv 3, role level 40, templates at refineLv 5 (LimitLv 30) and refineLv 6
                // (LimitLv 45) give maxLev 5.
                int maxLev = defaultOpenOrnament.OrnamentBagInfo.refinelv;
                foreach (RefineTemplateVO vo in RefineTemplateVODataCenter.instance.array)
                {
                    if (vo != null && vo.LimitLv <= RoleDataCenter.roleInfoData.roleInfoBean.lv
                        && vo.grade == defaultOpenOrnament.ornamentsTempVO.grade && maxLev < vo.refineLv)
                    {
                        maxLev = vo.refineLv;
                    }
                }

                // Below the cap, the next-attribute block and the button are shown and refineTmp
                // targets refinelv + 1. At the cap, the max marker is shown instead and refineTmp
                // stays on the current level.
                if (defaultOpenOrnament.OrnamentBagInfo.refinelv < refineUpLevel)
                {
                    objReachMaxLev.SetActive(false);
                    objRefineNextAtt.SetActive(true);
                    btnRefining.gameObject.SetActive(true);
                    refineTmp = StaticDataCenter.GetRefineTemplateData(defaultOpenOrnament.ornamentsTempVO.grade, defaultOpenOrnament.OrnamentBagInfo.refinelv + 1);
                }
                else
                {
                    objReachMaxLev.SetActive(true);
                    objRefineNextAtt.SetActive(false);
                    btnRefining.gameObject.SetActive(false);
                    refineTmp = StaticDataCenter.GetRefineTemplateData(defaultOpenOrnament.ornamentsTempVO.grade, defaultOpenOrnament.OrnamentBagInfo.refinelv);
                }

                //等级上限判断
                if (defaultOpenOrnament.OrnamentBagInfo.refinelv < maxLev)
                {
                    // The role level allows the next refine: there is no hint, the progress shows
                    // refinelv + 1 in green against maxLev, and the button is enabled.
                    lblNextRefineLev.text = string.Empty;
                    lblrefiningLevNext.text = string.Format("[5eff19]{0}[-] / {1}", defaultOpenOrnament.OrnamentBagInfo.refinelv + 1, maxLev);
                    btnRefining.isEnabled = true;
                }
                else if (defaultOpenOrnament.OrnamentBagInfo.refinelv < refineUpLevel)
                {
                    // The cap is not reached, but the role level blocks the next refine. The hint
                    // shows the LimitLv of the first same-grade template for refinelv + 1, or the
                    // role's own level if none matches, and the button is disabled.
                    int lev = RoleDataCenter.roleInfoData.roleInfoBean.lv;
                    foreach (RefineTemplateVO vo in RefineTemplateVODataCenter.instance.array)
                    {
                        if (vo != null && vo.refineLv == defaultOpenOrnament.OrnamentBagInfo.refinelv + 1 && vo.grade == defaultOpenOrnament.ornamentsTempVO.grade)
                        {
                            lev = vo.LimitLv;
                            break;
                        }
                    }
                    lblNextRefineLev.text = string.Format(StormLocalization.Get("OrnamentRefine_Get{0}Lev_CanContinue"), lev);
                    lblrefiningLevNext.text = string.Format("[5eff19]{0}[-] / {1}", defaultOpenOrnament.OrnamentBagInfo.refinelv + 1, maxLev);
                    btnRefining.isEnabled = false;
                }
                else
                {
                    // At the cap, progress shows the current refinelv; the button was already
                    // hidden above, and isEnabled keeps its previous value.
                    lblNextRefineLev.text = string.Empty;
                    lblrefiningLevNext.text = string.Format("[5eff19]{0}[-] / {1}", defaultOpenOrnament.OrnamentBagInfo.refinelv, maxLev);
                }
                refiningItem.SetOrnamentWithOutName(defaultOpenOrnament);
                lblEnhanceLev.text = string.Format("Lv.{0}", defaultOpenOrnament.OrnamentBagInfo.lv);
                lblStarLev.text = (defaultOpenOrnament.OrnamentBagInfo.refinelv).ToString();
                lblrefiningLevNow.text = string.Format("{0} / {1}", defaultOpenOrnament.OrnamentBagInfo.refinelv, maxLev);

                // When the ornament's heroKey resolves to a hero, that hero's name is appended in
                // parentheses.
                var heroData = HeroDataCenter.GetHeroDataByHeroKey(defaultOpenOrnament.OrnamentBagInfo.heroKey);
                if (heroData != null)
                {
                    lbltOrnamentAndHeroName.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(defaultOpenOrnament.ornamentsTempVO.grade), StormLocalization.Get(defaultOpenOrnament.ornamentsTempVO.nameID)) + string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(0), StormLocalization.Get(heroData.heroTmpl.nameType));
                }
                else
                {
                    lbltOrnamentAndHeroName.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(defaultOpenOrnament.ornamentsTempVO.grade), StormLocalization.Get(defaultOpenOrnament.ornamentsTempVO.nameID));
                }

                // Materials and cost appear only when a template exists and the cap is not
                // reached; otherwise the collection gets null and the cost label is hidden.
                if (refineTmp != null && defaultOpenOrnament.OrnamentBagInfo.refinelv < refineUpLevel)
                {
                    ornRefineMaterialCollection.SetData(refineTmp, defaultOpenOrnament);
                    lblconsumeMoney.text = refineTmp.money.ToString();
                    lblconsumeMoney.gameObject.SetActive(true);
                }
                else
                {
                    ornRefineMaterialCollection.SetData(null, defaultOpenOrnament);
                    lblconsumeMoney.gameObject.SetActive(false);
                }
            } 
        }
    }

    // 设置饰品属性数据
    public void SetPropertyAttData()
    {
        // All three rows are cleared first, because the fill loop below treats an empty name label
        // as a free row.
        lblProperty1.text = string.Empty;
        lbl1Now.text = string.Empty;
        lbl1Next.text = string.Empty;

        lblProperty2.text = string.Empty;
        lbl2Now.text = string.Empty;
        lbl2Next.text = string.Empty;

        lblProperty3.text = string.Empty;
        lbl3Now.text = string.Empty;
        lbl3Next.text = string.Empty;

        MUtils.AddAttrIcon(lblProperty1.gameObject, string.Empty);
        MUtils.AddAttrIcon(lblProperty2.gameObject, string.Empty);
        MUtils.AddAttrIcon(lblProperty3.gameObject, string.Empty);

        OrnamentsTemplateVO ornamentTmp = defaultOpenOrnament.ornamentsTempVO;
        OrnamentsInfo ornamentData = defaultOpenOrnament.OrnamentBagInfo;
        OrnamentsRefineTemplateVO refineTmp = StaticDataCenter.GetOrnamentsRefineTemplateVO(ornamentTmp.ornamentsID, ornamentData.refinelv);
        OrnamentsRefineTemplateVO refineNextTmp = null;
        // The next-level template is looked up only below the cap, so at the cap every next value
        // stays 0.
        if(ornamentData.refinelv < refineUpLevel)
        {
            refineNextTmp = StaticDataCenter.GetOrnamentsRefineTemplateVO(ornamentTmp.ornamentsID, ornamentData.refinelv + 1);
        }

        // Eight slots in a fixed order that matches valuesName; a missing template leaves them all
        // zero.
        Int32[] nowValues = new Int32[8];
        if(refineTmp != null)
        {
            nowValues[0] = refineTmp.attackUp2;
            nowValues[1] = refineTmp.hpUp2;
            nowValues[2] = refineTmp.hitUp2;
            nowValues[3] = refineTmp.critUp2;
            nowValues[4] = refineTmp.dodgeUp2;
            nowValues[5] = refineTmp.tenacityup2;
            nowValues[6] = refineTmp.blockUp2;
            nowValues[7] = refineTmp.stormUp2;
        }
        Int32[] nextValues = new Int32[8];
        if(refineNextTmp != null)
        {
            nextValues[0] = refineNextTmp.attackUp2;
            nextValues[1] = refineNextTmp.hpUp2;
            nextValues[2] = refineNextTmp.hitUp2;
            nextValues[3] = refineNextTmp.critUp2;
            nextValues[4] = refineNextTmp.dodgeUp2;
            nextValues[5] = refineNextTmp.tenacityup2;
            nextValues[6] = refineNextTmp.blockUp2;
            nextValues[7] = refineNextTmp.stormUp2;
        }

        string[] valuesName = new string[] { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", 
                                                "EquipRefineType6", "EquipRefineType5", "EquipRefineType8", "EquipRefineType9" };

        // Rows are picked from next-level values when a next template exists, so an attribute that
        // is 0 now but gains value at the next level still gets a row.
        Int32[] SetNowValues = new Int32[8];
        if (refineNextTmp != null) SetNowValues = nextValues;
        else SetNowValues = nowValues;
        // The first three nonzero attributes fill rows 1 to 3 in array order, and any further ones
        // get no row.
        for (int i = 0; i < SetNowValues.Length; i++)
        {
            if (SetNowValues[i] != 0)
            {
                if (string.IsNullOrEmpty(lblProperty1.text))
                {
                    lblProperty1.text = StormLocalization.Get(valuesName[i]) + ":";
                    MUtils.AddAttrIcon(lblProperty1.gameObject, valuesName[i]);
                    // Shown divided by 100 with a percent sign: a stored 1250 displays as 12.5%.
                    lbl1Now.text = (nowValues[i] / 100f).ToString() + "%";
                    // When the next value is 0, as it always is at the cap, the next column
                    // repeats the current text.
                    lbl1Next.text = nextValues[i] == 0 ? lbl1Now.text : (nextValues[i] / 100f).ToString() + "%";
                }
                else if (string.IsNullOrEmpty(lblProperty2.text))
                {
                    lblProperty2.text = StormLocalization.Get(valuesName[i]) + ":";
                    MUtils.AddAttrIcon(lblProperty2.gameObject, valuesName[i]);
                    lbl2Now.text = (nowValues[i] / 100f).ToString() + "%";
                    lbl2Next.text = nextValues[i] == 0 ? lbl2Now.text : (nextValues[i] / 100f).ToString() + "%";
                }
                else if (string.IsNullOrEmpty(lblProperty3.text))
                {
                    lblProperty3.text = StormLocalization.Get(valuesName[i]) + ":";
                    MUtils.AddAttrIcon(lblProperty3.gameObject, valuesName[i]);
                    lbl3Now.text = (nowValues[i] / 100f).ToString() + "%";
                    lbl3Next.text = nextValues[i] == 0 ? lbl3Now.text : (nextValues[i] / 100f).ToString() + "%";
                }
            }
        }
    }

    public void OnPreEquipBtnClicked()
    {
        // Index 0 is the lower bound. Each step replaces the shown ornament, refreshes the buttons
        // and redraws.
        if(curOrnamentIndex > 0)
        {
            curOrnamentIndex--;
            defaultOpenOrnament = dataInfoList[curOrnamentIndex];
            UpdateChangeOrnamentButtonState();

            SetTargetData(defaultOpenOrnament);
        }
    }

    public void OnNextEquipBtnClicked()
    {
        // The upper bound is the last list entry; from -1, the first step lands on index 0.
        if(curOrnamentIndex < dataInfoList.Count - 1)
        {
            curOrnamentIndex++;
            defaultOpenOrnament = dataInfoList[curOrnamentIndex];
            UpdateChangeOrnamentButtonState();

            SetTargetData(defaultOpenOrnament);
        }
    }

    void UpdateChangeOrnamentButtonState()
    {
        // Each button is visible only when a step in its direction is possible.
        btnPreOrnament.gameObject.SetActive(curOrnamentIndex > 0);
        btnNextOrnament.gameObject.SetActive(curOrnamentIndex < dataInfoList.Count - 1);
    }

    //根据coinType获取图标id
    public int GetCostImageId(int coinType)
    {
        coinTemplateVO coinTem = coinTemplateVODataCenter.GetTemplateVO(coinType, true);
        return coinTem.piture;
    }

    // 关闭panel
    public void ClosePanel()
    {
        // Removing the callback stops later slot-data updates from redrawing the hidden panel.
        this.gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, UpdateData);
    }

    // 材料不足则打开材料来源界面，否则发包通知精炼
    public void OnJingLianClicked()
    {
        // If there is no template or gold is below the cost, the silver source panel opens
        // instead.
        if (refineTmp != null && RoleDataCenter.roleInfoData.roleResBean.gold >= refineTmp.money)
        {
            // Other materials are checked before self materials, and the first shortage found
            // opens the source panel with that material list.
            if (!ornRefineMaterialCollection.isConsumeOtherMaterialEnough)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", ornRefineMaterialCollection.ConsumeOtherMaterial);
            }
            else if (!ornRefineMaterialCollection.isConsumeSelfMaterialEnough)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", ornRefineMaterialCollection.ConsumeSelfMaterial);
            }
            else
            {
                // All checks passed, so the refine request is sent with the ornament's key.
                OrnamentCGMessage.CG_Refine_Ornaments(defaultOpenOrnament.OrnamentBagInfo.key, true);
            }
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Silver);
        }
    }
}
