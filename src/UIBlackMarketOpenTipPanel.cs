/*
 * Tip dialog whose button opens the combined shop on its black-market tab, then closes itself.
 */
using UnityEngine;
using System.IO.Compression;

public class UIBlackMarketOpenTipPanel : UIPanelCtrlBase
{
	public void OnOpenBlackMarketBtnClick()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/CombineShopPanel", new object[]{
			CombineShopType.MYSTERSHOP, CombineShopMysteryType.BLACKMARKET
		});
		this.CloseClick();
	}
}
