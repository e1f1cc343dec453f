/// <summary>
/// Kinds named by GrabMinePanle.cs, LevelManagerCity.cs, LevelManagerClub.cs and others.
/// </summary>
public enum CombineShopType
{
    MINESHOP = 0,
    MYSTERSHOP = 1,
    CLUBSHOP = 2,
    ROULETTESHOP = 3,
    SHAKEDICESHOP = 4,
    LADDERMEDALSHOP = 5,
    ALTARSHOP = 6,
}
