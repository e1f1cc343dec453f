/// <summary>
/// Random trigger rule: judge mode, trigger type, argument, failure report ID, random cap and hero
/// entry cap.
/// </summary>
[System.Serializable]
public class RandomTemplateVO {
    /// <summary>
    /// 编号
    /// </summary>
    public int ID;
    /// <summary>
    /// 判定方式
    /// </summary>
    public int judge;
    /// <summary>
    /// 触发类型ID
    /// </summary>
    public int typeId;
    /// <summary>
    /// 参数
    /// </summary>
    public int argument;
    /// <summary>
    /// 战报失败ID
    /// </summary>
    public int battlefailureId;
    /// <summary>
    /// 随机上限
    /// </summary>
    public int randomLimit;
    /// <summary>
    /// 英雄词条上限
    /// </summary>
    public int randomMax;
}
