/// <summary>
/// Kinds named by UIArtifactRefineAttItem.cs, UIArtifactRefinePanel.cs.
/// </summary>
public enum EmEquipAttType
{
    Attack = 1,
    Def = 2,
    Hp = 3,
    speedAttack = 11,
    Speed = 12,
    /// <summary>
    /// Vit and Agility show no value, as kind 106 does in UIArtifactRefineProperty.
    /// </summary>
    Vit = 106,
    Agility = 106,
}
