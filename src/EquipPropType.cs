/// <summary>
/// Kinds named by UIArtifactRefinePreviewItem.cs, UIArtifactRefineProperty.cs.
/// </summary>
public enum EquipPropType
{
    GeneralAddCrit = 4,
    GeneralAddHit = 7,
    SpecialXImmuneAduiDamage = 101,
    SpecialXImmuneSpellDamage = 102,
    SpecialXAddSpellDamagePer = 4,
    SpecialXAddReduceCritResistPer = 5,
}
