public class EnumCollection
{
    //for xtreame type, use in Wave_Normal, used for when holding a new client Normal mode data, remember to check in data!!!
    public const int XTREME_NORMAL = 0;   //nonneccessarily need using this definition, as default value is 0
    /// <summary>
    /// Values are compared against BattleNormalSetVO.isXtreme, so they must match the wave data.
    /// </summary>
    public const int XTREME_NORMAL_BOSS = 1;
    public const int XTREME_CLUB = 2;
    public const int XTREME_ELITE = 3;
    public const int XTREME_NIGHTMARE = 4;
    public const int XTREME_BOX = 5;


    //not considered Box, just set Box to normal as before
    internal static bool IsNormalWithout(BattleNormalSetVO waveTmpl)
    {
        // Elite, nightmare and box waves are excluded; everything else, including normal boss and
        // club, counts as normal.
        return waveTmpl.isXtreme != XTREME_ELITE && waveTmpl.isXtreme != XTREME_NIGHTMARE && waveTmpl.isXtreme != XTREME_BOX;
    }

    //considered Box as Normal
    internal static bool IsNormal(BattleNormalSetVO waveTmpl)
    {
        // Same as IsNormalWithout, but a box wave also counts as normal.
        return waveTmpl.isXtreme != XTREME_ELITE && waveTmpl.isXtreme != XTREME_NIGHTMARE;
    }

    internal static bool IsElite(BattleNormalSetVO waveTmpl)
    {
        return waveTmpl.isXtreme == XTREME_ELITE;
    }

    internal static bool IsNightmare(BattleNormalSetVO waveTmpl)
    {
        return waveTmpl.isXtreme == XTREME_NIGHTMARE;
    }

    internal static bool IsNormalBoss(BattleNormalSetVO waveTmpl)
    {
        return waveTmpl.isXtreme == XTREME_NORMAL_BOSS;
    }

    internal static bool IsBox(BattleNormalSetVO waveTmpl)
    {
        return waveTmpl.isXtreme == XTREME_BOX;
    }
}
