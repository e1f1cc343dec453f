/// <summary>
/// 带按钮的提示面板的类型
/// </summary>
public enum ENoticPanelType
{
    /// <summary>
    /// SingleBtn is 0 and so the default; DoubleBtn is 1.
    /// </summary>
    SingleBtn,
    DoubleBtn,
}
