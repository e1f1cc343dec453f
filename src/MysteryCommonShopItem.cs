/*
 * Pairs either a mystery-shop or a black-market entry with its template, so one grid cell type can
 * show both.
 */
using UnityEngine;
using System.IO.Compression;

public class MysteryCommonShopItem
{
	public MysteryShopInfo mysteryInfo;

	public BlackMarketeerInfo blackMarketInfo;

	public MysticalShopTemplateVO mysteryVO;

	public BlackMarketTemplateVO blackMarketVO;
}
