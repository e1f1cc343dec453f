/// <summary>
/// 装备碎片信息类，存储数据
/// </summary>
public class OrnamentChipsDataInfo
{
    /// <summary>
    /// Pairs a chip's bag record with its static template and holds no logic.
    /// </summary>
    public OrnamentsChipInfo OrnamentChipsInfo;
    public OrnamentsTemplateVO ornamentsTempVO;

}
