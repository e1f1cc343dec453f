/// <summary>
/// Kinds named by UIArtifactFiveElementsProperty.cs.
/// </summary>
public enum EmHeroAttribute
{
    attrForceAttack = 1,
    attrMaxHp = 2,
    attrSpeed = 3,
    attrPhysDefence = 4,
    attrMagDefece = 5,
}
