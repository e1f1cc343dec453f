/// <summary>
/// Kinds named by UIHitPlannnerResultPanel.cs.
/// </summary>
public enum EmGoodType
{
    Gold = 0,
    Diamond = 1,
}
