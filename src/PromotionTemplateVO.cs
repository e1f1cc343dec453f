/// <summary>
/// Serializable data row of int fields with no behaviour; the item fields come as type, ID and
/// count groups numbered 1 and 2.
/// </summary>
[System.Serializable]
public class PromotionTemplateVO {
	public int ID;
	public int equipType;
	public int succinctStage;
	public int itmeType1;
	public int itmeID1;
	public int itmeNum1;
	public int equipNum;
	public int replaceItemID;
	public int replaceItemType;
	public int replaceItemNum;
	public int isGold;
	public int itmeType2;
	public int itmeID2;
	public int itmeNum2;
}
