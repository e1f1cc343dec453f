/// <summary>
/// Kinds named by UIChooseEquipItem.cs, UIChooseHeroItem.cs, UIRetrieveEquipRebronPanel.cs.
/// </summary>
public enum ItemType
{
    EQUIP = 0,
    ORNAMENT = 1,
    HERO = 2,
}
