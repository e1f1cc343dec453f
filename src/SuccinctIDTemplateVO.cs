/// <summary>
/// Growth cost for a succinctID: two consumable item slots.
/// </summary>
[System.Serializable]
public class SuccinctIDTemplateVO {
	/** 编号 */
	public int succinctID;
	/** 需要成长的消耗品类型1 */
	public int itemType1;
	/** 需要成长的消耗品ID1 */
	public int itemID1;
	/** 需要成长消耗品的数量1 */
	public int itemNum1;
	/** 需要成长的消耗品类型2 */
	public int itemType2;
	/** 需要成长的消耗品ID2 */
	public int itemID2;
	/** 需要成长消耗品的数量2 */
	public int itemNum2;
}
