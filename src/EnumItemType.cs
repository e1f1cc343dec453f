/// <summary>
/// Kinds named by EliteCopyPanel.cs.
/// </summary>
public enum EnumItemType
{
    Material = (int)EItemType.InstanceMaterial,
}
