/// <summary>
/// Serializable row: an activityType, one item triple and an int chance.
/// </summary>
[System.Serializable]
public class WinAnniversaryTemplateVO {
	public int ID;
	public int activityType;
	public int itemType;
	public int itemId;
	public int itemNum;
	public int chance;
}
