/// <summary>
/// Kinds named by UIArtifactRefineAttItem.cs, UIArtifactRefinePanel.cs.
/// </summary>
public enum EmEquipAttType
{
    Vit = 0,
    Agility = 1,
    Attack = 2,
    Def = 3,
    Hp = 4,
    speedAttack = 5,
    Speed = 6,
}
