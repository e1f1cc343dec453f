/// <summary>
/// Serializable reward row bounded by topLimit and lowerLimit, with no behaviour.
/// </summary>
[System.Serializable]
public class WorldBossRewardTemplateVO {
	public int ID;
	public int topLimit;
	public int lowerLimit;
	public int itemType1;
	public int itemID1;
	public int itemNum1;
	public int itemType2;
	public int itemID2;
	public int itemNum2;
	public int itemType3;
	public int itemID3;
	public int itemNum3;
	/// <summary>
	/// depictID and depict are both strings and follow three item triples.
	/// </summary>
	public string depictID;
	public string depict;
}
