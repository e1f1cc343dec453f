using System;

/// <summary>
/// 简介数据VO
/// </summary>
[Serializable]
public class HelpTemplateVO
{
    /// <summary>
    /// Holds only an ID and a title string per help entry.
    /// </summary>
    public int ID; //id
    public string  HelpTitle;//标题名称
}
