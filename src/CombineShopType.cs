/// <summary>
/// Kinds named by GrabMinePanle.cs, LevelManagerCity.cs, LevelManagerClub.cs and others.
/// </summary>
public enum CombineShopType
{
    MYSTERSHOP = 1,
    CLUBSHOP = 2,
    SHAKEDICESHOP = 4,
    ROULETTESHOP = 5,
    MINESHOP = 6,
    LADDERMEDALSHOP = 8,
    ALTARSHOP = 9,
}
