/*
 * Grid cell for one mystery-shop or black-market entry. The tab is read from UIMysteryShopPanel at
 * Refresh time (0 mystery shop, 1 black market) and stored, so a later click uses the same tab.
 * Refresh resets every widget through RefreshShopItem, then applies the black-market hero
 * requirement and discount. A click works out the effective price and checks the currency owned.
 * If the player is short, it opens the material origin panel; otherwise it logs analytics and
 * sends the buy request for that tab.
 */
using UnityEngine;
using System.IO.Compression;

public class UIMysteryShopItem : UISuperGridItemCtrl
{
	public UILabel promptLabel;

	public UIIconCtrl iconCtrl;

	public UIImageCtrl costImage;

	public UILabel costNum;

	public UILabel lblDiscount;

	public UISprite select;

	public UIButton3 buyBtn;

	public GameObject boughtObj;

	public GameObject unreachBuyObj;

	public GameObject hotObj;

	public GameObject discountObj;

	public GameObject recommendObj;

	private MysteryCommonShopItem commonShopItem;

	/// <summary>
	/// It stays -1 until the first Refresh; a click before then hits the default case and does
	/// nothing.
	/// </summary>
	private int curPageIndex = -1;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		// Data of any other type becomes null, which Refresh ignores.
		MysteryCommonShopItem shopModel = data.mDataBase as MysteryCommonShopItem;
		this.Refresh(shopModel);
	}

	public void Refresh(MysteryCommonShopItem commonShopData)
	{
		if (commonShopData == null)
		{
			return;
		}
		this.commonShopItem = commonShopData;
		// With no open shop panel, the cell is treated as a mystery-shop entry.
		this.curPageIndex = ((UIMysteryShopPanel.GetInstance() != null) ? UIMysteryShopPanel.GetInstance().curSelectIndex : 0);
		switch (this.curPageIndex)
		{
		case 0:
		{
			if (this.commonShopItem.mysteryInfo == null)
			{
				return;
			}
			MysteryShopInfo mysteryInfo = this.commonShopItem.mysteryInfo;
			MysticalShopTemplateVO mysteryVO = this.commonShopItem.mysteryVO;
			if (mysteryVO == null)
			{
				UnityEngine.Debug.LogError("MysticalShopTemplateVO id : " + mysteryInfo.shopId + " not found");
				return;
			}
			this.RefreshShopItem(mysteryInfo.isBuy, mysteryVO.coinType, mysteryVO.itemID, mysteryVO.itemType, mysteryVO.itemNum, mysteryVO.isRecommend, mysteryVO.price);
			return;
		}
		case 1:
		{
			if (this.commonShopItem.blackMarketInfo == null)
			{
				return;
			}
			BlackMarketeerInfo blackMarketInfo = this.commonShopItem.blackMarketInfo;
			BlackMarketTemplateVO blackMarketVO = this.commonShopItem.blackMarketVO;
			if (blackMarketVO == null)
			{
				UnityEngine.Debug.LogError("MysticalShopTemplateVO id : " + blackMarketInfo.shopId + " not found");
				return;
			}
			this.RefreshShopItem(blackMarketInfo.isBuy, blackMarketVO.coinType, blackMarketVO.itemID, blackMarketVO.itemType, blackMarketVO.itemNum, blackMarketVO.isRecommend, blackMarketVO.price);
			return;
		}
		default:
			return;
		}
	}

	private void RefreshShopItem(int isBuy, int coinType, int itemId, int itemType, int itemNum, int isRecommend, int price)
	{
		// The offered quantity is passed through ownCount so that the icon shows it.
		CommonItemInfoBundle commonItemInfo = MaterialOriginPanel.GetCommonItemInfo(itemType, itemId, false);
		commonItemInfo.ownCount = itemNum;
		this.iconCtrl.SetInfoWithJudge(commonItemInfo, true);
		this.iconCtrl.showTipsOnClick = true;
		// The variable is reused for the currency lookup, which supplies the cost icon.
		commonItemInfo = MaterialOriginPanel.GetCommonItemInfo(coinType, 0, false);
		this.costImage.SetImage(commonItemInfo.iconID);
		this.costNum.text = MUtils.FormatNumber(price);
		// Every state widget is set on each refresh, so nothing from the entry this cell showed
		// before remains.
		this.boughtObj.SetActive(isBuy > 0);
		this.buyBtn.isEnabled = true;
		this.unreachBuyObj.SetActive(false);
		this.hotObj.SetActive(false);
		this.discountObj.SetActive(false);
		this.promptLabel.gameObject.SetActive(false);
		this.recommendObj.gameObject.SetActive(isRecommend > 0);
		// This runs last so that, on the black-market tab, it can override the button, prompt,
		// discount and cost text set above.
		this.SetBlackMarketPromptText();
	}

	public override void SetSelectedState(bool tf)
	{
		this.select.gameObject.SetActive(tf);
		base.SetSelectedState(tf);
	}

	public void OnButtonClick()
	{
		switch (this.curPageIndex)
		{
		case 0:
		{
			this.ButtonClickInfo(this.commonShopItem.mysteryVO.coinType, this.commonShopItem.mysteryVO.price);
			return;
		}
		case 1:
		{
			int discount = this.commonShopItem.blackMarketVO.discount;
			int price = this.commonShopItem.blackMarketVO.price;
			// The discount is a fraction of the constant chance, with integer division. For
			// example, price 500, discount 8000 and chance 10000 give 400.
			if (discount > 0)
			{
				price = price * discount / StaticDataCenter.GetConstVO().chance;
			}
			this.ButtonClickInfo(this.commonShopItem.blackMarketVO.coinType, price);
			return;
		}
		default:
			return;
		}
	}

	private void ButtonClickInfo(int coinType, int price)
	{
		long itemNum = ShopUtil.GetItemNum((EItemType)coinType, 0);
		// If the owned amount of the cost currency is below the price, the material origin panel
		// opens for that currency and nothing is bought.
		if (price > itemNum)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[]
			{
				0,
				coinType
			});
			return;
		}
		this.GoldBuy();
	}

	private void GoldBuy()
	{
		switch (this.curPageIndex)
		{
		case 0:
			// Two analytics events are logged before each purchase request, tagged with the shop's
			// name.
			DataEyeUtil.GetInstance().DataEyeItemBuy(this.commonShopItem.mysteryVO.itemID, this.commonShopItem.mysteryVO.itemType, this.commonShopItem.mysteryVO.itemNum, this.commonShopItem.mysteryVO.price, this.commonShopItem.mysteryVO.coinType, "MysteryShop");
			DataEyeUtil.GetInstance().DataEyeCoinLost("MysteryShop", this.commonShopItem.mysteryVO.coinType, this.commonShopItem.mysteryVO.price);
			MysteryShopCGMessage.CG_Buy_MysteryShop(this.commonShopItem.mysteryInfo.shopId, true);
			return;
		case 1:
			DataEyeUtil.GetInstance().DataEyeItemBuy(this.commonShopItem.blackMarketVO.itemID, this.commonShopItem.blackMarketVO.itemType, this.commonShopItem.blackMarketVO.itemNum, this.commonShopItem.blackMarketVO.price, this.commonShopItem.blackMarketVO.coinType, "BlackMarketeer");
			DataEyeUtil.GetInstance().DataEyeCoinLost("BlackMarketeer", this.commonShopItem.blackMarketVO.coinType, this.commonShopItem.blackMarketVO.price);
			BlackMarketeerCGMessage.CG_Buy_BlackMarketeer(this.commonShopItem.blackMarketInfo.shopId, true);
			return;
		default:
			return;
		}
	}

	private void SetBlackMarketPromptText()
	{
		if (this.curPageIndex != 1)
		{
			return;
		}
		int discount = this.commonShopItem.blackMarketVO.discount;
		int ranking = this.commonShopItem.blackMarketVO.ranking;
		int itemType = this.commonShopItem.blackMarketVO.itemType;
		int price = this.commonShopItem.blackMarketVO.price;
		// Hero and hero debris items need ranking to name an owned hero; with ranking 0 they can be
		// bought freely.
		bool isHeroItem = itemType == (int)EItemType.Hero || itemType == (int)EItemType.HeroDebris || itemType == (int)EItemType.HeroDebrisNotSingle;
		bool noHeroNeeded = isHeroItem && ranking == 0;
		bool heroOwned = false;
		if (isHeroItem && ranking > 0)
		{
			heroOwned = HeroDataCenter.IsHeroOwned_Reincarnation(ranking);
		}
		// Purchase is blocked only for a hero item whose required hero is not owned.
		this.buyBtn.isEnabled = (heroOwned || !isHeroItem || noHeroNeeded);
		// The text is always assigned, but it is shown only when a required hero is missing.
		this.promptLabel.text = StormLocalization.Get("SHOP_ITEM_OWNHERO_CAN_EXCHANGE");
		this.promptLabel.color = Color.red;
		if (noHeroNeeded)
		{
			this.promptLabel.gameObject.SetActive(false);
		}
		else
		{
			this.promptLabel.gameObject.SetActive(isHeroItem && !heroOwned);
		}
		if (discount > 0)
		{
			this.discountObj.SetActive(true);
			// This shows the percentage taken off. For example, chance 10000 and discount 8000
			// give 2000 * 100 / 10000, shown as 20%, and the cost text becomes the same discounted
			// price OnButtonClick checks.
			string arg = string.Format("{0}%", (StaticDataCenter.GetConstVO().chance - discount) * 100 / StaticDataCenter.GetConstVO().chance);
			this.lblDiscount.text = string.Format(StormLocalization.Get("Id_General_Discount"), arg);
			price = price * discount / StaticDataCenter.GetConstVO().chance;
			this.costNum.text = price.ToString();
		}
	}
}
