/// <summary>
/// Serializable row of int fields plus one string explainID, with no behaviour.
/// </summary>
[System.Serializable]
public class UniversalFragmentTemplateVO {
    public int ID;
    public int star;
    public int universalFragmentID;
    public int isGold;
    public string explainID;    // 新需求告诉类型
}
