/// <summary>
/// ActivityTemplateVO valueObject
/// 活动表
/// </summary>
using System;

/// <summary>
/// A row of the activity table. Name, jump and red-point fields are kept as strings, as the table
/// holds them.
/// </summary>
[System.Serializable]
public class ActivityTemplateVO
{
    /// <summary>
    /// ID
    /// </summary>
    public int ID;  
    /// <summary>
    /// 开启功能id
    /// </summary>
    public int functionId;
    /// <summary>
    /// 入口纹理id
    /// </summary>
    public int pictureId;
    /// <summary>
    /// 活动名称
    /// </summary>
    public string name;
    /// <summary>
    /// 跳转id
    /// </summary>
    public string jumpStr;
    /// <summary>
    /// 活动名称ID
    /// </summary>
    public string nameId;
    /// <summary>
    /// 红点标识
    /// </summary>
    public string redPoint;
    /// <summary>
    /// 功能阶段
    /// </summary>
    public int functionType;
    /// <summary>
    /// 活动类型
    /// </summary>
    public int activityType;

}
