/*
 * Fills one equipment row in a selection list: name, level, an award view that opens the equipment
 * detail panel, the wearer's name, up to two attribute lines and the refine star level. The
 * strengthen and refine buttons open the enhance panel in mode 1 or 2 after a function-open check;
 * refining also needs grade 2 or above. RefreshProperty totals each attribute as base + per-level
 * growth × level + refine bonus.
 */
using UnityEngine;

/// <summary>
/// 装备选择界面item list显示控制
/// </summary>
public class EquipListItemCtrl : UISuperGridItemCtrl
{
    public UILabel lblName;
    public UILabel lblEquipHeroDes;
    public UILabel lblPropertyKey1;
    public UILabel lblPropertyValue1;
    public UILabel lblPropertyKey2;
    public UILabel lblPropertyValue2;
    public UILabel lblLevel;

    public UIIconCtrl iconctrl;
    public AwardCtrl awardctrl;

    public UILabel lblStarLev;

    public GameObject objRefineBtn;
    public GameObject objStrengthenBtn;

    public EquipDataInfo equipData;
    private UISuperGridItemInfo gridData;
    private EquipRefineInfo attData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;
        equipData = (EquipDataInfo)data.mDataBase;

        #region 设置显示数据
        lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(equipData.equipTemplateVO.grade), StormLocalization.Get(equipData.equipTemplateVO.nameID));
        lblLevel.text = "Lv." + equipData.equipBagInfo.lv;

        RewardData equipRewardData = new RewardData();
        equipRewardData.rewardKind = (int)EItemType.EquipmentAndDebris;
        equipRewardData.rewardId = equipData.equipTemplateVO.equipID;
        equipRewardData.rewardCount = 0;
        awardctrl.SetRewardData(equipRewardData);
        // The handler reads the equipData field when clicked, so it uses whatever entry the row
        // holds at that moment.
        awardctrl.SetOnClickFunc(delegate()
        {
            UIPanelManagerGlobal.instance.OpenPanel("Global/EquipDetailPanel", equipData.equipBagInfo.equipId, equipData.equipBagInfo.key);
        });

        RefreshProperty(equipData);

        // A heroKey of 0 means nobody wears it; an unknown key also leaves the text empty.
        if (equipData.equipBagInfo.heroKey != 0)
        {
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(equipData.equipBagInfo.heroKey);
            if (heroData != null)
            {
                lblEquipHeroDes.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(0), StormLocalization.Get(heroData.heroTmpl.nameType));
            }
            else
            {
                lblEquipHeroDes.text = string.Empty;
            }
        }
        else
        {
            lblEquipHeroDes.text = string.Empty;
        }
        SetSelectedState(gridData.bSelectedState);
        // The refine button shows for grade 2 and above, the same rule OnBtnRefineClicked checks.
        objRefineBtn.SetActive(equipData.equipTemplateVO.grade >= 2);
        SetRefineAttInfo(equipData.equipBagInfo.key);
        #endregion
    }

    /// <summary>
    /// 设置精炼信息
    /// </summary>
    private void SetRefineAttInfo(long key)
    {
        attData = BagDataCenter.GetEquipRefineInfoByKey(key);
        // The star level shows the finished refine grade only when both refine results exist;
        // otherwise it shows 0.
        if (attData != null && attData.equipFinishSuccinct != null && attData.equipCurSuccinct != null)
        {
            lblStarLev.text = attData.equipFinishSuccinct.grade.ToString();
        }
        else
        {
            lblStarLev.text = "0";
        }
    }
    /// <summary>
    /// Adds nothing to the base behavior.
    /// </summary>
    public override void SetSelectedState(bool selected)
    {
        base.SetSelectedState(selected);
    }

    /// <summary>
    /// 装备强化
    /// </summary>
    public void OnBtnStrengthClicked()
    {
		if (!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunctionID.EquipmentStrengthen, false)) {
			return;
		}
        UIPanelManagerLocal.instance.OpenPanel("City/EquipEnhanceAndRefiningPanel", 1, equipData);
    }
    /// <summary>
    /// 精炼
    /// </summary>
    public void OnBtnRefineClicked()
    {
		if (!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunctionID.EquipmentRefine, false)) {
			return;
		}
        if (equipData.equipTemplateVO.grade >= 2)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/EquipEnhanceAndRefiningPanel", 2, equipData);
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("EquipRefine_LevNotReach"), (GameObject)null);
        }
    }
    /// <summary>
    /// 刷新属性显示
    /// </summary>
    public void RefreshProperty(EquipDataInfo info)
    {
        //不显示装备加的防
        lblPropertyKey1.text = string.Empty;
        lblPropertyValue1.text = string.Empty;
        lblPropertyKey2.text = string.Empty;
        lblPropertyValue2.text = string.Empty;

        EquipTemplateVO equipTempl = info.equipTemplateVO;
        EquipBagInfo equipInfo = info.equipBagInfo;
        
        EquipRefineInfo refineInfo = BagDataCenter.GetEquipRefineInfoByKey(equipInfo.key);
        SuccinctTemplateVO succinctTempl = SuccinctTemplateVODataCenter.GetTemplateVO(equipTempl.equipID, false);

        // Parallel arrays: index 0 to 3 pairs base value, per-level growth, label key, and refine
        // type 1, 10, 2, 3.
        int[] attributeArray = new int[] { equipTempl.attack, equipTempl.magicResistance, equipTempl.armor, equipTempl.hp };
        int[] attributeupArray = new int[] { equipTempl.attackUp, equipTempl.magicResistanceUp, equipTempl.armorUp, equipTempl.hpUp };
        string[] keyArray = new string[] { "EquipRefineType1", "EquipRefineType10", "EquipRefineType2", "EquipRefineType3" };


        for (int i = 0; i < attributeArray.Length; ++i)
        {
            if (attributeArray[i] != 0)
            {
                int type = 1;
                switch (i)
                {
                    case 0:
                        type = 1;
                        break;
                    case 1:
                        type = 10;
                        break;
                    case 2:
                        type = 2;
                        break;
                    case 3:
                        type = 3;
                        break;
                    default:
                        type = 1;
                        break;
                }
                int refineValue = BagDataCenter.GetEquipmentRefineAttValue(succinctTempl, refineInfo, type);
                if (string.IsNullOrEmpty(lblPropertyKey1.text))
                {
                    lblPropertyKey1.text = StormLocalization.Get(keyArray[i]) + ":";
                    // Example: attack 50, growth 5, level 10, refine 20 gives 50 + 50 + 20 = 120.
                    lblPropertyValue1.text = MUtils.FormatNumber(attributeArray[i] + attributeupArray[i] * equipInfo.lv + refineValue);
                }
                else
                {
                    lblPropertyKey2.text = StormLocalization.Get(keyArray[i]) + ":";
                    lblPropertyValue2.text = MUtils.FormatNumber(attributeArray[i] + attributeupArray[i] * equipInfo.lv + refineValue);
                }
            }
        }
    }
}
