/*
 * Lets the player pick how many of a club warehouse item to hand out, from 1 up to the stack
 * count, then opens the allot panel for itemWay 2 or the assign panel otherwise, passing the
 * quantity and item key. _OnOpen stores the item and _OnResume resets the quantity and fills the
 * labels, so _OnResume relies on itemData already being set by an earlier open.
 */
using UnityEngine;

public class ClubBossSendItemPanel : UIPanelCtrlBase
{

    public UILabel numberLabel;                 // 物品数量
    public UILabel nameLabel;                  // 物品名称
    public UILabel ownNum;                          //物品拥有
    public UIIconCtrl iconCtrl;               // 物品icon
    private ClubBossDataCenter.ClubWarehouseItemData itemData;
    private int sellNum;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
		if(obj.Length==1)
			itemData = (ClubBossDataCenter.ClubWarehouseItemData)obj[0];
        if (itemData == null)
        {
            return;
        }
    }

    protected override void _OnPause()
    {
        base._OnPause();
    }

    protected override void _OnResume()
    {
        base._OnResume();
        sellNum = 0;
        // Starting from 0 and adding 1 gives a quantity of 1; with a stack count of 0 the clamp
        // leaves it at 0, which OnConfirmClick then ignores.
        addSellNum(1);


        iconCtrl.SetInfo(itemData.template.itmeID,itemData.template.type,itemData.bossItem.count);

        nameLabel.text = StormLocalization.Get(itemData.template.nameID);
        // The owned count comes from the item-info lookup and falls back to 0 when no entry
        // exists.
        CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo(itemData.template.type,itemData.template.itmeID);
        if (info != null)
        {
            ownNum.text = info.ownCount.ToString();
        }
        else
        {
            ownNum.text = "0";
        }
    }

    private void addSellNum(int add)
    {
        // Clamps to the stack count: with 25 items, 20 selected and +10, the result is 25.
        if (sellNum + add > itemData.bossItem.count)
        {
            sellNum = itemData.bossItem.count;
        }
        else
        {
            sellNum = sellNum + add;
        }
        numberLabel.text = sellNum.ToString();
    }
    private void reduceSellNum(int reduce)
    {
        // Floors at 1: with 5 selected and -10, the result is 1.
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

    public void ClickOnClose()
    {
        CloseClick();
    }

    public void OnConfirmClick()
    {
        if (sellNum > 0)
        {
            if (itemData.template.itemWay == 2)
            {
                //军团资源
                if (ClubWarDataCenter.CheckMemberCountAndShowTips())
                {
                    UIPanelManagerLocal.instance.OpenPanel("Club/ClubWarAllotPanel", sellNum, itemData.bossItem.key);
                }
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel("Club/ClubAssignTheTreasurePanel", sellNum, itemData.bossItem.key);
            }
           
            CloseClick();

        }
    }

    public void OnClick()
    {
        CloseClick();
    }


}
