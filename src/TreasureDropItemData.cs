/// <summary>
/// Display data for one drop. TreasureDropItemCtrl reads only type, id and itemWillGetNum.
/// </summary>
public class TreasureDropItemData
{
    /// <summary>
    /// 物品类型
    /// </summary>
    public EItemType type;
    /// <summary>
    /// id
    /// </summary>
    public int id;
    public int moneyData;

    /// <summary>
    /// 下面都是用来显示的东西
    /// </summary>
    public ItemTemplateVO itemTmpVO;
    public EquipTemplateVO equipTmpVO;
    public HeroFragmentTemplateVO heroFragTmpVO;
    public OrnamentsTemplateVO ornamentTmpVO;

    public int itemWillGetNum;
}
