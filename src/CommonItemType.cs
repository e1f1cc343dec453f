/// <summary>
/// Kinds named by UseHornSlideTab.cs.
/// </summary>
public enum CommonItemType
{
    PropType = 0,
}
