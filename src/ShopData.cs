/// <summary>
/// One shop entry: its row (tmpl), what the server says about it (mallInfo: times bought, extra
/// times granted) and num, the purchases still open to the player. shopModel 1 has no limit,
/// 2 a lifetime limit, 3 a daily and 4 a weekly one. Shops list their entries in the order of
/// the row's sort, or of the id where the row gives none.
/// </summary>
public class ShopData : System.IComparable<ShopData>
{
	public int id;
	public PvPshopTemplateVO tmpl;
	public MallInfo mallInfo;
	public int num;

	public ShopData(PvPshopTemplateVO tmpl, MallInfo mallInfo)
	{
		this.tmpl = tmpl;
		this.id = tmpl.ID;
		this.mallInfo = mallInfo;
		Refresh();
	}

	/// <summary>Recounts num after a purchase or a change of VIP level.</summary>
	public void Refresh()
	{
		num = GetCanBuyNum();
	}

	/// <summary>The extra purchases the role's VIP level grants (v1 to v15 of the row).</summary>
	public int GetVipLimitNum()
	{
		switch (RoleDataCenter.roleInfoData.roleInfoBean.vipLv)
		{
			case 1: return tmpl.v1;
			case 2: return tmpl.v2;
			case 3: return tmpl.v3;
			case 4: return tmpl.v4;
			case 5: return tmpl.v5;
			case 6: return tmpl.v6;
			case 7: return tmpl.v7;
			case 8: return tmpl.v8;
			case 9: return tmpl.v9;
			case 10: return tmpl.v10;
			case 11: return tmpl.v11;
			case 12: return tmpl.v12;
			case 13: return tmpl.v13;
			case 14: return tmpl.v14;
			case 15: return tmpl.v15;
		}
		return 0;
	}

	/// <summary>All purchases allowed in the current period: the row's quantity, the VIP extra and the times granted since.</summary>
	public int GetLimitBuyNum()
	{
		int increment = mallInfo == null ? 0 : mallInfo.incrementBuyCount;
		return tmpl.purchaseQuantity + GetVipLimitNum() + increment;
	}

	public int GetCanBuyNum()
	{
		int bought = mallInfo == null ? 0 : mallInfo.buyCount;
		int left = GetLimitBuyNum() - bought;
		return left > 0 ? left : 0;
	}

	public bool isCanBuy()
	{
		return RoleDataCenter.roleInfoData.roleInfoBean.vipLv >= tmpl.vip
			&& (tmpl.shopModel == (int)EmShopModel.EmGroceryNotLimit || GetCanBuyNum() > 0);
	}

	/// <summary>
	/// Price of the next count purchases. A rising price (isIncreasing 1) goes up by increasingPrice
	/// every increasingParameter purchases already made; a discounted entry (mallInfo.isDiscount 1)
	/// costs discount percent of that.
	/// </summary>
	public int GetPrice(int count)
	{
		int bought = mallInfo == null ? 0 : mallInfo.buyCount;
		int total = 0;
		for (int i = 0; i < count; i++)
		{
			int price = tmpl.price;
			if (tmpl.isIncreasing == 1)
			{
				int step = tmpl.increasingParameter > 0 ? tmpl.increasingParameter : 1;
				price += tmpl.increasingPrice * ((bought + i) / step);
			}
			if (mallInfo != null && mallInfo.isDiscount == 1)
			{
				price = price * mallInfo.discount / 100;
			}
			total += price;
		}
		return total;
	}

	public int CompareTo(ShopData other)
	{
		int order = tmpl.sort != 0 ? tmpl.sort : id;
		int otherOrder = other.tmpl.sort != 0 ? other.tmpl.sort : other.id;
		return order != otherOrder ? order.CompareTo(otherOrder) : id.CompareTo(other.id);
	}

	public void Buy(int count)
	{
		MallCGMessage.CG_Buy_Mall(tmpl.shopType, id, count);
	}
}
