/// <summary>
/// A wave's isXtreme column (BattleNormalSetVO.isXtreme) as an enum; the values are those of the
/// EnumCollection.XTREME_* constants the same column is compared with.
/// </summary>
public enum BattleXtreme
{
    NORMAL = EnumCollection.XTREME_NORMAL,
    NORMAL_BOSS = EnumCollection.XTREME_NORMAL_BOSS,
    CLUB = EnumCollection.XTREME_CLUB,
    ELITE = EnumCollection.XTREME_ELITE,
    NIGHTMARE = EnumCollection.XTREME_NIGHTMARE,
    BOX = EnumCollection.XTREME_BOX,
}
