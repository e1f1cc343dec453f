/// <summary>
/// Kinds named by ShopUtil.cs.
/// </summary>
public enum HeroColorType
{
    Wonder = 0,
}
