/*
 * Fills one cell of the hero equipment-choice grid from the EquipDataInfo carried in the grid
 * item's data, and passes clicks on to the handler object. SetInfo reads the equipment and shows a
 * fate mark if it has a fate link with the hero open on HeroChooseEquimentPanel's detail page. It
 * then fills the name, enhance level, refine level, icon and current wearer, and reapplies the
 * selection flag stored on the grid data. SetSelectedState writes that flag back, so the selection
 * stays with the data rather than with the reused cell.
 */
using UnityEngine;

/// <summary>
/// 装备选择页面子Ctrl
/// </summary>
public class EquipmentDetailedItemCtrl : UISuperGridItemCtrl
{
    public UILabel lblName;
    public UILabel lblEnhanceLev;
    public UILabel lblStarLev;
    public GameObject objAlreadyEquip;
    public UILabel lblEquipHeroDes;
    public UIIconCtrl iconctrl;
    public GameObject selectedBg;
    public GameObject qingYuanMark;
    public EquipDataInfo equipData;
    /// <summary>
    /// Kept so that SetSelectedState can write the selection flag back into the same grid data
    /// object.
    /// </summary>
    UISuperGridItemInfo gridData;

    /// <summary>
    /// 整个Ctrl数据设置
    /// </summary>
    /// <param name="data"></param>
    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;
        equipData = (EquipDataInfo)data.mDataBase;
        bool hasFate = HeroDataCenter.IsEquimentHasFateWithHero((int)HeroChooseEquimentPanel.instance.equipDetailPage.heroData.heroServerData.heroId, equipData.equipBagInfo.equipId);
        qingYuanMark.SetActive(hasFate);
        lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(equipData.equipTemplateVO.grade), StormLocalization.Get(equipData.equipTemplateVO.nameID));
        lblEnhanceLev.text = string.Format("Lv.{0}", equipData.equipBagInfo.lv);
        lblStarLev.text = BagDataCenter.GetEquipRefineLev(equipData.equipBagInfo.key).ToString();
        iconctrl.SetEquipWithOutName(equipData);
        // A heroKey of 0 means no hero wears this item. In that case only the equipped marker is
        // hidden; the wearer label's text is not updated.
        objAlreadyEquip.SetActive(equipData.equipBagInfo.heroKey != 0);
        if (equipData.equipBagInfo.heroKey != 0)
        {
            HeroData hero = HeroDataCenter.GetHeroDataByHeroKey(equipData.equipBagInfo.heroKey);
            if (hero != null)
            {
                lblEquipHeroDes.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(0), StormLocalization.Get(hero.heroTmpl.nameType));
            }
            else
            {
                lblEquipHeroDes.text = string.Empty;
            }
        }
        //调整选择状态
        SetSelectedState(gridData.bSelectedState);
    }

    /// <summary>
    /// 设置选择状态
    /// </summary>
    /// <param name="selected"></param>
    public override void SetSelectedState(bool selected)
    {
        gridData.bSelectedState = selected;
        selectedBg.SetActive(selected);
    }

    /// <summary>
    /// 点击触发
    /// </summary>
    public override void OnClick()
    {
        if (handleObject != null && clickFunctionName != null)
        {
            // Passes this cell so the receiver can read equipData. DontRequireReceiver avoids an
            // error when the handler has no method with that name.
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
