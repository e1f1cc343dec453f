/// <summary>
/// Serializable sale row of int fields with no behaviour, holding level, VIP and price IDs beside a
/// proportion value.
/// </summary>
[System.Serializable]
public class SaleList {
	public int saleID;
	public int chargeAward;
	public int lvID;
	public int vipID;
	public int priceID;
	public int proportion;
	/// <summary>
	/// itemType, itemID and itemNum repeat as five groups, matched by their trailing digit.
	/// </summary>
	public int itemType1;
	public int itemID1;
	public int itemNum1;
	public int itemType2;
	public int itemID2;
	public int itemNum2;
	public int itemType3;
	public int itemID3;
	public int itemNum3;
	public int itemType4;
	public int itemID4;
	public int itemNum4;
	public int itemType5;
	public int itemID5;
	public int itemNum5;
}
