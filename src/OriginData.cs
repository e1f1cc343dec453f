/// <summary>
/// Value struct bundling an icon id with three string fields.
/// </summary>
public struct OriginData
{
    public int iconId;
    public string goTo;
    public string originA;
    public string goToArgument;
}
