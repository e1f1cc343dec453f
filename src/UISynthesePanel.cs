using UnityEngine;

/// <summary>
/// 合成界面 ("City/UISynthesePanel", the bag's use of a synthesis item once the bag holds its
/// synthetic count, opened with its ItemDataInfo): the item it makes (syntheticID) and its cost,
/// the count of this item owned against the synthetic count it takes. Confirming uses the item as
/// the bag's use of one item does.
/// </summary>
public class UISynthesePanel : UIPanelCtrlBase
{
    public UIIconCtrl iconCtrl;
    public UILabel nameLabel;
    public UILabel costLabel;

    private ItemDataInfo itemData;

    protected override void _OnOpen(params object[] obj)
    {
        itemData = (ItemDataInfo)obj[0];
        ItemTemplateVO product = StaticDataCenter.GetItemTemplateVO(itemData.itemTemplateVO.syntheticID);
        iconCtrl.SetInfo(itemData.itemTemplateVO.syntheticID, (int)EItemType.NormalItem, 1);
        nameLabel.text = MUtils.GetHeroQualityColor(product.trait) + StormLocalization.Get(product.nameID) + "[-]";
        costLabel.text = string.Format("{0}/{1}", BagDataCenter.GetItemNumByID(itemData.itemBagInfo.itemId), itemData.itemTemplateVO.synthetic);
    }

    public void OnConfirmClick()
    {
        BagInfoCGMessage.CG_UseItem_BagInfo(itemData.itemBagInfo.key, 1);
        CloseClick();
    }
}
