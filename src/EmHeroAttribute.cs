/// <summary>
/// Kinds named by UIArtifactFiveElementsProperty.cs.
/// </summary>
public enum EmHeroAttribute
{
    attrForceAttack = 0,
    attrMaxHp = 1,
    attrSpeed = 2,
    attrPhysDefence = 3,
    attrMagDefece = 4,
}
