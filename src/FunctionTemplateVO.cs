using System;

/// <summary>
/// 功能数据VO类
/// </summary>
[Serializable]
public class FunctionTemplateVO
{
    public int FunctionID;//功能ID
    public int TypeID;//功能类型
    public int statusID;//功能状态
    /// <summary>
    /// pictureID and ActivityName are strings, unlike the int IDs elsewhere in these tables.
    /// </summary>
    public string pictureID;//图片ID
    public string ActivityName;//活动匹配

    public FunctionTemplateVO()
	{
    }
}
