/// <summary>
/// Serializable share-task row with no behaviour.
/// </summary>
[System.Serializable]
public class ShareTemplateVO {
    public int taskID;
    public int conditions;
    public int value;
    /// <summary>
    /// Rewards come as three type, ID and amount triples numbered 1 to 3.
    /// </summary>
    public int itemRewardType1;
    public int itemRewardID1;
    public int itemRewardAmount1;
    public int itemRewardType2;
    public int itemRewardID2;
    public int itemRewardAmount2;
    public int itemRewardType3;
    public int itemRewardID3;
    public int itemRewardAmount3;
    /// <summary>
    /// shareDes, shareName and sharelink are strings, while sharepic is an int.
    /// </summary>
    public string shareDes;
    public string shareName;
    public int sharepic;
    public string sharelink;
}
