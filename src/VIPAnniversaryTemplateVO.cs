/// <summary>
/// Serializable row keyed by ID and VipLevel, with no behaviour.
/// </summary>
[System.Serializable]
public class VIPAnniversaryTemplateVO {
	public int ID;
	public int VipLevel;
	/// <summary>
	/// itemType, itemId and itemNum repeat as five groups sharing one suffix digit.
	/// </summary>
	public int itemType1;
	public int itemId1;
	public int itemNum1;
	public int itemType2;
	public int itemId2;
	public int itemNum2;
	public int itemType3;
	public int itemId3;
	public int itemNum3;
	public int itemType4;
	public int itemId4;
	public int itemNum4;
	public int itemType5;
	public int itemId5;
	public int itemNum5;
}
