/// <summary>
/// Kinds named by UILadderMatchPageDanUpAndNewOpen.cs, UILadderOfficialPage.cs, UILadderRewardPage.cs.
/// </summary>
public enum EmLadderMatchRewardType
{
    JumpDanReward = 0,
    BasicReward = 1,
    PromotionReward = 2,
    RankReward = 3,
}
