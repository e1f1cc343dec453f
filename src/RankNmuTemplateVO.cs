/// <summary>
/// Holds four day counts, rankNmu1 to rankNmu4, per ID.
/// </summary>
[System.Serializable]
public class RankNmuTemplateVO {
    // 编号
    public int ID;
    // 天数1
    public int rankNmu1;
    // 天数2
    public int rankNmu2;
    // 天数3
    public int rankNmu3;
    // 天数4
    public int rankNmu4;
}
