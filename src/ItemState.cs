/// <summary>
/// Kinds named by UIClimbAttainFloorRewardCtrl.cs.
/// </summary>
public enum ItemState
{
    Default = 0,
    Substandard = 1,
    Got = 2,
    Get = 3,
}
