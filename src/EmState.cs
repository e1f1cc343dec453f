/// <summary>
/// Kinds named by ScreenAdaption.cs.
/// </summary>
public enum EmState
{
    PVE_OPENED = 0,
}
