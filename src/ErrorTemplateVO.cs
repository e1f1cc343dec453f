using System;

/// <summary>
/// 错误码数据VO
/// </summary>
[Serializable]
public class ErrorTemplateVO
{
    /// <summary>
    /// Maps a numeric error code to its name and display text.
    /// </summary>
    public int errorCode;  //  错误编码
    public string   name;//  名称
    public string display;
}
