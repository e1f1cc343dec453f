using UnityEngine;

/// <summary>
/// Shared delegate and constants used across panels.
/// </summary>
public class CommonDefine
{
    public delegate void voidfunc();

    /// <summary>
    /// Image ids of the top-three medals, indexed by rank (1 to 3; index 0 is unused). The same ids
    /// the rank rows set by hand (LevelRankItemDetail, PowerRankItemDetail).
    /// </summary>
    public static readonly int[] RankingNumIcon = { 0, 9003009, 9003010, 9003011 };

    /// <summary>
    /// Image ids of the top-three rank numbers, indexed by rank (1 to 3; index 0 is unused). No
    /// separate number pictures are known, so these are the medal images as well.
    /// </summary>
    public static readonly int[] RankingNum = { 0, 9003009, 9003010, 9003011 };

    /// <summary>
    /// Label colours for "enough" (green) and "not enough / full" (red).
    /// </summary>
    public static readonly Color sufficientColor = new Color(0.37f, 0.95f, 0.37f, 1f);
    public static readonly Color insufficientColor = new Color(1f, 0.25f, 0.25f, 1f);
}
