/// <summary>
/// Each prompt kind has a fixed value from 1 to 5; none is 0.
/// </summary>
public enum EMPTYPROMPTTYPE
{
	PetTip = 1,
	TreasureTip = 2,
	GoldEggRefresh = 3,
    worldbossBuyFightTimes = 4,//神兽入侵购买挑战次数
	HitPlannnerBuyFightTimes = 5//挑战榜购买挑战次数
}
