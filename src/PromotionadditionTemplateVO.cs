/// <summary>
/// Serializable int-only data row with no behaviour, holding one addition item type, ID and count.
/// </summary>
[System.Serializable]
public class PromotionadditionTemplateVO {
	public int ID;
	public int equipID;
	public int succinctStage;
	public int additioItemType;
	public int additionItemID;
	public int additionItemNum;
}
