/*
 * VIP gift tab that pages through VIP levels 0 to maxLv. For the shown level it displays the shop
 * gift bag with its price and discount, and the daily gift bag with a claim button. Which buttons
 * appear depends on how the shown level compares with the player's own VIP level. Paging buttons
 * and swipes all go through SetVipBenefits, which keeps displayingLevel, the value
 * OnDailyGiftStatusUpdate checks.
 */
using UnityEngine;

public class UIVipGifTab : MonoBehaviour
{
    public UILabel shopGifBagTitle;
    public AwardGridCtrl shopGifAwardGrid;
    public UILabel dailyGifBagTitle;
    public AwardGridCtrl dailyGifAwardGrid;
    public UIButton3 buyBtn;
    public UIButton3 getBtn;
    public UIButton3 notBuyBtn;

    public GameObject prevBtn;
    public GameObject nextBtn;

    public UILabel originPrice;

    public UILabel offPrice;

    private int maxLv;
    private int displayingLevel;
    /// <summary>
    /// The claim button's original label, captured on the first status update so it can be restored
    /// after the claimed or disabled text.
    /// </summary>
    private string getBtnNormalText;
    public void _OnOpen(params object[] obj)
    {
        // maxLv is the preview limit from the VIP privilege template and bounds paging.
        maxLv = RoleDataCenter.GetVipPrivilegeTemplateVo().previewLimit;
        displayingLevel = 0;

        int displayLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;

        if (null != obj && obj.Length > 0)
        {
            // A level passed by the caller replaces the player's own; UIRechargePanel passes its
            // vipDisplayLv here.
            displayLv = (int)obj[0];
        }
        SetData(displayLv);
    }

    public void _OnClose()
    {
    }

    public void SetData(int lv)
    {
        SetVipBenefits(lv);
    }

    public void SetVipBenefits(int vipLv)
    {
        // Out-of-range levels are ignored, leaving displayingLevel and the display unchanged.
        if (vipLv < 0 || vipLv > maxLv)
        {
            return;
        }

        displayingLevel = vipLv;

        shopGifBagTitle.text = vipLv.ToString();

        ShopData data = ShopDataCenter.FindShopDataByVipLv(displayingLevel);

        if (data != null)
        {
            // originPrice shows GetPrice(1), and offPrice shows the template price through the
            // shop_original_price format. The latter is visible only when the mall info marks a
            // discount.
            originPrice.text = data.GetPrice(1).ToString();
            offPrice.text = string.Format(StormLocalization.Get("shop_original_price"), data.tmpl.price);
        }

        originPrice.gameObject.SetActive(data != null);
        offPrice.gameObject.SetActive(data != null && data.mallInfo.isDiscount == 1);


        // Templates are keyed by level + 1, so VIP 0 uses template 1.
        VipPrivilegeTemplateVO vo = VipPrivilegeTemplateVODataCenter.GetTemplateVO(vipLv + 1, true);

        shopGifAwardGrid.gameObject.SetActive(vo.vipGift > 0);

        // For levels up to the player's own, the buy button shows; for higher levels the not-buy
        // button shows. Both hide when the level has no gift. A player at VIP 4 viewing level 6
        // sees the not-buy button.
        buyBtn.gameObject.SetActive(vo.vipGift > 0 && vipLv <= RoleDataCenter.roleInfoData.roleInfoBean.vipLv);

        notBuyBtn.gameObject.SetActive(vo.vipGift > 0 && vipLv > RoleDataCenter.roleInfoData.roleInfoBean.vipLv);

        // The buy button is enabled only if a gift shop entry for this exact VIP level can still
        // be bought.
        buyBtn.isEnabled = HasBuyGiftBag(vipLv);

        ItemTemplateVO itemVo = null;

        if (vo.vipGift > 0)
        {
            itemVo = StaticDataCenter.GetItemTemplateVO(vo.vipGift);
            shopGifAwardGrid.ShowGiftItem(giftTemplateVODataCenter.GetTemplateVO(itemVo.useID, true));
        }

        dailyGifBagTitle.text = vipLv.ToString();
        dailyGifAwardGrid.gameObject.SetActive(vo.vipDailyGift > 0);
        getBtn.gameObject.SetActive(vo.vipDailyGift > 0);
        if (vo.vipDailyGift > 0)
        {
            itemVo = StaticDataCenter.GetItemTemplateVO(vo.vipDailyGift);
            dailyGifAwardGrid.ShowGiftItem(giftTemplateVODataCenter.GetTemplateVO(itemVo.useID, true));
            // The claim button's state is refreshed only when this level has a daily gift.
            OnDailyGiftStatusUpdate();
        }

        prevBtn.SetActive(displayingLevel > 0);
        nextBtn.SetActive(displayingLevel < maxLv);
    }

    /// <summary>
    /// Returns true on the first entry in giftShopList for this VIP level that reports it can be
    /// bought; no such entry gives false.
    /// </summary>
    private bool HasBuyGiftBag(int vip)
    {
        foreach (ShopData data in ShopDataCenter.giftShopList)
        {
            if (data.tmpl.vip == vip)
            {
                if (data.isCanBuy())
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void OnDailyGiftStatusUpdate()
    {
        if (getBtnNormalText == null)
        {
            getBtnNormalText = getBtn.label.text;
        }
        // Only the player's current level can be claimed; every other level shows the button's
        // disabled text.
        if (displayingLevel != RoleDataCenter.roleInfoData.roleInfoBean.vipLv)
        {
            getBtn.isEnabled = false;
            getBtn.label.text = StormLocalization.Get(getBtn.disabledText);
            return;
        }

        // At the current level the button stays enabled until the daily gift is recorded as taken,
        // and then shows the gained text.
        getBtn.isEnabled = !ChargeDataCenter.hasGetDailyVipGifBag;

        if (!getBtn.isEnabled)
        {
            getBtn.label.text = StormLocalization.Get("Task_button_gained");
        }
        else
        {
            getBtn.label.text = getBtnNormalText;
        }
    }

    public void OnBuyBtnClicked()
    {
        if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.Store, false))
        {
            return;
        }
        // Opens the shop on tab argument 2, only if the store function is open.
        UIPanelManagerLocal.instance.OpenPanel("City/TotalShop", 2) ;
    }

    public void OnGetBtnClicked()
    {
        VipCGMessage.CG_Draw_VipDailyGift(true);
    }

    public void OnPreBtnCliced()
    {
        if (displayingLevel == 0)
        {
            return;
        }
        displayingLevel--;
        SetVipBenefits(displayingLevel);
    }

    public void OnNextBtnCliced()
    {
        if (displayingLevel == maxLv)
        {
            return;
        }
        displayingLevel++;
        SetVipBenefits(displayingLevel);
    }

    /// <summary>
    /// A left swipe moves to the next level and a right swipe to the previous one; both stop at the
    /// ends of the range.
    /// </summary>
    public void OnSlide(EmSlideDirection direction)
    {
        if (direction == EmSlideDirection.left)
        {
            OnNextBtnCliced();
        }
        else if (direction == EmSlideDirection.right)
        {
            OnPreBtnCliced();
        }
    }

    public void OnNotBuyBtnClicked()
    {
        // Reached from the button shown for levels above the player's; it opens the recharge
        // panel.
        UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
    }
}
