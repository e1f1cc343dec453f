/// <summary>
/// Kinds named by OrnamentDataInfo.cs.
/// </summary>
public enum EmOrnamentType
{
    Jewel = (int)EmEquipPosition.JINGYANSHIPING,
}
