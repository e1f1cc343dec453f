/// <summary>
/// Item kinds as MaterialOriginPanel.GetCommonItemInfo takes them (ints); each is the matching
/// EItemType value.
/// </summary>
public static class CommonItemType
{
    /// <summary>A single prop, looked up by its item id.</summary>
    public const int PropType = (int)EItemType.NormalItem;
}
