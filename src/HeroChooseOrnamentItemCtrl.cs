/*
 * Fills one cell of a grid of ornaments that can be picked for a hero. SetInfo reads the cell's
 * data as an OrnamentDataInfo and sets the name, enhance level, refine level, icon, current wearer
 * and fate mark. The selection flag is stored on the shared grid item info, so SetSelectedState
 * writes it there and also toggles the highlight. A click passes this cell by SendMessage to the
 * handler object and method name that the grid assigned.
 */
using UnityEngine;

public class HeroChooseOrnamentItemCtrl : UISuperGridItemCtrl
{
    public UILabel lblName;
    public UILabel lblEnhanceLev;
    public UILabel lblStarLev;
    public GameObject objAlreadyEquip;
    public UILabel lblEquipHeroDes;

    public UIIconCtrl iconctrl;

    public GameObject selectedBg;

    public GameObject qingYuanMark;     //装备能否触发伙伴的情缘

    public OrnamentDataInfo ornamentData;

    private UISuperGridItemInfo gridData;


    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;
        ornamentData = (OrnamentDataInfo)data.mDataBase;
        OrnamentsTemplateVO template = ornamentData.ornamentsTempVO;
        OrnamentsInfo BagInfo = ornamentData.OrnamentBagInfo;

        // The fate check uses the hero open in HeroChooseEquimentPanel's detail page, so that
        // panel instance must exist before cells are filled.
        bool isHasFate = HeroDataCenter.IsEquimentHasFateWithHero((int)HeroChooseEquimentPanel.instance.ornamentDetailPage.heroData.heroServerData.heroId, ornamentData.ornamentsTempVO.ornamentsID);
        qingYuanMark.SetActive(isHasFate);

        lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(template.grade), StormLocalization.Get(template.nameID));

        lblEnhanceLev.text = "Lv." + BagInfo.lv;

        lblStarLev.text = BagInfo.refinelv.ToString();

        iconctrl.SetOrnamentWithOutName(ornamentData);

        objAlreadyEquip.SetActive(BagInfo.heroKey != 0);

        // A heroKey of 0 means the ornament is not worn. A key whose hero can't be found shows an
        // empty wearer label.
        if (BagInfo.heroKey != 0)
        {
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(BagInfo.heroKey);
            if (heroData != null)
            {
                lblEquipHeroDes.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(0), StormLocalization.Get(heroData.heroTmpl.nameType));

            }
            else
            {
                lblEquipHeroDes.text = string.Empty;
            }
        }


        // Reapplies the stored flag so that a reused cell shows the selection of the data it now
        // holds.
        SetSelectedState(gridData.bSelectedState);
    }

    public override void SetSelectedState(bool selected)
    {
        gridData.bSelectedState = selected;
        selectedBg.SetActive(selected);
    }
    public override void OnClick()
    {
        // Does nothing unless both a handler object and a method name are set. A receiver without
        // the method is tolerated.
        if (handleObject != null && clickFunctionName != null)
        {
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
