/// <summary>
/// Shop goods row: item, price and price growth, discount and hot flags, VIP gate and sort order.
/// </summary>
[System.Serializable]
public class PvPshopTemplateVO {
	/** 编号 */
	public int ID;
	/** 商品类别 */
	public int shopType;
	/** 物品类型 */
	public int itemType;
	/** 物品id */
	public int itemID;
	/** 数量 */
	public int theNumber;
	/** 出售类型 */
	public int sellType;
	/** 商店售价 */
	public int sellID;
	/** 价格 */
	public int price;
	/** 是否涨价 */
	public int isIncreasing;
	/** 涨价参数 */
	public int increasingParameter;
	/** 涨价数量 */
	public int increasingPrice;
	/** 是否有折扣 */
	public int discount;
	/** 是否热销 */
	public int isHot;
	/** 付款是否立刻到账 */
	public int isFast;
	/** 商品模式 */
	public int shopModel;
	/** 排名 */
	public int ranking;

	/** 人骨排序 */
	public int sort;

	/** vip等级开启 */
	public int vip;

	public int purchaseQuantity;

	/// <summary>
	/// v1 to v15 are fifteen separate ints with no notes of their own.
	/// </summary>
	public int v1;
	public int v2;
	public int v3;
	public int v4;
	public int v5;
	public int v6;
	public int v7;
	public int v8;
	public int v9;
	public int v10;
	public int v11;
	public int v12;
	public int v13;
	public int v14;
	public int v15;

	/** 是不是神秘商店手动增长类型 */
	public int isGrowth;

	/** 购买描述 */
	public string buyDescribe;
}
