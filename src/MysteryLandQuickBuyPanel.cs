/*
 * Quick-buy dialog for mystery-land treasure. On open it sets the diamond cost and the static
 * instance used to reach the open dialog, then fills its labels. The instance is cleared on close.
 * The buy button sends the request only if the player has enough diamonds, and OnBuySuccess shows
 * a tip and closes the dialog.
 */
using UnityEngine;
using System.IO.Compression;

public class MysteryLandQuickBuyPanel : UIPanelCtrlBase
{
	public static MysteryLandQuickBuyPanel instance;

	public UILabel lableTitle;

	public UILabel labelTip;

	public UILabel labelPrice;

	public UILabel labelItemCount;

	public UIIconCtrl itemIcon;

	private const int itemId = 0;

	private ShopData shopData;

	private HaremTemplateVO haremdata;

	private int cost;

	protected override void _OnOpen(params object[] obj)
	{
		// Cost is unit cost times quantity; for example, a unit cost of 20 and a quantity of 5
		// show a price of 100.
		this.cost = StaticDataCenter.GetConstVO().mysteryLandBuyLifeCost*StaticDataCenter.GetConstVO().mysteryLandBuyLifeNum;
		MysteryLandQuickBuyPanel.instance = this;
		this.SetData(new object[0]);
	}

	protected override void _OnClose()
	{
		MysteryLandQuickBuyPanel.instance = null;
	}

	public void SetData(params object[] paras)
	{
		// The passed parameters are ignored. If the coin template cannot be found, the labels are
		// left as they are.
		int itemID = 38;
		coinTemplateVO templateVO = coinTemplateVODataCenter.GetTemplateVO(itemID, true);
		if (templateVO == null)
		{
			return;
		}
		this.lableTitle.text = StormLocalization.Get("MysteryLand_BuyTreasureTitle");
		this.itemIcon.SetInfo(MUtils.GetItemQualityColor(templateVO.trait) + StormLocalization.Get(templateVO.nameID), 0L, templateVO.piture, templateVO.trait, 0, null, false, false, -1);
		this.labelTip.text = StormLocalization.Get(templateVO.typeID);
		this.labelItemCount.text = string.Format(StormLocalization.Get("MysteryLand_BuyTreasureCount"),StaticDataCenter.GetConstVO().mysteryLandBuyLifeNum);
		this.labelPrice.text = cost.ToString();
	}

	public void OnBuySuccess()
	{
		UIPopTipsManager.PopText(StormLocalization.Get("ShopBuySuccess"), true, "ffffff");
		this.CloseClick();
	}

	public void OnBuyBtnClicked()
	{
		// Diamonds are checked here against the same cost shown on the price label.
		if (RoleDataCenter.roleInfoData.roleResBean.diamond < this.cost)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("diamond_not_enough"), true, "ffffff");
			return;
		}
		ActivityCGMessage.CG_Buy_Treasure(1, true);
	}

	public void OnClick()
	{
		this.CloseClick();
	}
}
