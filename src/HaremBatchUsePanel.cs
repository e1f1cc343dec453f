/*
 * Lets the player choose how many of one bag item to spend on a harem entry, then sends that
 * count. _OnOpen takes the item from the first parameter and the harem template from the second.
 * It resets the count to 1 and fills the labels and the icon. The add and reduce click handlers go
 * through addSellNum and reduceSellNum, which clamp the count and refresh numberLabel. Confirm
 * sends the template's hero ID and the count through CG_Harem_Award, then closes the panel.
 */
using UnityEngine;

public class HaremBatchUsePanel : UIPanelCtrlBase
{
    public UILabel numberLabel;
    public UILabel chooseLabel;
    public UILabel useNumbLabel;
    public UILabel maxLabel;
    public UILabel nameLabel;
    public UILabel ownNum;
    public UIIconCtrl iconCtrl;

    HaremTemplateVO haremdata;
    ItemDataInfo itemData;
    int sellNum;

    /// <summary>
    /// Upper limit on one batch; it is also shown in maxLabel.
    /// </summary>
    int MaxSellNum = 50;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        if (obj.Length < 1)
        {
            Debug.LogError("There is wrong params for HaremBatchUsePanel");
            return;
        }

        itemData = (ItemDataInfo)obj[0];
        haremdata = (HaremTemplateVO)obj[1];
        sellNum = 1;

        numberLabel.text = sellNum.ToString();
        chooseLabel.text = string.Format(StormLocalization.Get("BagBatchChooseItem"),
            MUtils.GetHeroQualityColor(itemData.itemTemplateVO.trait) + StormLocalization.Get(itemData.itemTemplateVO.nameID) + "[-]");
        useNumbLabel.text = string.Format(StormLocalization.Get("BagBatchUseNum"), itemData.itemBagInfo.count);
        maxLabel.text = string.Format(StormLocalization.Get("BagBatchMaxUse"), MaxSellNum);

        CommonItemInfoBundle itemInfoBundle = MaterialOriginPanel.GetCommonItemInfo((int)EItemType.NormalItem, itemData.itemTemplateVO.itmeID, true);
        iconCtrl.SetInfoWithJudge(itemInfoBundle, true);
        nameLabel.text = MUtils.GetItemQualityColor(itemInfoBundle.grade) + itemInfoBundle.myName + "[-]";
        ownNum.text = itemInfoBundle.ownCount.ToString();
    }

    void addSellNum(int add)
    {
        // The bag count is checked first, so the result is the smaller of the bag count and the
        // cap. With 30 owned, 25 chosen and +10, the total of 35 exceeds 30 and the count becomes
        // 30. With 80 owned, 45 chosen and +10, the total of 55 passes the bag check but exceeds
        // 50, so the count becomes 50.
        if (sellNum + add > itemData.itemBagInfo.count)
        {
            sellNum = Mathf.Min(itemData.itemBagInfo.count, MaxSellNum);
        }
        else if (sellNum + add > MaxSellNum)
        {
            sellNum = MaxSellNum;
        }
        else
        {
            sellNum = sellNum + add;
        }

        numberLabel.text = sellNum.ToString();
    }

    void reduceSellNum(int reduce)
    {
        // Floors the count at 1, so 7 chosen minus 10 gives 1.
        if (sellNum - reduce < 1)
        {
            sellNum = 1;
        }
        else
        {
            sellNum = sellNum - reduce;
        }
        numberLabel.text = sellNum.ToString();
    }

    public void OnAddClick()
    {
        addSellNum(1);
    }
    public void OnReduceClick()
    {
        reduceSellNum(1);
    }
    public void OnAddTenClick()
    {
        addSellNum(10);
    }
    public void OnReduceTenClick()
    {
        reduceSellNum(10);
    }
    public void OnCancelClick()
    {
        base.CloseClick();
    }
    public void OnConfirmClick()
    {
        HaremCGMessage.CG_Harem_Award(haremdata.heroID, sellNum, true);
        base.CloseClick();
    }
    public void OnClick()
    {
        base.CloseClick();
    }
}
