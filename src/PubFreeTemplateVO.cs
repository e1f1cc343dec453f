/// <summary>
/// Serializable int-only data row with no behaviour.
/// </summary>
[System.Serializable]
public class PubFreeTemplateVO {
	public int ID;
	public int recruitType;
	public int itmeType;
	public int itmeID;
	public int itmeNum;
	/// <summary>
	/// freeCD1 to freeCD3 sit beside a separate freeCD field, and nothing in this class reads any
	/// of them.
	/// </summary>
	public int freeCD1;
	public int freeCD2;
	public int freeCD3;
	public int freeCD;
	public int rewardItemType;
	public int rewardItemID;
	public int rewardItemNum;
	public int useDiamond;
	public int rewardPoints;
	public int systemType;
}
