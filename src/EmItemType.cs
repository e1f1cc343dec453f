/// <summary>
/// Kinds named by RedPointManager.cs.
/// </summary>
public enum EmItemType
{
    EmChest = 0,
}
