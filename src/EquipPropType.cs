/// <summary>
/// Kinds named by UIArtifactRefinePreviewItem.cs, UIArtifactRefineProperty.cs.
/// </summary>
public enum EquipPropType
{
    GeneralAddCrit = 0,
    GeneralAddHit = 1,
    SpecialXImmuneAduiDamage = 2,
    SpecialXImmuneSpellDamage = 3,
    SpecialXAddSpellDamagePer = 4,
    SpecialXAddReduceCritResistPer = 5,
}
