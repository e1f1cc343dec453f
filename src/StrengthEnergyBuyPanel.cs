/*
 * Shows a buy panel for one item. The open arguments give the item id and, optionally, a VIP
 * privilege. Data callbacks fill the icon, description, owned count and price, and shop updates
 * refresh the VIP purchase line. Buy purchases one unit through the shop data. Use routes the item
 * to its configured panel, the batch-use panel or a direct single use, then closes. Callbacks
 * registered on open are removed on close.
 */
using UnityEngine;
using UnityEngine.UI;

public class StrengthEnergyBuyPanel : UIPanelCtrlBase
{
	public const int STRENGTH_ITEM_ID = 5;
	public const int ENERY_ITEM_ID = 6;

	public UILabel lableTitle;
	public UILabel labelTip;
	public UILabel labelVip;
	public UIVIPCtrl vipCtrl;
	public VipPrivilegeTipCtrl privilegeTipCtrl;
	public UILabel labelPrice;
	public UILabel labelItemCount;

	public UIIconCtrl itemIcon;

	public bool showVipInfo;

	private int itemId;
	private ShopData shopData;
	private EmVipPriVilege vipPrivilege;

	protected override void _OnOpen (params object[] obj)
	{
		// With no arguments nothing is set up or registered. obj[0] must be a boxed int, or the
		// cast throws.
		if (obj.Length == 0)
		{
			Debug.LogError("There is no params for StrengthEnergyBuyPanel");
			return;
		}
		itemId = (int)obj[0];
		vipPrivilege = EmVipPriVilege.None;
		if (obj.Length > 1)
		{
			vipPrivilege = (EmVipPriVilege)obj[1];
		}

		// SetData is registered for both role strength and bag slot data, so a change to either
		// rebuilds the whole panel.
		DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, SetData, true);
		DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, SetData, true);
		DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, OnShopUpdate, true);
	}

	protected override void _OnClose ()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, SetData);
		DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, SetData);
		DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, OnShopUpdate);
	}

	public void SetData(params object[] paras)
	{
		ItemTemplateVO tmpl = StaticDataCenter.GetItemTemplateVO(itemId);

		if (tmpl == null)
		{
			return;
		}

		// If there is no shop entry, shopData becomes null, the labels keep their old text and the
		// buy button does nothing.
		shopData = ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, itemId);
		if (shopData == null)
		{
			return;
		}
		int price = shopData.GetPrice (1);
		int limitNum = shopData.GetCanBuyNum();
		string title = StormLocalization.Get ("id_item_buy_item");
		string tip = StormLocalization.Get (shopData.tmpl.buyDescribe);
		lableTitle.text = title;
		RefreshVip ();

		itemIcon.SetInfo(MUtils.GetItemQualityColor( tmpl.trait ) + StormLocalization.Get(tmpl.nameID), 0, tmpl.piture, tmpl.trait, tmpl.uppicture, null,false,false);
		labelTip.text = tip;

		string colorStr = string.Empty;
		// The owned count uses a gold color tag when positive and a red 0 otherwise; for example,
		// 4 becomes "[ffd535]4[-]".
		int itemNum = BagDataCenter.GetItemNumByID(itemId);
		if (itemNum > 0)
		{
			colorStr = string.Format ("[ffd535]{0}[-]",itemNum);
		}
		else
		{
			colorStr = "[ff0000]0[-]";
		}
		labelItemCount.text = string.Format(StormLocalization.Get("Id_General_OwnCount2"),colorStr);

		labelPrice.text = price.ToString ();

		if (limitNum > 0 )
		{
            colorStr = string.Format ("[ffd535]{0}[-]", limitNum);
        }
		else
		{
			colorStr = "[ff0000]0[-]";
		}
	}
	public void OnBuyBtnClicked()
	{
		if(shopData!=null)
		{
			shopData.Buy(1);
		}
	}

	public void OnUseBtnClicked()
	{
		ItemDataInfo itemInfo = BagDataCenter.GetItemByID(itemId);
		if (itemInfo != null)
		{
			int itemCount = BagDataCenter.GetItemNumByID(itemId);
			if (itemCount >0)
			{
				if (!string.IsNullOrEmpty(itemInfo.itemTemplateVO.usePanel))
				{
					if(RoleDataCenter.IsFunctionOpened(itemInfo.itemTemplateVO.usePanelID))
					{
						// usePanel holds a panel path, optionally followed by a comma and an id;
						// "path,12" opens path with 12, while an id read as -1 opens the path
						// alone.
						string[] path_Fbid = itemInfo.itemTemplateVO.usePanel.Split(',');
						string path = path_Fbid[0];
						int fbId = -1;
						if (path_Fbid.Length > 1)
						{
							fbId = MUtils.PraseInt(path_Fbid[1],-1);
						}
						if (fbId == -1)
						{
							UIPanelManagerLocal.instance.OpenPanel(path);
						}
						else
						{
							UIPanelManagerLocal.instance.OpenPanel(path, fbId);
						}
					}
					else
					{
						UIPopTipsManager.PopText(StormLocalization.Get("BagItemFunctionOpen"));
					}
					
					// The panel closes even when the function is not open yet and only the tip was
					// shown.
					CloseClick();
				}
				else
				{
					// Two or more items go to the batch-use panel; exactly one is used directly by
					// its bag key.
					if(itemCount >1)
					{
						UIPanelManagerLocal.instance.OpenPanel("City/BagBatchUse",itemInfo);
						CloseClick();
					}
					else
					{
						BagInfoCGMessage.CG_UseItem_BagInfo(itemInfo.itemBagInfo.key, 1);
						CloseClick();
					}
				}
			}
			else
			{
				UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientItem"));
			}
		}
		else
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientItem"));
		}
	}

	private void OnBagUpdated(params object[] objs)
	{
		labelItemCount.text = string.Format(StormLocalization.Get("Id_General_OwnCount"),BagDataCenter.GetItemNumByID(itemId));
	}

	public void OnShopUpdate(params object[] objs)
	{
		// RefreshVip reads shopData, so shop updates are ignored until SetData has found an entry.
		if (shopData != null)
		{
			RefreshVip ();
		}
	}

	private void RefreshVip()
	{
		if (showVipInfo)
		{
			int vipLevel = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
			// A missing mallInfo counts as nothing bought yet.
			int limitCount = shopData.mallInfo == null ? 0 : shopData.mallInfo.buyCount;

			vipCtrl.SetVIP(vipLevel);
			privilegeTipCtrl.SetCtrl();
			// None keeps whatever privilege the tip control already had.
			if (vipPrivilege != EmVipPriVilege.None)
			{
				privilegeTipCtrl.vipPrivilege = vipPrivilege;
			}

			// Shows the remaining buys out of the limit; for example, limit 5 with buyCount 2
			// gives 3 of 5.
			labelVip.text = string.Format(StormLocalization.Get("id_item_vip_buytime"), shopData.GetLimitBuyNum () - limitCount, shopData.GetLimitBuyNum ());
			// The line is hidden while hideInReview is set.
			labelVip.gameObject.SetActive (!FunctionOpenMgr.hideInReview);
		}
		else
		{
			vipCtrl.gameObject.SetActive(false);
			privilegeTipCtrl.gameObject.SetActive(false);
			labelVip.gameObject.SetActive(false);
		}
	}

	public void OnClick()
	{
		CloseClick();
	}
}
