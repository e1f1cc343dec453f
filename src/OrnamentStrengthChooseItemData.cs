// 饰品Cell列表Model类，强化使用

public class OrnamentStrengthChooseItemData
{
    public OrnamentsUpTemplateVO uptemp;
    public OrnamentDataInfo data;
    /// <summary>
    /// There is no logic here; an unset have stays false and uptemp and data stay null.
    /// </summary>
    public bool have;
}
