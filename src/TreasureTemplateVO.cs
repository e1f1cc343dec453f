/// <summary>
/// Treasure item with a base price, a discount price and a draw weight.
/// </summary>
[System.Serializable]
public class TreasureTemplateVO {
	//编号
	public int ID ;
	//物品类型
	public int itmeType ;
	//物品索引
	public int itmeID ;
	//物品数量
	public int itmeNum ;
	//基础价格
	public int price ;
	//折扣价格值
	public int agioPrice ;
	//权重（0-100 数值越大概率越大
	public int weight ;
}
