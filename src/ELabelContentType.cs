using UnityEngine;

/// <summary>
/// 文字的类型
/// </summary>
public enum ELabelContentType
{
    /// <summary>
    /// UI要显示的文字
    /// </summary>
    Text,
    /// <summary>
    /// 多语言的key值
    /// </summary>
    Key,
}
