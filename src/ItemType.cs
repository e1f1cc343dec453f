/// <summary>
/// Kinds named by UIChooseEquipItem.cs, UIChooseHeroItem.cs, UIRetrieveEquipRebronPanel.cs: the
/// EItemType values the retrieve tabs store in ItemInfo.itemType (ornaments are stored as 14).
/// </summary>
public enum ItemType
{
    EQUIP = EItemType.EquipmentAndDebris,
    ORNAMENT = EItemType.ornaments,
    HERO = EItemType.Hero,
}
