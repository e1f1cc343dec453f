/// <summary>
/// Kind of battle being started (Main.battleType); picks the level manager's post layout and
/// result handling. NORMAL_BATTLE is 0, so an unset battle type reads as a normal battle.
/// Normal and BigBoss name the PVP check battles (a normal one or a big boss wave).
/// </summary>
public enum BattleType
{
    NORMAL_BATTLE = 0,
    DAILY_BATTLE,
    ELITE_BATTLE,
    CLUB_BATTLE,
    TEAMFIGHTING_BATTLE,
    WARHIGHEST_BATTLE,
    Normal,
    BigBoss,
}
