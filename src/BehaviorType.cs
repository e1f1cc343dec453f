/// <summary>
/// How a battle tip floats (BattleTip.flowType); None is the lowest value, and any value above it
/// has a BattleTipBehavior.
/// </summary>
public enum BehaviorType
{
    None = 0,
    BlowOut,
    Combo,
    DeadWord,
}
