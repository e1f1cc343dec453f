/// <summary>
/// Serializable row holding an interval ID with its rankIntervalLow and rankIntervalMax ints.
/// </summary>
[System.Serializable]
public class RankIntervalTemplateVO {
    // 区间段编号
    public int intervalID;
    // 排名区间下限
    public int rankIntervalLow;
    // 排名区间上限
    public int rankIntervalMax;
}
