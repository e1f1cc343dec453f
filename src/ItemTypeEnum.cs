/// <summary>
/// Kinds named by ItemDetailTab.cs.
/// </summary>
public enum ItemTypeEnum
{
    Synthese = 0,
    HeroGiftBag = 1,
}
