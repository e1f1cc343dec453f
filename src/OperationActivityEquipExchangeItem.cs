/*
 * Shows one equipment exchange row: icons for the cost item and the reward, the owned count
 * against the required count, and an exchange button that is enabled only when enough is owned.
 * Pressing the button sends the row's exchange ID.
 */
using UnityEngine;

public class OperationActivityEquipExchangeItem : UISuperGridItemCtrl
{
    public UILabel lblOwnCount;
    public UIIconCtrl beforeIconCtrl;
    public UIIconCtrl afterIconCtrl;
    public UIButton3 exchangeBtn;

    private EquipExchangeTemplateVO exchangeVO;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        if (data.mDataBase == null)
        {
            return;
        }
        exchangeVO = data.mDataBase as EquipExchangeTemplateVO;

        beforeIconCtrl.SetInfo(exchangeVO.itemId1, exchangeVO.itemType1, exchangeVO.itemNum1);
        afterIconCtrl.SetInfo(exchangeVO.rewardId, exchangeVO.rewardType, exchangeVO.rewardNum);

        int ownCount = 0;
        // Equipment-type costs are counted with a different bag query from other items.
        if (exchangeVO.itemType1 == (int)EItemType.EquipmentAndDebris)
        {
            ownCount = BagDataCenter.GetEquipNumByIdNotInHeroAndNoStar(exchangeVO.itemId1);
        }
        else
        {
            ownCount = BagDataCenter.GetItemNumByID(exchangeVO.itemId1);
        }

        string color = string.Empty;
        // The count is wrapped in color markup, red when short and green otherwise. Owning 3 of a
        // required 5 shows a red 3 followed by "/5", with the button disabled.
        if (ownCount < exchangeVO.itemNum1)
        {
            color = ("[" + "ff0000" + "]") + ownCount + "[-]";
            exchangeBtn.isEnabled = false;
        }
        else
        {
            color = ("[" + "00ff00" + "]") + ownCount + "[-]";
            exchangeBtn.isEnabled = true;
        }

        lblOwnCount.text = string.Format("{0}/{1}", color, exchangeVO.itemNum1);
    }

    public void OnExchangeBtnClick()
    {
        if (exchangeVO != null)
        {
            ActivityCGMessage.CG_Do_Equip_Exchage(exchangeVO.exchangeId);
        }
    }
}
