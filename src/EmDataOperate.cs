/// <summary>
/// 背包操作
/// </summary>
public enum EmDataOperate
{
    /// <summary>
    /// 删除物品
    /// </summary>
    RemoveItem,
    /// <summary>
    /// 新增物品
    /// </summary>
    AddItem,
    /// <summary>
    /// 物品数目改变
    /// </summary>
    CountChange,
}
