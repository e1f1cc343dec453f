/// <summary>
/// Serializable reward row with no behaviour.
/// </summary>
[System.Serializable]
public class WarhighestRewardTemplateVO {
    // 编号
    public int ID;
    /// <summary>
    /// rankUp and rankDown hold two rank bounds as plain ints.
    /// </summary>
    public int rankUp;
    public int rankDown;
    /// <summary>
    /// Rewards come as five type, ID and amount triples, numbered 1 to 5.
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
    public int itemRewardType4;
    public int itemRewardID4;
    public int itemRewardAmount4;
    public int itemRewardType5;
    public int itemRewardID5;
    public int itemRewardAmount5;
}
