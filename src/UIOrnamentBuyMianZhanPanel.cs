/*
 * Popup for one item: it shows the owned count, description and shop price, and lets the player
 * use or buy it. OpenAndSetData looks up the shop entry, registers ShowItemInfo for item-slot
 * updates so the display refreshes after a use or a purchase, and shows the price. ClosePanel
 * scales the popup to zero over 0.2 s, hides it through CloseObj and removes the callback.
 */
using UnityEngine;

public class UIOrnamentBuyMianZhanPanel : MonoBehaviour
{
	public UIIconCtrl iconCtrl;
	public UILabel lblOwnNumber;
	public UILabel lblPrice;
	public UILabel lblDes;
	public UIImageCtrl ownItemIcon;
	public UILabel buyCostNum;
	public Transform animTrans;

	private ItemDataInfo itemInfo;
	private ItemTemplateVO itemVO;
	private ShopData shopData;
	/// <summary>
	/// Set when a use request is sent; the next ShowItemInfo run shows the success tip and clears
	/// it, so the tip appears once the bag update arrives.
	/// </summary>
	private bool isUseMZ;
	
	public void OpenAndSetData(ItemTemplateVO info)
	{
		base.gameObject.SetActive(true);
		this.itemVO = info;
		// shopData may be null; ShowBuyInfo then shows -1 as the price, and ShowItemInfo leaves
		// the description empty.
		this.shopData = ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, this.itemVO.itmeID);
		
		DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, new DynamicDataCenter.DataReceiveDelegate(ShowItemInfo), true);
		
		
		ShowBuyInfo();
	}
	
	public void ClosePanel()
	{

		UIAnimCenter.StartAnim(GetInstanceID(), animTrans,Vector3.one,Vector3.zero,CurveMethod.Scale_Linear,0.2f, CloseObj);

		DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, new DynamicDataCenter.DataReceiveDelegate(ShowItemInfo));
	}

	public void CloseObj()
	{
		base.gameObject.SetActive(false);
		// Restores full scale so the next open does not start at zero size.
		animTrans.localScale = Vector3.one;
	}
	
	private void ShowBuyInfo()
	{
		if (this.itemVO == null)
		{
			return;
		}
		int price = -1;
		if (this.shopData != null)
		{
			price = this.shopData.GetPrice(1);
		}
		this.lblPrice.text = price.ToString();
	}
	
	public void ShowItemInfo(params object[] obj)
	{
		if (this.itemVO != null)
		{
			this.itemInfo = BagDataCenter.GetItemByID(this.itemVO.itmeID);
			int itemNumByID = BagDataCenter.GetItemNumByID(this.itemVO.itmeID);
			if (this.itemInfo != null)
			{
				this.iconCtrl.SetItemWithOutName(this.itemInfo);
				// The count is red at zero or below and white otherwise, using colour tags that
				// end with "[-]".
				this.lblOwnNumber.text = ((itemNumByID <= 0) ? "[ff1800]" : "[ffffff]") + itemNumByID + "[-]";
				this.lblDes.text = (this.shopData != null) ? StormLocalization.Get(this.shopData.tmpl.buyDescribe) : string.Empty;
			}
			else
			{
				// An item not in the bag is drawn from its template picture and trait, with a red
				// count of 0.
				this.iconCtrl.SetInfoWithJudge(null, 0L, this.itemVO.piture, this.itemVO.trait, 0, null, false, false, -1, true);
				this.lblOwnNumber.text = "[ff1800]0[-]";
				this.lblDes.text = (this.shopData != null) ? StormLocalization.Get(this.shopData.tmpl.buyDescribe) : string.Empty;
			}

			if (isUseMZ)
			{
				isUseMZ = false;
				UIPopTipsManager.PopText(StormLocalization.Get("Use_Item_Success"));
			}

			// The small owned-item icon copies the image id of the main icon.
			ownItemIcon.SetImage(iconCtrl.iconImg.myImageId);

			
		}
	}
	
	public void OnBtnUseClicked()
	{

		if (this.itemInfo != null)
		{
			// An owned item with a count above zero sends a request to use one; otherwise the
			// material source panel opens for that item id.
			if (this.itemInfo.itemBagInfo != null && this.itemInfo.itemBagInfo.count > 0)
			{
				isUseMZ = true;

				BagInfoCGMessage.CG_UseItem_BagInfo(this.itemInfo.itemBagInfo.key, 1);
				
			}else
			{
				
				UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", this.itemInfo.itemTemplateVO.itmeID,(int)EmDiamondOpenType.TYPE_MIANZHANQUAN);
			}
		}
		else if (this.itemVO != null)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel" ,this.itemVO.itmeID,(int)EmDiamondOpenType.TYPE_MIANZHANQUAN);
		}
	}
	
	public void OnBtnBuyClicked()
	{
		if (this.itemVO != null && this.shopData != null)
		{
			// Buys one unit, and only when a shop entry was found.
			this.shopData.Buy(1);
		}
	}
}
