/// <summary>
/// Shop kinds: a shop entry's shopType (PvPshopTemplateVO) and the mallType of its MallInfo. The
/// groups follow ShopUtil.SetShopPromptText: 2 ranks by reward ranking, 7 and 8 gate on club
/// level, 12 to 14 on arena rank and level.
/// </summary>
public enum EmShopType
{
    Gold = 1,
    Reward = 2,
    Gift = 3,
    GrabMine = 6,
    CLUBNORMAL = 7,
    CLUBREWARD = 8,
    ShakeDice = 9,
    Altar = 10,
    Competition = 11,
    ArenaJunior = 12,
    ArenaSenior = 13,
    ArenaTop = 14,
    LadderMedal = 15,
    Roulette = 16,
}
