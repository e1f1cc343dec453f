using System.Collections.Generic;

/// <summary>
/// The shops' goods as GC_Show_Mall_List lists them, one list per shop kind (EmShopType). Each
/// MallInfo names its entry (shopId) and shop (mallType); a purchase (GC_Buy_Mall) replaces the
/// entry's MallInfo and is passed on to the open shop panels as SHOP_BUY.
/// </summary>
public class ShopDataCenter
{
	public static List<ShopData> goldShopList = new List<ShopData>();
	public static List<ShopData> rewardShopList = new List<ShopData>();
	public static List<ShopData> giftShopList = new List<ShopData>();
	public static List<ShopData> competitionShopList = new List<ShopData>();
	public static List<ShopData> clubNormalShopList = new List<ShopData>();
	public static List<ShopData> clubRewardShopList = new List<ShopData>();
	public static List<ShopData> shakeDiceShopList = new List<ShopData>();
	public static List<ShopData> altarShopList = new List<ShopData>();
	public static List<ShopData> grabMineShopList = new List<ShopData>();
	public static List<ShopData> arenaJuniorShopList = new List<ShopData>();
	public static List<ShopData> arenaSeniorShopList = new List<ShopData>();
	public static List<ShopData> arenaTopShopList = new List<ShopData>();
	public static List<ShopData> ladderMedalShopList = new List<ShopData>();
	public static List<ShopData> rouletteShopList = new List<ShopData>();

	private static List<ShopData> GetShopList(int mallType)
	{
		switch ((EmShopType)mallType)
		{
			case EmShopType.Gold: return goldShopList;
			case EmShopType.Reward: return rewardShopList;
			case EmShopType.Gift: return giftShopList;
			case EmShopType.Competition: return competitionShopList;
			case EmShopType.CLUBNORMAL: return clubNormalShopList;
			case EmShopType.CLUBREWARD: return clubRewardShopList;
			case EmShopType.ShakeDice: return shakeDiceShopList;
			case EmShopType.Altar: return altarShopList;
			case EmShopType.GrabMine: return grabMineShopList;
			case EmShopType.ArenaJunior: return arenaJuniorShopList;
			case EmShopType.ArenaSenior: return arenaSeniorShopList;
			case EmShopType.ArenaTop: return arenaTopShopList;
			case EmShopType.LadderMedal: return ladderMedalShopList;
			case EmShopType.Roulette: return rouletteShopList;
		}
		return null;
	}

	private static IEnumerable<List<ShopData>> AllLists()
	{
		return new List<ShopData>[] { goldShopList, rewardShopList, giftShopList, competitionShopList,
			clubNormalShopList, clubRewardShopList, shakeDiceShopList, altarShopList, grabMineShopList,
			arenaJuniorShopList, arenaSeniorShopList, arenaTopShopList, ladderMedalShopList, rouletteShopList };
	}

	/// <summary>
	/// Each shop named in the reply gets its list rebuilt from it, in the reply's order; entries
	/// with no row in the shop table are left out.
	/// </summary>
	public static void ShowMallList(GC_Show_Mall_List_Msg msg)
	{
		HashSet<int> cleared = new HashSet<int>();
		foreach (MallInfo info in msg.mallInfoList)
		{
			List<ShopData> list = GetShopList(info.mallType);
			PvPshopTemplateVO tmpl = PvPshopTemplateVODataCenter.GetTemplateVO(info.shopId);
			if (list == null || tmpl == null)
			{
				continue;
			}
			if (cleared.Add(info.mallType))
			{
				list.Clear();
			}
			list.Add(new ShopData(tmpl, info));
		}
		DynamicDataCenter.ReceiveData(EmDataType.SHOP_SHOW_LIST, msg);
	}

	public static void BuyMall(GC_Buy_Mall_Msg msg)
	{
		List<ShopData> list = GetShopList(msg.mallInfo.mallType);
		if (list != null)
		{
			foreach (ShopData data in list)
			{
				if (data.id == msg.mallInfo.shopId)
				{
					data.mallInfo = msg.mallInfo;
					data.Refresh();
					break;
				}
			}
		}
		DynamicDataCenter.ReceiveData(EmDataType.SHOP_BUY, msg);
	}

	/// <summary>Recounts every entry, e.g. after the role's VIP level changed.</summary>
	public static void RefreshAllShopData()
	{
		foreach (List<ShopData> list in AllLists())
		{
			foreach (ShopData data in list)
			{
				data.Refresh();
			}
		}
	}

	/// <summary>The first entry of any shop that sells this item, for buying it on the spot; null when none does.</summary>
	public static ShopData QuickShopBuyInfo(EItemType itemType, int itemId)
	{
		foreach (List<ShopData> list in AllLists())
		{
			foreach (ShopData data in list)
			{
				if (data.tmpl.itemType == (int)itemType && data.tmpl.itemID == itemId)
				{
					return data;
				}
			}
		}
		return null;
	}

	/// <summary>The gift shop's bag for a VIP level, or null.</summary>
	public static ShopData FindShopDataByVipLv(int vipLv)
	{
		foreach (ShopData data in giftShopList)
		{
			if (data.tmpl.vip == vipLv)
			{
				return data;
			}
		}
		return null;
	}
}
