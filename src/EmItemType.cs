/// <summary>
/// Kinds named by RedPointManager.cs.
/// </summary>
public enum EmItemType
{
    EmChest = (int)EItemType.GoodieBag,
}
