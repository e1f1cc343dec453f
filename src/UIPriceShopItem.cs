/*
 * Controls one slot of the special-price shop. Given a SpecialPriceShopInfo, it looks up the
 * OnSaleShopTemplateVO by shopId and shows the item's icon, name, cost and remaining count, and
 * which button state applies. Refresh is reached through SetInfo from the grid, through
 * UIPriceShopTab for each slot, and again when a buy reply arrives. OnButtonClick either opens the
 * material source panel when the player has too few coins, or sends the buy request and registers
 * this slot as the one the reply should refresh.
 */
using UnityEngine;

public class UIPriceShopItem : UISuperGridItemCtrl
{
    public SpecialPriceShopInfo shopData;
    public OnSaleShopTemplateVO tmpl;
    public UILabel nameLabel;
    public UIIconCtrl iconCtrl;
    public UIImageCtrl costImage;
    public UILabel costNum;

    public UILabel leftNum;
    public UILabel clubLimitLabel;
    public GameObject btnBuyOut;
    public GameObject btnBougth;
    public GameObject btnUnreach;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Data of any other type is ignored, and the slot keeps what it already showed.
        SpecialPriceShopInfo shopData = data.mDataBase as SpecialPriceShopInfo;
        if (shopData == null)
        {
            return;
        }
        Refresh(shopData);
    }
    public void Refresh(SpecialPriceShopInfo shopData)
    {
        // Returns before touching anything, so a slot given null keeps its current state; callers
        // hide such slots themselves.
        if (shopData == null) return;

        this.gameObject.SetActive(true);
        this.shopData = shopData;

        tmpl = OnSaleShopTemplateVODataCenter.GetTemplateVO(shopData.shopId);
        if (tmpl == null)
        {
            Debug.LogError("MysticalShopTemplateVO id : " + shopData.shopId + " not found");
            // The slot stays active with its previous labels when the template is missing.
            return;
        }

        CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(tmpl.itemType, tmpl.itemID, false);
        // ownCount is overwritten with the template's theNumber before the icon is drawn.
        bundle.ownCount = tmpl.theNumber;
        iconCtrl.SetInfoWithJudge(bundle);
        iconCtrl.showTipsOnClick = true;
        nameLabel.text = MUtils.GetItemQualityColor(bundle.grade) + bundle.myName + "[-]";
        bundle = MaterialOriginPanel.GetCommonItemInfo(tmpl.coinType, 0, false);
        costImage.SetImage(bundle.iconID);
        costNum.text = tmpl.price.ToString();

        // isBuy takes priority over count: if isBuy is above 0 and count is 0, only btnBougth is
        // shown.
        if (shopData.isBuy > 0)
        {
            btnBougth.gameObject.SetActive(true);
            btnBuyOut.gameObject.SetActive(false);
        }
        else if (shopData.count == 0)
        {
            btnBuyOut.gameObject.SetActive(true);
            btnBougth.gameObject.SetActive(false);
        }
        else
        {
            btnBuyOut.gameObject.SetActive(false);
            btnBougth.gameObject.SetActive(false);
        }
        // For example, count 3 with stock 10 shows "3/10".
        leftNum.text = string.Format("{0}/{1}", shopData.count, tmpl.stock);
        clubLimitLabel.text = string.Format(StormLocalization.Get("club_limit_shop_lv_prompt"), tmpl.clubLevel);

        // shopType 1 skips the club level check; any other type compares the club level with
        // tmpl.clubLevel.
        if (tmpl.shopType == 1)
        {
            leftNum.gameObject.SetActive(true);
            clubLimitLabel.gameObject.SetActive(false);
            btnUnreach.gameObject.SetActive(false);
        }
        else
        {
            int clubLevel = 0;
            // Uses the loaded club info's level when it exists; otherwise it uses the club level
            // stored on the role.
            if (ClubDataCenter.clubInfo != null)
            {
                clubLevel = ClubDataCenter.clubInfo.lv;
            }
            else
            {
                clubLevel = RoleDataCenter.roleInfoData.roleInfoBean.clubLv;
            }

            if (clubLevel >= tmpl.clubLevel)
            {
                leftNum.gameObject.SetActive(true);
                clubLimitLabel.gameObject.SetActive(false);
                btnUnreach.gameObject.SetActive(false);
            }
            else
            {
                // Below the required level, for example club level 2 against 3, btnUnreach
                // replaces both buy-state buttons set above.
                clubLimitLabel.gameObject.SetActive(true);
                leftNum.gameObject.SetActive(false);
                btnUnreach.gameObject.SetActive(true);
                btnBuyOut.gameObject.SetActive(false);
                btnBougth.gameObject.SetActive(false);
            }
        }
    }

    public void OnButtonClick()
    {
        long myCoin = ShopUtil.GetItemNum((EItemType)tmpl.coinType, 0);
        // A balance equal to the price is enough to buy.
        if (tmpl.price > myCoin)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, tmpl.coinType);
            return;
        }
        SpecialPriceShopCGMessage.CG_Buy_SpecialPriceShop(shopData.shopId, tmpl.shopType);
        // Both static slots point to this item, so whichever tab handles the buy reply refreshes
        // it.
        UIPriceShopTab.buyShopItem = this;
        UIClubLimitShopTab.buyShopItem = this;
    }
}
