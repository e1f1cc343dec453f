/// <summary>
/// Kinds named by ItemDetailTab.cs.
/// </summary>
public enum ItemTypeEnum
{
    Synthese = (int)EItemType.SyntheseItem,
    HeroGiftBag = (int)EItemType.HeroGiftBag,
}
