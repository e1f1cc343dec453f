/*
 * Shows one club warehouse item, passed as the only open argument, with its icon, count and
 * localized description, and labels the action button by the item's template flags.
 * ClickOnDistribute then routes the item by stack size: a single item opens an allot or assign
 * panel directly with quantity 1, while a larger stack opens ClubBossSendItemPanel to choose a
 * quantity.
 */
using UnityEngine;

public class ClubBossPropsUIPanel : UIPanelCtrlBase
{

	public UIIconCtrl itemIconCtrl;
	public UILabel lblContent;
	public UILabel lblBtnContent;
	public Transform btnCancel;

	private ClubBossDataCenter.ClubWarehouseItemData itemData;
	protected override void _OnOpen(params object[] obj)
	{
		if(obj.Length ==1)
		{
			itemData = (ClubBossDataCenter.ClubWarehouseItemData)obj[0];
			if (itemData != null)
			{
				var lvGoods = itemData.template;
				itemIconCtrl.SetInfo(lvGoods.itmeID, lvGoods.type, itemData.bossItem.count);
				lblContent.text = StormLocalization.Get(lvGoods.displayID);
                // When the club data center disallows sending, the label's parent object, the
                // button, is hidden instead of being relabelled.
                if (ClubBossDataCenter.instance.canSentItem)
                {
                    lblBtnContent.gameObject.SetActive(true);
                    if (lvGoods.isDistribution == 1)
                    {
                        lblBtnContent.text = StormLocalization.Get("Club_Send");
                    }
                    else if ((lvGoods.use == 1))
                    {
                        lblBtnContent.text = StormLocalization.Get("Bag_button_Use");
                    }
                }
                else
                {
                    lblBtnContent.transform.parent.gameObject.SetActive(false);
                }

			}
		}
	}

	public void ClickOnDistribute()
	{
		if (itemData != null)
		{
			if (itemData.template.isDistribution == 1)
			{
				// Only a stack of exactly 1 skips the quantity picker, so CurSellCount is fixed at
				// 1 for the panels opened below.
				if(itemData.bossItem.count == 1)
				{
					ClubBossDataCenter.CurSellCount = 1;
                    if (itemData.template.itemWay == 2)
                    {
                        //军团资源
                        if (ClubWarDataCenter.CheckMemberCountAndShowTips())
                        {
                            UIPanelManagerLocal.instance.OpenPanel("Club/ClubWarAllotPanel", 1, itemData.bossItem.key);
                        }
                    }
                    else
                    {
                        UIPanelManagerLocal.instance.OpenPanel("Club/ClubAssignTheTreasurePanel", 1, itemData.bossItem.key);
                    }
					
				}else if(itemData.bossItem.count >1)
				{
					UIPanelManagerLocal.instance.OpenPanel("Club/ClubBossSendItemPanel", itemData);
				}

			}else if (itemData.template.use == 1)
			{
			}

			// Runs for every non-null item, so this panel closes even when no other panel was
			// opened.
			CloseClick();
		}else{
			UIPopTipsManager.PopText(StormLocalization.Get("Club_ItemCannotSend"), true, "ffffff");
		}
	}


}
