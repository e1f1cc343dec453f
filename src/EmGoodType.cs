/// <summary>
/// Kinds named by UIHitPlannnerResultPanel.cs.
/// </summary>
public enum EmGoodType
{
    Gold = (int)EItemType.Silver,
    Diamond = (int)EItemType.Diamond,
}
